/*
 * Pairs an image brush with a count of how many board squares hold it.
 */
using System.Windows.Media;

namespace MEMOX
{
    public class Pict
    {
        public int UsageCount { get; set; }

        public Brush Picture { get; set; }

        public Pict(Brush brush)
        {
            UsageCount = 0;
            Picture = brush;
        }
    }
}

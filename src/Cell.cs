/*
 * Holds the state of one board square: its grid position, the brush now drawn, the key naming that
 * picture, and whether it is turned up or already matched. Each setter stores the value and raises
 * PropertyChanged under the property's own name, so a bound rectangle redraws when the game page
 * swaps a square's picture or flags.
 */
using System.Windows.Media;
using System.ComponentModel;

namespace MEMOX
{
    public class Cell : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        private int _x;
        private int _y;
        private Brush _picture;

        private bool _selected;
        private bool _isguessed;

        /// <summary>
        /// Two squares match when their keys are equal; a square that shows no picture carries the
        /// key "color".
        /// </summary>
        private string _key;

        public Cell(int x, int y, Brush picture, string key)
        {
            _x = x;
            _y = y;
            _picture = picture;
            _selected = false;
            _isguessed = false;
            _key = key;
        }

        public int x
        {
            get { return _x; }
            set
            {
                _x = value;
                NotifyPropertyChanged("x");
            }
        }

        public int y
        {
            get { return _y; }
            set
            {
                _y = value;
                NotifyPropertyChanged("y");
            }
        }

        public string key
        {
            get { return _key; }
            set
            {
                _key = value;
                NotifyPropertyChanged("key");
            }
        }
        public Brush picture
        {
            get { return _picture; }
            set
            {
                _picture = value;
                NotifyPropertyChanged("picture");
            }
        }

        public bool selected
        {
            get { return _selected; }
            set
            {
                _selected = value;
                NotifyPropertyChanged("selected");
            }
        }
        public bool isguessed
        {
            get { return _isguessed; }
            set
            {
                _isguessed = value;
                NotifyPropertyChanged("isguessed");
            }
        }
        
        /// <summary>
        /// With no subscribers the event is null, so a change is stored without any notice.
        /// </summary>
        private void NotifyPropertyChanged(string info)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(info));
            }
        }

    }
}

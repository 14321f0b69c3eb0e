// Stands in for the phone: Silverlight's controls, shapes, brushes and gestures, with only the
// members that MEMOX uses. Not the phone's code.
using System.Collections;
using System.Windows.Media;

namespace System.Windows.Controls
{
    public class Grid : FrameworkElement { }

    public class StackPanel : FrameworkElement { }

    public class TextBlock : FrameworkElement
    {
        /// <summary>
        /// Text starts as null in this stub, unlike Silverlight, where a TextBlock's Text defaults
        /// to an empty string.
        /// </summary>
        public string Text { get; set; }

        public Brush Foreground { get; set; }
    }

    public class TextBox : FrameworkElement
    {
        public string Text { get; set; } = "";
    }

    public class Button : FrameworkElement
    {
        public object Content { get; set; }

        public event RoutedEventHandler Click;

        /// <summary>A tap on a button raises Tap, then Click.</summary>
        public override void PerformTap()
        {
            base.PerformTap();
            Click?.Invoke(this, new RoutedEventArgs());
        }
    }

    public class ListBox : FrameworkElement
    {
        public IEnumerable ItemsSource { get; set; }
    }
}

namespace System.Windows.Shapes
{
    public class Rectangle : FrameworkElement
    {
        public Brush Fill { get; set; }
    }
}

namespace System.Windows.Input
{
    public class GestureEventArgs : RoutedEventArgs { }
}

namespace System.Windows.Media
{
    public struct Color
    {
        public byte A, R, G, B;

        public static Color FromArgb(byte a, byte r, byte g, byte b) => new Color { A = a, R = r, G = g, B = b };

        public override string ToString() => $"#{A:X2}{R:X2}{G:X2}{B:X2}";
    }

    public abstract class Brush { }

    public class SolidColorBrush : Brush
    {
        public SolidColorBrush(Color color) { Color = color; }

        /// <summary>
        /// Color can only be set through the constructor here, whereas Silverlight's
        /// SolidColorBrush.Color can also be set later.
        /// </summary>
        public Color Color { get; }
    }

    public class ImageBrush : Brush
    {
        public ImageSource ImageSource { get; set; }
    }

    public abstract class ImageSource { }
}

namespace System.Windows.Media.Imaging
{
    public class BitmapImage : ImageSource
    {
        public BitmapImage(Uri uriSource) { UriSource = uriSource; }

        public Uri UriSource { get; }
    }
}

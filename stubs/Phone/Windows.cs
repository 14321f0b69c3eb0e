// Stands in for the phone: the Silverlight runtime's application, elements and XAML loading,
// with only the members that MEMOX uses. Not the phone's code.
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Interop;
using System.Windows.Media;
using System.Xml.Linq;

namespace System.Windows
{
    public delegate void RoutedEventHandler(object sender, RoutedEventArgs e);

    public class RoutedEventArgs : EventArgs { }

    public class ApplicationUnhandledExceptionEventArgs : EventArgs { }

    public enum Visibility { Visible, Collapsed }

    public class Application
    {
        internal static readonly XNamespace X = "http://schemas.microsoft.com/winfx/2006/xaml";

        public Application() { Current = this; }

        public static Application Current { get; private set; }

        /// <summary>The phone theme's resources.</summary>
        public Dictionary<object, object> Resources { get; } = new() { ["PhoneAccentColor"] = Color.FromArgb(255, 0x1B, 0xA1, 0xE2) };

        public SilverlightHost Host { get; } = new SilverlightHost();

        public FrameworkElement RootVisual { get; set; }

        public event EventHandler<ApplicationUnhandledExceptionEventArgs> UnhandledException;

        /// <summary>Reads an embedded XAML file of "/Assembly;component/path" into the component.</summary>
        public static void LoadComponent(object component, Uri resourceLocator)
        {
            string[] parts = resourceLocator.OriginalString.TrimStart('/').Split(";component/");
            Load(ReadXaml(Assembly.Load(parts[0]), parts[1]), component, component);
        }

        internal static XElement ReadXaml(Assembly assembly, string path)
        {
            using Stream stream = assembly.GetManifestResourceStream(path);
            return stream == null ? null : XElement.Load(stream);
        }

        /// <summary>Creates the elements that this stand-in has and passes over the others with their content.</summary>
        static void Load(XElement node, object element, object component)
        {
            foreach (XAttribute attribute in node.Attributes())
                Set(element, attribute, component);
            foreach (XElement child in node.Elements())
            {
                if (child.Name.LocalName.Contains('.'))
                {
                    Load(child, element, component);
                    continue;
                }
                Type type = typeof(Application).Assembly.GetExportedTypes().FirstOrDefault(t => t.Name == child.Name.LocalName);
                if (type != null)
                    Load(child, Activator.CreateInstance(type), component);
            }
        }

        static void Set(object element, XAttribute attribute, object component)
        {
            string name = attribute.Name.LocalName, value = attribute.Value;
            if (attribute.Name == X + "Name")
                ((FrameworkElement)component).NamedElements[value] = (FrameworkElement)element;
            // Only events, bindings and string, object or enum properties are set; other values
            // such as sizes and brushes, {StaticResource} values and attached properties are
            // dropped, whereas Silverlight converts each value and fails on one it cannot convert.
            if (attribute.IsNamespaceDeclaration || attribute.Name.Namespace != XNamespace.None || name.Contains('.') || value.StartsWith("{StaticResource"))
                return;
            EventInfo handler = element.GetType().GetEvent(name);
            PropertyInfo property = element.GetType().GetProperty(name);
            if (handler != null)
                handler.AddEventHandler(element, Delegate.CreateDelegate(handler.EventHandlerType, component, value));
            else if (value.StartsWith("{Binding"))
                ((FrameworkElement)element).Bind(property, value[8..^1].Trim());
            else if (property?.PropertyType == typeof(string) || property?.PropertyType == typeof(object))
                property.SetValue(element, value);
            else if (property?.PropertyType.IsEnum == true)
                property.SetValue(element, Enum.Parse(property.PropertyType, value));
        }
    }

    public class FrameworkElement
    {
        readonly List<(PropertyInfo Target, string Path)> bindings = new();
        object dataContext;

        /// <summary>The elements of this component's XAML by their x:Name, in the order of the file.</summary>
        public Dictionary<string, FrameworkElement> NamedElements { get; } = new();

        public object FindName(string name) => NamedElements.GetValueOrDefault(name);

        public Threading.Dispatcher Dispatcher => Threading.Dispatcher.UI;

        public Visibility Visibility { get; set; }

        public event RoutedEventHandler Loaded;

        public event EventHandler<Input.GestureEventArgs> Tap;

        internal void RaiseLoaded() => Loaded?.Invoke(this, new RoutedEventArgs());

        /// <summary>A finger's tap on this element.</summary>
        public virtual void PerformTap() => Tap?.Invoke(this, new Input.GestureEventArgs());

        public void UpdateLayout() { }

        /// <summary>
        /// DataContext is not inherited here: an element's bindings read only its own DataContext,
        /// unlike Silverlight, where an element takes its parent's.
        /// </summary>
        public object DataContext
        {
            get { return dataContext; }
            set
            {
                if (dataContext is INotifyPropertyChanged old)
                    old.PropertyChanged -= SourceChanged;
                dataContext = value;
                if (value is INotifyPropertyChanged source)
                    source.PropertyChanged += SourceChanged;
                SourceChanged(value, new PropertyChangedEventArgs(null));
            }
        }

        /// <summary>
        /// Only "{Binding}" and "{Binding Name}" are read: everything after "{Binding" is taken as
        /// one property name, so Mode, Converter or Path= settings, which Silverlight reads, are
        /// not understood.
        /// </summary>
        internal void Bind(PropertyInfo target, string path) => bindings.Add((target, path));

        void SourceChanged(object sender, PropertyChangedEventArgs e)
        {
            foreach ((PropertyInfo target, string path) in bindings)
            {
                if (e.PropertyName != null && e.PropertyName != path)
                    continue;
                object value = path == "" ? dataContext : dataContext?.GetType().GetProperty(path).GetValue(dataContext);
                target.SetValue(this, target.PropertyType == typeof(string) ? value?.ToString() : value);
            }
        }
    }
}

namespace System.Windows.Interop
{
    public class SilverlightHost
    {
        public Settings Settings { get; } = new Settings();
    }

    public class Settings
    {
        public bool EnableFrameRateCounter { get; set; }
    }
}

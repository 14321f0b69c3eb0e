// Stands in for the phone: its frame, pages, navigation and the UI thread's dispatcher, with only
// the members that MEMOX uses. Not the phone's code.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Navigation;

namespace Microsoft.Phone.Controls
{
    public class PhoneApplicationPage : FrameworkElement
    {
        public NavigationService NavigationService { get; internal set; }

        public NavigationContext NavigationContext { get; internal set; }
    }

    public class PhoneApplicationFrame : FrameworkElement
    {
        readonly Stack<PhoneApplicationPage> backStack = new();

        /// <summary>The page shown.</summary>
        public PhoneApplicationPage Content { get; private set; }

        public bool CanGoBack => backStack.Count > 0;

        public event EventHandler<NavigationEventArgs> Navigated;

        public event EventHandler<NavigationFailedEventArgs> NavigationFailed;

        /// <summary>Creates the page whose XAML stands at the path, by its x:Class, and shows it.</summary>
        public bool Navigate(Uri source)
        {
            // Navigation completes within the call here: the page is built and Navigated and
            // Loaded are raised before it returns, unlike the phone, where navigation finishes
            // after the call.
            string[] parts = source.OriginalString.Split('?', 2);
            var assembly = Application.Current.GetType().Assembly;
            string type = (string)Application.ReadXaml(assembly, parts[0].TrimStart('/'))?.Attribute(Application.X + "Class");
            if (type == null)
            {
                NavigationFailed?.Invoke(this, new NavigationFailedEventArgs());
                return false;
            }
            var page = (PhoneApplicationPage)Activator.CreateInstance(assembly.GetType(type));
            page.NavigationService = new NavigationService(this);
            page.NavigationContext = new NavigationContext(parts.Length < 2 ? new() : parts[1].Split('&')
                .Select(pair => pair.Split('=', 2)).ToDictionary(pair => Uri.UnescapeDataString(pair[0]), pair => Uri.UnescapeDataString(pair.ElementAtOrDefault(1) ?? "")));
            if (Content != null)
                backStack.Push(Content);
            Show(page);
            return true;
        }

        public void GoBack() => Show(backStack.Pop());

        void Show(PhoneApplicationPage page)
        {
            Content = page;
            Navigated?.Invoke(this, new NavigationEventArgs());
            page.RaiseLoaded();
        }
    }
}

namespace System.Windows.Navigation
{
    public class NavigationEventArgs : EventArgs { }

    public class NavigationFailedEventArgs : EventArgs { }

    public class NavigationService
    {
        readonly Microsoft.Phone.Controls.PhoneApplicationFrame frame;

        internal NavigationService(Microsoft.Phone.Controls.PhoneApplicationFrame frame) { this.frame = frame; }

        public bool Navigate(Uri source) => frame.Navigate(source);
    }

    public class NavigationContext
    {
        internal NavigationContext(IDictionary<string, string> queryString) { QueryString = queryString; }

        public IDictionary<string, string> QueryString { get; }
    }
}

namespace System.Windows.Threading
{
    /// <summary>The one UI thread: queued work runs, and timers tick, only when the host or a test says.</summary>
    public class Dispatcher
    {
        readonly Queue<Action> queue = new();
        internal readonly List<DispatcherTimer> Timers = new();

        public static Dispatcher UI { get; } = new Dispatcher();

        /// <summary>The dispatcher's clock.</summary>
        public TimeSpan Now { get; private set; }

        public void BeginInvoke(Action work) => queue.Enqueue(work);

        /// <summary>Runs the queued work; says whether there was any.</summary>
        public bool RunQueue()
        {
            bool ran = queue.Count > 0;
            while (queue.TryDequeue(out Action work))
                work();
            return ran;
        }

        /// <summary>Moves the clock on, ticking each running timer as its time comes.</summary>
        public void Advance(TimeSpan time)
        {
            TimeSpan end = Now + time;
            for (DispatcherTimer timer; (timer = Timers.Where(t => t.Due <= end).MinBy(t => t.Due)) != null;)
            {
                Now = timer.Due;
                timer.Due += timer.Interval;
                timer.RaiseTick();
            }
            Now = end;
        }
    }

    public class DispatcherTimer
    {
        internal TimeSpan Due;

        public TimeSpan Interval { get; set; }

        public bool IsEnabled => Dispatcher.UI.Timers.Contains(this);

        public event EventHandler Tick;

        public void Start()
        {
            Due = Dispatcher.UI.Now + Interval;
            if (!IsEnabled)
                Dispatcher.UI.Timers.Add(this);
        }

        public void Stop() => Dispatcher.UI.Timers.Remove(this);

        internal void RaiseTick() => Tick?.Invoke(this, EventArgs.Empty);
    }
}

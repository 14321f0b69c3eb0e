// Stands in for the phone: the application's lifetime service and the store's review task, with
// only the members that MEMOX uses. Not the phone's code; it reaches no store.
using System;

namespace Microsoft.Phone.Shell
{
    public enum IdleDetectionMode { Enabled, Disabled }

    public class LaunchingEventArgs : EventArgs { }

    public class ClosingEventArgs : EventArgs { }

    public class ActivatedEventArgs : EventArgs { }

    public class DeactivatedEventArgs : EventArgs { }

    public class PhoneApplicationService
    {
        public PhoneApplicationService() { Current = this; }

        public static PhoneApplicationService Current { get; private set; }

        public IdleDetectionMode UserIdleDetectionMode { get; set; }

        public event EventHandler<LaunchingEventArgs> Launching;

        public event EventHandler<ClosingEventArgs> Closing;

        public event EventHandler<ActivatedEventArgs> Activated;

        public event EventHandler<DeactivatedEventArgs> Deactivated;

        public void RaiseLaunching() => Launching?.Invoke(this, new LaunchingEventArgs());

        public void RaiseClosing() => Closing?.Invoke(this, new ClosingEventArgs());
    }
}

namespace Microsoft.Phone.Tasks
{
    public class MarketplaceReviewTask
    {
        /// <summary>How often the review page was asked for: the mark that this stand-in leaves.</summary>
        public static int Shown { get; private set; }

        public void Show()
        {
            Shown++;
            Console.WriteLine("store: the store's review page for this app would open here (stand-in: nothing is rated or bought)");
        }
    }
}

/*
 * Starts the application: the constructor hooks the unhandled-exception handler, loads the XAML
 * resources, builds the root navigation frame and makes sure the score database exists in isolated
 * storage. The frame is built at once but becomes the visible root only after its first navigation
 * completes. Both failure handlers break into an attached debugger and do nothing else.
 */
using System;
using System.Diagnostics;
using System.Resources;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Navigation;
using Microsoft.Phone.Controls;
using Microsoft.Phone.Shell;

namespace MEMOX
{
    public partial class App : Application
    {
        /// <summary>
        /// One context is kept for the whole run and is used here only to create the database; the
        /// pages open their own short-lived contexts to read and write scores.
        /// </summary>
        public static ScoreBoardDataContext ScoreBoardDataContext { get; private set; }

        public PhoneApplicationFrame RootFrame { get; private set; }

        private bool phoneApplicationInitialized = false;

        public App()
        {
            UnhandledException += new EventHandler<ApplicationUnhandledExceptionEventArgs>(Application_UnhandledException);

            InitializeComponent();
            InitializePhoneApplication();

            // Show graphics profiling information while debugging.
            if (Debugger.IsAttached)
            {
                Application.Current.Host.Settings.EnableFrameRateCounter = true;
                PhoneApplicationService.Current.UserIdleDetectionMode = IdleDetectionMode.Disabled;
            }

            // Prepare the database.
            ScoreBoardDataContext = new ScoreBoardDataContext();

            // The database file is created only on the first run; later starts reuse the existing
            // table and the scores already stored.
            if (!ScoreBoardDataContext.DatabaseExists())
            {
                // Create the database.
                ScoreBoardDataContext.CreateDatabase();
            }

        }

        private void Application_Launching(object sender, LaunchingEventArgs e)
        {
        }

        private void Application_Activated(object sender, ActivatedEventArgs e)
        {
        }

        private void Application_Deactivated(object sender, DeactivatedEventArgs e)
        {
        }

        private void Application_Closing(object sender, ClosingEventArgs e)
        {
        }

        private void RootFrame_NavigationFailed(object sender, NavigationFailedEventArgs e)
        {
            if (Debugger.IsAttached)
            {
                Debugger.Break();
            }
        }

        private void Application_UnhandledException(object sender, ApplicationUnhandledExceptionEventArgs e)
        {
            if (Debugger.IsAttached)
            {
                Debugger.Break();
            }
        }

        private void InitializePhoneApplication()
        {
            // Guards against building a second frame and hooking its events twice if this is
            // called again.
            if (phoneApplicationInitialized)
                return;
            RootFrame = new PhoneApplicationFrame();
            RootFrame.Navigated += CompleteInitializePhoneApplication;

            RootFrame.NavigationFailed += RootFrame_NavigationFailed;

            phoneApplicationInitialized = true;
        }

        private void CompleteInitializePhoneApplication(object sender, NavigationEventArgs e)
        {
            // RootVisual is set only here, once the first page has loaded, so the frame is not
            // shown empty; the handler then removes itself, so later navigations leave RootVisual
            // alone.
            if (RootVisual != RootFrame)
                RootVisual = RootFrame;

            RootFrame.Navigated -= CompleteInitializePhoneApplication;
        }

    }
}

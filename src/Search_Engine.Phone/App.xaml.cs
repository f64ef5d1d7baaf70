/*
 * Sets up the application object: it hooks unhandled exceptions, creates the root navigation
 * frame, and displays that frame only after its first navigation has finished.
 * InitializePhoneApplication builds the frame once, guarded by a flag.
 * CompleteInitializePhoneApplication then makes it the root visual and unhooks itself. The
 * lifetime handlers are empty, and failures only break into an attached debugger.
 */
using System.Diagnostics;
using System.Resources;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Navigation;
using Microsoft.Phone.Controls;
using Microsoft.Phone.Shell;

namespace search_engine
{
    public partial class App : Application
    {
        /// <summary>
        /// Set once in InitializePhoneApplication, and the private setter stops other code from
        /// replacing it.
        /// </summary>
        public PhoneApplicationFrame RootFrame { get; private set; }
        /// <summary>
        /// Stops a second frame from being built if InitializePhoneApplication runs again.
        /// </summary>
        private bool phoneApplicationInitialized = false;
        public App()
        {
            UnhandledException += Application_UnhandledException;
            InitializeComponent();

            // Phone-specific initialization
            InitializePhoneApplication();

            // Show graphics profiling information while debugging.
            if (Debugger.IsAttached)
            {
                // Display the current frame rate counters.
                Application.Current.Host.Settings.EnableFrameRateCounter = true;

                // Prevent the screen from turning off while under the debugger by disabling
                // the application's idle detection.
                // Caution:- Use this under debug mode only. Application that disables user idle detection will continue to run
                // and consume battery power when the user is not using the phone.
                PhoneApplicationService.Current.UserIdleDetectionMode = IdleDetectionMode.Disabled;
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
           
            // With no debugger attached, the failure is passed over here.
            if (Debugger.IsAttached)
            {
               
                Debugger.Break();
            }
        }

        // Code to execute on Unhandled Exceptions
        private void Application_UnhandledException(object sender, ApplicationUnhandledExceptionEventArgs e)
        {
           
            // e.Handled is never set, so the exception is not marked as handled.
            if (Debugger.IsAttached)
            {
              
                Debugger.Break();
            }

        }


        private void InitializePhoneApplication()
        {
            if (phoneApplicationInitialized)
                return;

            // The frame is not shown yet, because RootVisual is assigned only in the first
            // Navigated callback.
            RootFrame = new PhoneApplicationFrame();
            RootFrame.Navigated += CompleteInitializePhoneApplication;

            RootFrame.NavigationFailed += RootFrame_NavigationFailed;

            phoneApplicationInitialized = true;
        }

       
        /// <summary>
        /// Runs once: after the first navigation it shows the frame and unsubscribes, so later
        /// navigations leave RootVisual alone.
        /// </summary>
        private void CompleteInitializePhoneApplication(object sender, NavigationEventArgs e)
        {
            
            if (RootVisual != RootFrame)
                RootVisual = RootFrame;

            RootFrame.Navigated -= CompleteInitializePhoneApplication;
        }
    }
}

// Stand-in for Silverlight's Application and its startup and error events: the browser plug-in
// that raises them can't be had here, so a host or a test raises them through the Raise methods.
using System.Collections.Generic;

namespace System.Windows {
    public class Application {
        public Application() {
            Current = this;
        }

        public static Application Current { get; private set; }

        public ResourceDictionary Resources { get; } = new ResourceDictionary();

        public UIElement RootVisual { get; set; }

        public event StartupEventHandler Startup;
        public event EventHandler Exit;
        public event EventHandler<ApplicationUnhandledExceptionEventArgs> UnhandledException;

        /// <summary>
        /// Reads the embedded .xaml that resourceLocator names ("/Assembly;component/File.xaml")
        /// and builds its element tree onto component.
        /// </summary>
        public static void LoadComponent(object component, Uri resourceLocator) {
            XamlLoader.Load(component, resourceLocator);
        }

        /// <summary>What the plug-in does once the page has loaded the application.</summary>
        public void RaiseStartup(IDictionary<string, string> initParams) {
            Startup?.Invoke(this, new StartupEventArgs(initParams));
        }

        /// <summary>What the plug-in does with an exception that escapes the application's handlers;
        /// tells whether a handler marked it handled.</summary>
        public bool RaiseUnhandledException(Exception exception) {
            ApplicationUnhandledExceptionEventArgs e = new ApplicationUnhandledExceptionEventArgs(exception);
            UnhandledException?.Invoke(this, e);
            return e.Handled;
        }
    }

    public class ResourceDictionary : Dictionary<object, object> {
    }

    public delegate void StartupEventHandler(object sender, StartupEventArgs e);

    public class StartupEventArgs : EventArgs {
        public StartupEventArgs(IDictionary<string, string> initParams) {
            InitParams = initParams;
        }

        public IDictionary<string, string> InitParams { get; }
    }

    public class ApplicationUnhandledExceptionEventArgs : EventArgs {
        public ApplicationUnhandledExceptionEventArgs(Exception exception) {
            ExceptionObject = exception;
        }

        public Exception ExceptionObject { get; }
        public bool Handled { get; set; }
    }
}

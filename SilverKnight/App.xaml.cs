/*
 * Boots the Silverlight application. On startup it copies the optional "host" init parameter into
 * AppConfig and shows a Page as the root visual. When no debugger is attached, it logs any
 * unhandled exception, marks it handled and rethrows it as a JavaScript error in the hosting
 * browser page.
 */
using System;
using System.Windows;

namespace ElvaTix.Silverlight.SilverKnight {
    public partial class App : Application {

        public App() {
            this.Startup += this.Application_Startup;
            this.Exit += this.Application_Exit;
            this.UnhandledException += this.Application_UnhandledException;

            InitializeComponent();
        }

        private void Application_Startup(object sender, StartupEventArgs e) {

            try {
                // InitParams throws when the "host" key is absent, and the empty catch then leaves
                // AppHostBase at its prior value.
                AppConfig.AppHostBase = e.InitParams["host"];
            }
            catch {
            }

            this.RootVisual = new Page();
        }

        private void Application_Exit(object sender, EventArgs e) {
        }

        private void Application_UnhandledException(object sender, ApplicationUnhandledExceptionEventArgs e) {

            if (!System.Diagnostics.Debugger.IsAttached) {

                // Log
                Logger.LogException(e.ExceptionObject);

                // NOTE: This will allow the application to continue running after an exception has been thrown
                // but not handled. 
                e.Handled = true;
                try {
                    string errorMsg = e.ExceptionObject.Message + e.ExceptionObject.StackTrace;
                    // Backslashes are doubled first so the ones added for line breaks are not
                    // doubled again, and CRLF is replaced before lone LF or CR so one break yields
                    // one \n. This keeps the text valid inside the JavaScript string literal
                    // passed to Eval.
                    errorMsg = errorMsg.Replace(@"\", @"\\").Replace('"', '\'').Replace("\r\n", @"\n").Replace("\n", @"\n").Replace("\r", @"\n");

                    System.Windows.Browser.HtmlPage.Window.Eval("throw new Error(\"Unhandled Error in Silverlight 2 Application " + errorMsg + "\");");
                }
                catch (Exception) {
                }
            }
        }
    }
}

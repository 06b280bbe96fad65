using System;
using System.Diagnostics;
using System.Windows.Browser;

namespace ElvaTix.Silverlight.SilverKnight {
    public static class Logger {

        public static void LogException(Exception ex) {
            Debug.WriteLine(ex);
        }

        /// <summary>
        /// Tells the player through the page's alert box.
        /// </summary>
        public static void ShowException(Exception ex) {
            HtmlPage.Window.Alert(ex.Message);
        }
    }
}

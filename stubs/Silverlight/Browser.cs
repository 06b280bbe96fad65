// Stand-in for Silverlight's bridge to the hosting web page: there is no page here, so the script
// and the alerts the program sends it are printed to standard output.

namespace System.Windows.Browser {
    public static class HtmlPage {
        public static HtmlWindow Window { get; } = new HtmlWindow();
    }

    public class HtmlWindow {
        public object Eval(string code) {
            Console.WriteLine("[eval] " + code);
            return null;
        }

        public void Alert(string alertText) {
            Console.WriteLine("[alert] " + alertText);
        }
    }
}

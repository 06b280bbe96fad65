// Stand-in for the Silverlight browser plug-in, as a console program: it starts App with the init
// parameters given as key=value arguments, hands the commands read from standard input to the
// elements as mouse and keyboard input, and prints the screen as text after each one.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;
using ElvaTix.Silverlight.SilverKnight;

namespace HostStandIn {
    public static class Host {
        private const string Usage = "commands: move ROW COL | press | click NAME | type NAME TEXT | show";

        /// <summary>What a field's fill means, by the brush's key in App's resources.</summary>
        private static readonly Dictionary<string, string> marks = new Dictionary<string, string> {
            { "EmptyBrush", "." }, { "GreenBrush", "+" }, { "RedBrush", "x" }, { "VioletBrush", "*" }, { "BlueBrush", " " }
        };

        public static void Main(string[] args) {
            UiThread ui = new UiThread();
            SynchronizationContext.SetSynchronizationContext(ui);
            App app = new App();
            app.RaiseStartup(args.Select(a => a.Split('=', 2)).ToDictionary(p => p[0], p => p.Length > 1 ? p[1] : ""));
            UIElement root = app.RootVisual;
            Console.WriteLine(Usage + "  (fields: N move, * knight, + allowed, x refused, . empty)");
            Field pointer = null;
            string line;
            while (true) {
                ui.RunPending(app);
                print(root);
                if ((line = Console.ReadLine()) == null) {
                    return;
                }
                string[] words = line.Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
                string command = words.Length > 0 ? words[0] : "";
                Action input = null;
                Field field = null;
                if (command == "move" && words.Length == 3 && int.TryParse(words[1], out int row) && int.TryParse(words[2], out int column)) {
                    field = walk(root).OfType<Field>().FirstOrDefault(f => f.Row == row && f.Column == column);
                }
                if (field != null) {
                    Field left = pointer;
                    pointer = field;
                    // Unlike a real mouse, the pointer jumps straight to the named field: only the
                    // field it leaves gets MouseLeave, and the fields in between get no events.
                    input = () => { left?.RaiseMouseLeave(); field.RaiseMouseEnter(); };
                }
                else if (command == "press" && pointer != null) {
                    input = pointer.RaiseMouseLeftButtonDown;
                }
                else if (command == "click" && words.Length == 2 && find(root, words[1]) is Button button) {
                    // The field under the pointer gets no MouseLeave here, though a real mouse
                    // would leave it to reach the button; until the next move, press only prints
                    // the usage.
                    pointer = null;
                    input = button.RaiseClick;
                }
                else if (command == "type" && words.Length >= 2 && find(root, words[1]) is TextBox box) {
                    // The text is set in one step with no key events, and spaces after the name
                    // are kept because the split stops at three parts.
                    input = () => box.Text = words.Length == 3 ? words[2] : "";
                }
                else if (command == "show") {
                    continue;
                }
                if (input == null) {
                    Console.WriteLine(Usage);
                    continue;
                }
                ui.Run(app, input);
            }
        }

        private static void print(UIElement root) {
            List<Field> fields = walk(root).OfType<Field>().ToList();
            for (int row = 0; row < AppConfig.DefaultRowsCount; row++) {
                Console.WriteLine(string.Concat(fields.Where(f => f.Row == row).Select(cell)));
            }
            Console.WriteLine("scores:");
            foreach (Panel item in ((Panel)find(root, "list")).Children) {
                Console.WriteLine("  " + string.Join(" ", item.Children.OfType<TextBlock>().Select(t => t.Text)));
            }
            UIElement dialog = (UIElement)find(root, "ucModal");
            if (dialog.Visibility == Visibility.Visible) {
                Console.WriteLine("dialog: " + string.Join(" | ", walk(dialog).Select(text).Where(t => t != null)));
            }
        }

        private static string cell(Field field) {
            Brush fill = field.Children.OfType<Rectangle>().Last().Fill;
            string mark = marks[(string)Application.Current.Resources.First(r => r.Value == fill).Key];
            return field.Score > 0 ? field.Score.ToString().PadLeft(3) + mark : "  " + mark + " ";
        }

        private static string text(UIElement element) {
            if (element is TextBlock block) {
                return block.Text;
            }
            if (element is TextBox box) {
                return "[" + box.Text + "]";
            }
            return element is Button button ? "<" + button.Content + ">" : null;
        }

        private static object find(UIElement root, string name) {
            return walk(root).OfType<FrameworkElement>().FirstOrDefault(e => e.Name == name);
        }

        private static IEnumerable<UIElement> walk(UIElement element) {
            yield return element;
            IEnumerable<UIElement> children = element is Panel panel ? panel.Children
                : element is UserControl control && control.Content != null ? new[] { control.Content }
                : Enumerable.Empty<UIElement>();
            foreach (UIElement child in children.ToList()) {
                foreach (UIElement descendant in walk(child)) {
                    yield return descendant;
                }
            }
        }

        /// <summary>
        /// The plug-in's UI thread: service replies are posted here and run between commands, and
        /// an exception that escapes the app's handlers goes to Application.UnhandledException.
        /// </summary>
        private class UiThread : SynchronizationContext {
            private readonly Queue<Action> posted = new Queue<Action>();
            private int pending;

            public override void OperationStarted() {
                Interlocked.Increment(ref pending);
            }

            public override void OperationCompleted() {
                Interlocked.Decrement(ref pending);
            }

            public override void Post(SendOrPostCallback d, object state) {
                lock (posted) {
                    posted.Enqueue(() => d(state));
                    Monitor.Pulse(posted);
                }
            }

            public void Run(Application app, Action input) {
                try {
                    input();
                }
                catch (Exception ex) {
                    if (!app.RaiseUnhandledException(ex)) {
                        throw;
                    }
                }
            }

            /// <summary>Runs the replies of the calls under way, waiting a few seconds at most.</summary>
            public void RunPending(Application app) {
                // The plug-in runs service replies whenever they arrive; here a reply later than
                // five seconds waits until the next command has been handled.
                DateTime until = DateTime.UtcNow.AddSeconds(5);
                while (true) {
                    Action next;
                    lock (posted) {
                        while (posted.Count == 0 && Volatile.Read(ref pending) > 0 && DateTime.UtcNow < until) {
                            Monitor.Wait(posted, 100);
                        }
                        if (posted.Count == 0) {
                            return;
                        }
                        next = posted.Dequeue();
                    }
                    Run(app, next);
                }
            }
        }
    }
}

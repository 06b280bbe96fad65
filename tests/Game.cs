using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Shapes;
using ElvaTix.Silverlight.SilverKnight;
using ScoreServerStandIn;
using Xunit;

// App, AppConfig and the score service are shared by every test.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SilverKnight.Tests {
    /// <summary>Starts the game as the plug-in does and plays it as a mouse would.</summary>
    internal static class Game {
        private static readonly Lazy<string> host = new Lazy<string>(() => {
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            string prefix = "http://127.0.0.1:" + ((IPEndPoint)probe.LocalEndpoint).Port + "/";
            probe.Stop();
            new ScoreServer(prefix).Start();
            return prefix;
        });

        /// <summary>From (1,2) the knight closes both ways out of the corner before it lands there.</summary>
        public static readonly int[][] DeadEnd = { new[] { 1, 2 }, new[] { 3, 3 }, new[] { 2, 1 }, new[] { 0, 0 } };

        /// <summary>The score service stand-in, on a free loopback port.</summary>
        public static string Host => host.Value;

        public static Page Start() {
            App app = new App();
            app.RaiseStartup(new Dictionary<string, string> { { "host", Host } });
            return Assert.IsType<Page>(app.RootVisual);
        }

        public static Field[] Fields(Page page) {
            Board board = (Board)page.FindName("ucBoard");
            return ((Panel)board.FindName("pnlLayout")).Children.Cast<Field>().ToArray();
        }

        public static Field At(Page page, int row, int column) {
            return Fields(page).Single(f => f.Row == row && f.Column == column);
        }

        /// <summary>The pointer enters the field, then presses it.</summary>
        public static void Jump(Page page, int row, int column) {
            Field field = At(page, row, column);
            field.RaiseMouseEnter();
            field.RaiseMouseLeftButtonDown();
        }

        public static bool HasFill(Field field, string brushKey) {
            return field.Children.OfType<Rectangle>().Last().Fill == Application.Current.Resources[brushKey];
        }

        public static string[] Rows(Score score) {
            return ((Panel)score.FindName("list")).Children.Cast<Panel>()
                .Select(item => string.Join(" ", item.Children.OfType<TextBlock>().Select(t => t.Text))).ToArray();
        }

        /// <summary>Service replies complete on another thread.</summary>
        public static void WaitFor(Func<bool> condition) {
            Assert.True(SpinWait.SpinUntil(condition, TimeSpan.FromSeconds(15)));
        }
    }
}

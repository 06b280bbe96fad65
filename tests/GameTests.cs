/*
 * Drives the knight game through its page: each test starts a fresh page, plays moves with
 * Game.Jump at two board coordinates, then reads back field scores, brushes and dialog text. The
 * last test checks the console line that App writes for an unhandled exception.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using ElvaTix.Silverlight.SilverKnight;
using Xunit;

namespace SilverKnight.Tests {
    public class GameTests {
        [Fact]
        public void StartupSetsTheHostAndShowsAnEmptyBoard() {
            Page page = Game.Start();

            Assert.Equal(Game.Host, AppConfig.AppHostBase);
            // The board holds 64 fields, eight by eight.
            Assert.Equal(64, Game.Fields(page).Length);
        }

        [Fact]
        public void TheKnightJumpsOnlyAsAKnight() {
            Page page = Game.Start();

            Game.Jump(page, 4, 4);
            // From (4,4), the diagonal (5,5) is refused and keeps score -1 in red. (6,5) is a
            // knight's move, so it becomes move 2 in violet, and the first field turns blue.
            Game.Jump(page, 5, 5);
            Game.Jump(page, 6, 5);

            Field first = Game.At(page, 4, 4), refused = Game.At(page, 5, 5), jumped = Game.At(page, 6, 5);
            Assert.Equal(new[] { 1, -1, 2 }, new[] { first.Score, refused.Score, jumped.Score });
            Assert.True(Game.HasFill(refused, "RedBrush"));
            Assert.True(Game.HasFill(first, "BlueBrush"));
            Assert.True(Game.HasFill(jumped, "VioletBrush"));
        }

        [Fact]
        public void ADeadEndShowsTheDialogWithTheMoveCount() {
            Page page = Game.Start();
            Modal modal = (Modal)page.FindName("ucModal");

            foreach (int[] field in Game.DeadEnd.Take(3)) {
                Game.Jump(page, field[0], field[1]);
            }
            // Three dead-end moves leave the dialog hidden; the press at (0,0) ends the game, and
            // the dialog counts all four moves.
            Assert.Equal(Visibility.Collapsed, modal.Visibility);
            Game.Jump(page, 0, 0);

            Assert.Equal(Visibility.Visible, modal.Visibility);
            Assert.Equal("Game over! Moves: 4", ((TextBlock)modal.FindName("txtScore")).Text);
        }

        [Fact]
        public void NewGameClearsTheBoardAndTheScore() {
            Page page = Game.Start();
            Game.Jump(page, 0, 0);
            Game.Jump(page, 1, 2);

            ((Button)page.FindName("btnNew")).RaiseClick();

            Assert.Equal(0, ((Board)page.FindName("ucBoard")).Score);
            // Every field goes back to -1, the unvisited value.
            Assert.All(Game.Fields(page), f => Assert.Equal(-1, f.Score));
            // The first press of the new game lands anywhere again.
            Game.Jump(page, 7, 7);
            Assert.Equal(1, Game.At(page, 7, 7).Score);
        }

        [Fact]
        public void AnUnhandledErrorReachesThePageAsOneEscapedLine() {
            App app = new App();
            StringWriter page = new StringWriter();
            // The console is restored in finally, so a failed assert cannot leave later tests
            // writing into this buffer.
            TextWriter console = Console.Out;
            Console.SetOut(page);
            try {
                Assert.True(app.RaiseUnhandledException(new InvalidOperationException("bad \"move\"\r\nat c:\\board")));
            }
            finally {
                Console.SetOut(console);
            }

            // Double quotes become single quotes, CRLF becomes an escaped \n, and each backslash
            // is doubled, so the message fits inside one script string.
            Assert.Equal("[eval] throw new Error(\"Unhandled Error in Silverlight 2 Application bad 'move'\\nat c:\\\\board\");" + Environment.NewLine, page.ToString());
        }
    }
}

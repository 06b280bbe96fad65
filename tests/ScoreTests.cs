/*
 * Checks the high-score list. One test sends a score through the game-over dialog and waits for
 * its row; the others feed replies straight into the list's completion handler and read the rows
 * it shows.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using ElvaTix.Silverlight.SilverKnight;
using ElvaTix.Silverlight.SilverKnight.ScoreService;
using Xunit;

namespace SilverKnight.Tests {
    public class ScoreTests {
        /// <summary>Takes replies as the service client would hand them over.</summary>
        private class RepliedScore : Score {
            public void Reply(string scoreList, Exception error = null) {
                // The reply string is passed as the only result, with the given error, not
                // cancelled and with no user state.
                client_GetScoresCompleted(null, new GetScoresCompletedEventArgs(new object[] { scoreList }, error, false, null));
            }
        }

        private static RepliedScore newScore() {
            // No host: the list makes no call of its own that could answer after the test's replies.
            AppConfig.AppHostBase = null;
            return new RepliedScore();
        }

        [Fact]
        public void AScoreSentFromTheDialogShowsInTheList() {
            Page page = Game.Start();
            Modal modal = (Modal)page.FindName("ucModal");
            foreach (int[] field in Game.DeadEnd) {
                Game.Jump(page, field[0], field[1]);
            }

            ((TextBox)modal.FindName("txtName")).Text = "Zoe";
            ((Button)modal.FindName("btnSend")).RaiseClick();

            // Sending is asynchronous, so the test polls until the row shows the name and the four
            // moves.
            Game.WaitFor(() => Game.Rows((Score)page.FindName("ucScore")).Contains("Zoe 4"));
            Assert.Equal(Visibility.Collapsed, modal.Visibility);
        }

        [Fact]
        public void AReplyShowsFiveRowsSkipsShortLinesAndCutsLongNames() {
            RepliedScore score = newScore();

            // Row 2 has only two fields and is skipped, and Alexandrina is cut to ten letters.
            // Only the first five good rows show, so Fay is dropped.
            score.Reply("1~Alexandrina~50\n2~broken\n3~Bo~40\n4~Cy~30\n5~Di~20\n6~Ed~10\n7~Fay~5");

            Assert.Equal(new[] { "Alexandrin 50", "Bo 40", "Cy 30", "Di 20", "Ed 10" }, Game.Rows(score));
        }

        [Fact]
        public void AnEmptyOrFailedReplyLeavesTheTableShown() {
            RepliedScore score = newScore();

            score.Reply("");
            score.Reply("1~Ann~9", new TimeoutException());

            // Neither the empty reply nor the one with an error replaces the placeholder row.
            Assert.Equal(new[] { "unknown 0" }, Game.Rows(score));
        }
    }
}

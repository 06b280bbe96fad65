/*
 * Hosts the board, a modal and a score list: on game over the modal shows the board's score, the
 * new button reloads the board, and a refresh request from the modal reloads the score list.
 */
using System.Windows;
using System.Windows.Controls;

namespace ElvaTix.Silverlight.SilverKnight {
	public partial class Page : UserControl {
		public Page() {
			InitializeComponent();
		}

        #region events

        private void ucBoard_GameOver(object sender, RoutedEventArgs e) {
            ucModal.Score = ucBoard.Score;
            ucModal.Show();
        }

        private void btnNew_Click(object sender, RoutedEventArgs e) {
            ucBoard.Reload();
        }

        private void ucModal_RefreshScoreRequest(object sender, RoutedEventArgs e) {
            ucScore.Reload();
        }

        #endregion
    }
}

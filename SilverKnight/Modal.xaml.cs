/*
 * Shows the finished game's move count and, on Send, posts the typed name with that count to the
 * score service. The reply arrives later in client_AddScoreCompleted. On success the dialog hides
 * and raises RefreshScoreRequest so a listener can reload the list. On failure, or if building the
 * call throws, the error goes to an alert and the dialog stays open for another try. Close hides
 * it without sending.
 */
using System;
using System.ComponentModel;
using System.ServiceModel;
using System.Windows;
using System.Windows.Controls;
using ElvaTix.Silverlight.SilverKnight.ScoreService;

namespace ElvaTix.Silverlight.SilverKnight {
    /// <summary>
    /// Game-over dialog: shows the final score and sends it with the player's name.
    /// </summary>
    public partial class Modal : UserControl {
        public Modal() {
            InitializeComponent();
        }

        /// <summary>
        /// Number of moves of the finished game.
        /// </summary>
        public int Score { get; set; }

        /// <summary>
        /// Score must be set before calling this, since the text is built from it here; the name
        /// box keeps whatever it held.
        /// </summary>
        public void Show() {
            txtScore.Text = "Game over! Moves: " + Score;
            Visibility = Visibility.Visible;
        }

        private void hide() {
            Visibility = Visibility.Collapsed;
        }

        #region events

        private void btnSend_Click(object sender, RoutedEventArgs e) {
            try {
                // Made as Score.requestScore makes its client.
                ScoreServicePortTypeClient client = AppConfig.AppHostBase != null
                    ? new ScoreServicePortTypeClient(new BasicHttpBinding(), new EndpointAddress(AppConfig.ServiceUrl))
                    : new ScoreServicePortTypeClient();
                client.AddScoreCompleted += client_AddScoreCompleted;
                // Each click makes a new client and a new call, so pressing Send twice before the
                // reply comes sends the score twice.
                client.AddScoreAsync(txtName.Text, Score.ToString());
            }
            catch (Exception ex) {
                Logger.ShowException(ex);
            }
        }

        private void client_AddScoreCompleted(object sender, AsyncCompletedEventArgs e) {
            if (e.Error != null) {
                Logger.ShowException(e.Error);
                return;
            }
            hide();
            OnRefreshScoreRequest(new RoutedEventArgs());
        }

        private void btnClose_Click(object sender, RoutedEventArgs e) {
            hide();
        }

        #endregion

        public event RoutedEventHandler RefreshScoreRequest;
        protected virtual void OnRefreshScoreRequest(RoutedEventArgs e) {
            if (RefreshScoreRequest != null) {
                RefreshScoreRequest(this, e);
            }
        }
    }
}

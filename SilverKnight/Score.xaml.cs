/*
 * Shows up to five name and score rows fetched from a SOAP score service. On construction the list
 * element is cleared, a placeholder row "unknown" / "0" is added, and an async request starts;
 * Reload starts another request without clearing. The completion handler replaces the rows only
 * when the reply has no error and non-empty text, so failed replies leave the earlier rows in
 * place.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.ServiceModel;

namespace ElvaTix.Silverlight.SilverKnight
{
    public partial class Score : UserControl
    {
        public Score()
        {
            InitializeComponent();
            loadScore();
        }

        public void Reload()
        {
            requestScore();
        }

        private void requestScore()
        {
            try
            {
                // With AppConfig.AppHostBase set, the client gets an explicit basic HTTP binding
                // to AppConfig.ServiceUrl; otherwise its parameterless constructor is used. Each
                // request builds a fresh client with one handler, so each gives one callback.
                if (AppConfig.AppHostBase != null)
                {
                    BasicHttpBinding binding = new BasicHttpBinding();
                    EndpointAddress address = new EndpointAddress(AppConfig.ServiceUrl);
                    ScoreService.ScoreServicePortTypeClient client = new ScoreService.ScoreServicePortTypeClient(binding, address);
                    client.GetScoresCompleted += client_GetScoresCompleted;
                    client.GetScoresAsync();
                } 
                else
                {
                    ScoreService.ScoreServicePortTypeClient client = new ScoreService.ScoreServicePortTypeClient();
                    client.GetScoresCompleted += client_GetScoresCompleted;
                    client.GetScoresAsync();
                }
            }
            catch (Exception ex)
            {
                // Only failures while building or starting the request land here; errors in the
                // reply arrive later in e.Error.
                Logger.ShowException(ex);
            }
        }

        protected void client_GetScoresCompleted(object sender, ScoreService.GetScoresCompletedEventArgs e)
        {
            try
            {
                if (e.Error == null && !String.IsNullOrEmpty(e.Result))
                {
                    // The reply is newline-separated records with '~'-separated fields; field 1 is
                    // the name and field 2 the score. For example, "7~Ann~120" gives the row Ann /
                    // 120.
                    String[] lines = e.Result.Split('\n');
                    int n = lines.Length;
                    if (n > 0)
                    {
                        // If no line has three fields, the list ends empty and the placeholder is
                        // gone.
                        list.Children.Clear();
                        // Lines are read until five rows are shown; a line with fewer than three
                        // fields is skipped without taking the place of a later one.
                        for (int i = 0; i < n && list.Children.Count < 5; i++)
                        {
                            String[] fields = lines[i].Split('~');
                            if (fields.Length >= 3)
                            {
                                addRow(fields[1], fields[2]);
                            }
                        }
                    }
                }
            }
            catch
            {
            }
        }
        
        private void loadScore()
        {
            list.Children.Clear();
            addRow("unknown", "0");
            requestScore();
        }

        private void addRow(String name, String score)
        {
            // A name longer than 10 characters keeps its first 10, so "Christopher" becomes
            // "Christophe".
            if (name != null && name.Length > 10)
            {
                name = name.Remove(10, name.Length - 10);
            }
            // Both text blocks span the full 150 width at the same spot, so left and right
            // alignment put name and score at opposite ends of one row.
            Canvas item = new Canvas();
            item.Opacity = 0.4;
            item.Width = 150;
            item.Height = 18;
            TextBlock txtName = new TextBlock();
            txtName.TextAlignment = TextAlignment.Left;
            txtName.TextWrapping = TextWrapping.NoWrap;
            txtName.Foreground = new SolidColorBrush(Colors.Black);
            txtName.Width = 150;
            txtName.Text = name;
            item.Children.Add(txtName);
            TextBlock txtScore = new TextBlock();
            txtScore.TextAlignment = TextAlignment.Right;
            txtScore.TextWrapping = TextWrapping.NoWrap;
            txtScore.Foreground = new SolidColorBrush(Colors.Black);
            txtScore.Width = 150;
            txtScore.Text = score;
            item.Children.Add(txtScore);
            list.Children.Add(item);
        }
    }
}

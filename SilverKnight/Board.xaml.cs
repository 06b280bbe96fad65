/*
 * Builds a grid of Field controls and runs a knight's-tour game on it. Hovering marks a field as
 * allowed when it is the first move or a knight's jump from the last chosen field, and selecting
 * an allowed field numbers it with the running score. GameOver is raised once no unselected field
 * is a knight's jump away. Fields are added row by row, so a field's index in pnlLayout.Children
 * equals row * DefaultColumnsCount + column, which check relies on.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace ElvaTix.Silverlight.SilverKnight {
    public partial class Board : UserControl {

        #region attributes

        /// <summary>
        /// Most recently selected field; null means the next selection is the first move and any
        /// field may be chosen.
        /// </summary>
        private Field last = null;

        #endregion
        #region properties

        /// <summary>
        /// Number of fields selected since the board was last loaded; Page reads it to show the
        /// final score.
        /// </summary>
        public int Score {
            get { return score; }
            set { score = value; }
        }

        private int score = 0;

        #endregion
        #region constructors

        public Board() {
            InitializeComponent();

            loadBoard();
        }

        #endregion
        #region state managment

        public void Reload() {

            // Clearing last before rebuilding makes the new board accept any field as the first
            // move.
            last = null;

            loadBoard();
        }

        #endregion
        #region private functions

        private void loadBoard() {

            score = 0;

            pnlLayout.Children.Clear();
            // Each column adds 19 units because neighbouring fields overlap by one so their shared
            // borders draw once; with 8 columns the width is 8 * 20 - 8 = 152.
            this.Width = AppConfig.DefaultColumnsCount * 20 - AppConfig.DefaultColumnsCount;
            this.Height = AppConfig.DefaultRowsCount * 20 - AppConfig.DefaultRowsCount;

            for (int x = 0; x < AppConfig.DefaultRowsCount; x++) {
                for (int y = 0; y < AppConfig.DefaultColumnsCount; y++) {

                    Field ucField = new Field(x, y);
                    // Shifts each field left by its index to produce that one-unit overlap; for
                    // column 3 and a field 20 wide, left = 60 - 3 = 57.
                    double left = y == 0 ? 0 : y * ucField.Width - y;
                    double top = x == 0 ? 0 : x * ucField.Height - x;
                    ucField.Margin = new Thickness(left, top, 0, 0);
                    // The board handles every field's events, so these subscriptions are the only
                    // link between the fields and the game state.
                    ucField.Selected += field_Selected;
                    ucField.MouseOver += field_MouseOver;
                    ucField.MouseEnter += field_MouseEnter;
                    ucField.MouseLeave += field_MouseLeave;
                    ucField.MouseLeftButtonDown += field_MouseLeftButtonDown;
                    ucField.Cursor = Cursors.Hand;
                    pnlLayout.Children.Add(ucField);
                }
            }
        }

        #endregion
        #region utility functions

        /// <summary>
        /// Checks if player can make jump
        /// </summary>
        /// <param name="row">Potential landing field Row</param>
        /// <param name="column">Potential landing field Column</param>
        private bool check(int row, int column) {

            // Returns true only when the target lies on the board and its field is not yet
            // selected; for a knight at row 0, column 0, the target (-1, -2) fails the range test
            // and yields false.
            bool result = false;

            if (row >= 0 && row < AppConfig.DefaultRowsCount &&
                column >= 0 && column < AppConfig.DefaultColumnsCount) {

                // Row-major index matching the order in which loadBoard added the fields.
                int index = row * AppConfig.DefaultColumnsCount + column;
                if (index >= 0 && index < pnlLayout.Children.Count) {
                    Field ucField = pnlLayout.Children[index] as Field;
                    result = !ucField.IsSelected;
                }
            }

            return result;
        }

        #endregion
        #region events

        /// <summary>
        /// Sets IsAllowed on the hovered field, which field_Selected later reads; the eight tests
        /// below are the knight's offsets of one row and two columns, or two rows and one column.
        /// </summary>
        protected void field_MouseOver(object sender, RoutedEventArgs e) {

            if (sender != null && sender is Field) {

                Field ucField = sender as Field;

                // First move
                if (last == null) {
                    ucField.IsAllowed = true;
                }
                // Allowed knight's jump
                else if ((ucField.Row == last.Row - 1 && ucField.Column == last.Column - 2) ||
                    (ucField.Row == last.Row + 1 && ucField.Column == last.Column - 2) ||
                    (ucField.Row == last.Row - 1 && ucField.Column == last.Column + 2) ||
                    (ucField.Row == last.Row + 1 && ucField.Column == last.Column + 2) ||
                    (ucField.Row == last.Row - 2 && ucField.Column == last.Column - 1) ||
                    (ucField.Row == last.Row + 2 && ucField.Column == last.Column - 1) ||
                    (ucField.Row == last.Row - 2 && ucField.Column == last.Column + 1) ||
                    (ucField.Row == last.Row + 2 && ucField.Column == last.Column + 1)) {

                    ucField.IsAllowed = true;
                }
                // Wrong ucField selected
                else {
                    ucField.IsAllowed = false;
                }
            }

        }

        /// <summary>
        /// Acts on the IsAllowed value last set by field_MouseOver; a field whose flag is false is
        /// ignored.
        /// </summary>
        protected void field_Selected(object sender, RoutedEventArgs e) {

            if (sender != null && sender is Field) {

                Field ucField = sender as Field;

                // Allowed knight jump
                if (ucField.IsAllowed) {

                    // Increment score
                    score++;
                    // The field shows its move number, so the first chosen field shows 1 and the
                    // second shows 2.
                    ucField.Score = score;

                    // Revert last fill color
                    if (last != null)
                        last.SetColor("BlueBrush");

                    // The new field becomes the origin for later hover tests and jump checks.
                    last = ucField;

                    // No jump available
                    if (!check(last.Row - 1, last.Column - 2) &&
                        !check(last.Row + 1, last.Column - 2) &&
                        !check(last.Row - 1, last.Column + 2) &&
                        !check(last.Row + 1, last.Column + 2) &&
                        !check(last.Row - 2, last.Column - 1) &&
                        !check(last.Row + 2, last.Column - 1) &&
                        !check(last.Row - 2, last.Column + 1) &&
                        !check(last.Row + 2, last.Column + 1)) {

                        // Reached when all eight knight targets are off the board or already
                        // selected, so the player has no move left.
                        OnGameOver(new RoutedEventArgs());
                    }
                }
            }
        }

        private void field_MouseEnter(object sender, MouseEventArgs e) {
            if (sender != null && sender is Field) {
                Field ucField = sender as Field;
                // Forwards the mouse event to the field's own handler; the leave and
                // left-button-down handlers below do the same.
                ucField.TriggerMouseEnter(sender, e);
            }

        }

        private void field_MouseLeave(object sender, MouseEventArgs e) {
            if (sender != null && sender is Field) {
                Field ucField = sender as Field;
                ucField.TriggerMouseLeave(sender, e);
            }
        }

        private void field_MouseLeftButtonDown(object sender, MouseButtonEventArgs e) {
            if (sender != null && sender is Field) {
                Field ucField = sender as Field;
                ucField.TriggerMouseLeftButtonDown(sender, e);
            }
        }

        #endregion

        public event RoutedEventHandler GameOver;
        /// <summary>
        /// Raises GameOver only when there is a subscriber; Page responds by showing the score.
        /// </summary>
        protected virtual void OnGameOver(RoutedEventArgs e) {
            if (GameOver != null) {
                GameOver(this, e);
            }
        }
    }
}

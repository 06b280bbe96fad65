/*
 * Draws one 20x20 checkerboard square as a Canvas with three layers: a plate colored by row and
 * column parity, an inner region that shows hover and selection colors, and a centered text block
 * holding a number. The public Trigger methods forward to the protected region handlers, so an
 * owning board can route mouse input through them. Hovering raises MouseOver and then paints the
 * region green or red according to IsAllowed. A click raises Selected and, only when allowed,
 * locks the field as selected in violet, after which every handler ignores it.
 */
using System.Windows;
using System.Windows.Shapes;
using System.Windows.Media;
using System.Windows.Input;
using System.Windows.Controls;

namespace ElvaTix.Silverlight.SilverKnight
{
    public class Field : Canvas
    {
        private int row = 0;
        private int column = 0;
        private bool isLast = false;
        /// <summary>
        /// Fields start allowed, so hover shows green and clicks select until an owner sets this to
        /// false.
        /// </summary>
        private bool isAllowed = true;
        private bool isSelected = false;
        private Rectangle region = null;
        private TextBlock txtScore = null;

        public Field(int row, int column)
        {
            this.row = row;
            this.column = column;
            Width = 20;
            Height = 20;
            Render();
        }

        public int Row { get { return row; } set { row = value; } }
        public int Column { get { return column; } set { column = value; } }
        
        public bool IsLast { get { return isLast; } set { isLast = value; } }
        public bool IsSelected { get { return isSelected; } set { isSelected = value; } }
        public bool IsAllowed { get { return isAllowed; } set { isAllowed = value; } }
        public int Score
        {
            get
            {
                // Reads the number back from the displayed text and returns -1 when that text does
                // not parse as an int, so callers can tell an unnumbered square from a numbered
                // one.
                int s = 0;
                if (int.TryParse(txtScore.Text, out s))
                    return s;
                else return -1;
            }
            set { txtScore.Text = value.ToString(); }
        }
        
        public void Render()
        {
            // Rebuilds every child, so the move number and any highlight are lost and the region
            // and txtScore are replaced.
            Children.Clear();

            Rectangle plate = new Rectangle();
            plate.Width = Width;
            plate.Height = Height;
            plate.Stroke = (Brush)Application.Current.Resources["ForegroundBrush"];
            // Parity XOR gives alternating colors: row 0, column 1 is false^true, which is light,
            // while row 0, column 0 and row 1, column 1 are both dark.
            if ((row%2==1)^(column%2==1))
                plate.Fill = (Brush)Application.Current.Resources["LightBrush"];
            else
                plate.Fill = (Brush)Application.Current.Resources["DarkBrush"];
            
            Children.Add(plate);

            // Inset by one pixel on each side through the margin and reduced size, so the plate's
            // stroke stays visible around the highlight.
            region = new Rectangle();
            region.Width = Width - 2;
            region.Height = Height - 2;
            region.Margin = new Thickness(1);
            region.Cursor = Cursors.Hand;
            region.Fill = (Brush)Application.Current.Resources["EmptyBrush"];

            Children.Add(region);

            txtScore = new TextBlock();
            txtScore.Width = Width - 2;
            txtScore.Height = Height - 2;
            txtScore.Margin = new Thickness(1);
            txtScore.TextAlignment = TextAlignment.Center;
            txtScore.TextWrapping = TextWrapping.NoWrap;
            txtScore.FontSize = 12;
            Children.Add(txtScore);
        }

        /// <summary>
        /// Looks the brush up by resource key but leaves isSelected alone, so on an unselected
        /// field the next hover or leave overwrites this color.
        /// </summary>
        public void SetColor(string name)
        {
            if (region != null)
                region.Fill = (Brush)Application.Current.Resources[name];
        }

        public void TriggerMouseEnter(object sender, MouseEventArgs e)
        {
            region_MouseEnter(sender, e);
        }

        public void TriggerMouseLeave(object sender, MouseEventArgs e)
        {
            region_MouseLeave(sender, e);
        }

        public void TriggerMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            region_MouseLeftButtonDown(sender, e);
        }

        protected void region_MouseEnter(object sender, MouseEventArgs e)
        {
            if (region != null && (!isSelected))
            {
                // The event fires before the color is chosen, so a handler that updates IsAllowed
                // for this field changes which color is shown.
                OnMouseOver(new RoutedEventArgs());
                if (isAllowed)
                    region.Fill = (Brush)Application.Current.Resources["GreenBrush"];
                else
                    region.Fill = (Brush)Application.Current.Resources["RedBrush"];
            }
        }
        protected void region_MouseLeave(object sender, MouseEventArgs e)
        {
            if ((region != null) && (!isSelected))
            {
                region.Fill = (Brush)Application.Current.Resources["EmptyBrush"];
            }
        }

        protected void region_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (region != null && (!isSelected))
            {
                // Raised even for disallowed fields, and before the isAllowed check, so listeners
                // see every click on an unselected field.
                OnSelected(new RoutedEventArgs());

                if (isAllowed)
                {
                    // Nothing here sets isSelected back to false; only the IsSelected setter can,
                    // and Render does not reset it.
                    isSelected = true;
                    region.Cursor = Cursors.Arrow;
                    region.Fill = (Brush)Application.Current.Resources["VioletBrush"];
                }
            }
        }

        public event RoutedEventHandler Selected;
        protected virtual void OnSelected(RoutedEventArgs e)
        {
            if (Selected != null)
                Selected(this, e);
        }

        public event RoutedEventHandler MouseOver;
        protected virtual void OnMouseOver(RoutedEventArgs e)
        {
            if (MouseOver != null)
                MouseOver(this, e);
        }
    }
}

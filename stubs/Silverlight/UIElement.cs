// Stand-in for Silverlight's element base classes and layout values. It keeps the values the
// program sets and draws nothing; a host or a test raises the mouse events through the Raise methods.
using System.Collections.Generic;
using System.Windows.Input;

namespace System.Windows {
    public class UIElement {
        public Visibility Visibility { get; set; }
        public double Opacity { get; set; } = 1;

        public event MouseEventHandler MouseEnter;
        public event MouseEventHandler MouseLeave;
        public event MouseButtonEventHandler MouseLeftButtonDown;

        public void RaiseMouseEnter() {
            MouseEnter?.Invoke(this, new MouseEventArgs());
        }

        public void RaiseMouseLeave() {
            MouseLeave?.Invoke(this, new MouseEventArgs());
        }

        public void RaiseMouseLeftButtonDown() {
            MouseLeftButtonDown?.Invoke(this, new MouseButtonEventArgs());
        }
    }

    public class FrameworkElement : UIElement {
        /// <summary>The x:Name entries of the .xaml this element was loaded from, if it is its root.</summary>
        internal Dictionary<string, object> NameScope;

        public string Name { get; set; }
        public double Width { get; set; } = double.NaN;
        public double Height { get; set; } = double.NaN;
        public Thickness Margin { get; set; }
        public Cursor Cursor { get; set; }

        public object FindName(string name) {
            object found = null;
            NameScope?.TryGetValue(name, out found);
            return found;
        }
    }

    public class RoutedEventArgs : EventArgs {
    }

    public delegate void RoutedEventHandler(object sender, RoutedEventArgs e);

    public enum Visibility { Visible, Collapsed }

    public enum TextAlignment { Center, Left, Right }

    public enum TextWrapping { NoWrap, Wrap }

    public struct Thickness {
        public Thickness(double uniformLength) : this(uniformLength, uniformLength, uniformLength, uniformLength) {
        }

        public Thickness(double left, double top, double right, double bottom) {
            Left = left;
            Top = top;
            Right = right;
            Bottom = bottom;
        }

        public double Left { get; set; }
        public double Top { get; set; }
        public double Right { get; set; }
        public double Bottom { get; set; }
    }
}

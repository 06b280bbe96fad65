// Stand-in for the Silverlight brushes, shapes, cursors and mouse event types the program uses.
// Nothing here is drawn.
using System.Windows.Media;

namespace System.Windows.Media {
    /// <summary>
    /// Silverlight's Brush carries Opacity and transforms; this one has no members, so brushes here
    /// differ only by type and, for SolidColorBrush, by Color.
    /// </summary>
    public class Brush {
    }

    public class SolidColorBrush : Brush {
        public SolidColorBrush() {
        }

        public SolidColorBrush(Color color) {
            Color = color;
        }

        public Color Color { get; set; }
    }

    public struct Color {
        public byte A { get; set; }
        public byte R { get; set; }
        public byte G { get; set; }
        public byte B { get; set; }

        public static Color FromArgb(byte a, byte r, byte g, byte b) {
            return new Color { A = a, R = r, G = g, B = b };
        }
    }

    public static class Colors {
        public static Color Black { get { return Color.FromArgb(255, 0, 0, 0); } }
    }
}

namespace System.Windows.Shapes {
    public class Rectangle : FrameworkElement {
        public Brush Fill { get; set; }
        public Brush Stroke { get; set; }
    }
}

namespace System.Windows.Input {
    public class Cursor {
    }

    public static class Cursors {
        public static Cursor Arrow { get; } = new Cursor();
        public static Cursor Hand { get; } = new Cursor();
    }

    public class MouseEventArgs : RoutedEventArgs {
    }

    public class MouseButtonEventArgs : MouseEventArgs {
    }

    public delegate void MouseEventHandler(object sender, MouseEventArgs e);

    public delegate void MouseButtonEventHandler(object sender, MouseButtonEventArgs e);
}

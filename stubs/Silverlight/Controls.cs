// Stand-in for the Silverlight controls and panels the program and its .xaml use. They hold their
// content and values only: nothing is laid out or drawn. Button.RaiseClick is the host's way in.
using System.Collections.ObjectModel;
using System.Windows.Media;

namespace System.Windows.Controls {
    public class Control : FrameworkElement {
    }

    public class UserControl : Control {
        public UIElement Content { get; set; }
    }

    public class ContentControl : Control {
        public object Content { get; set; }
    }

    public class Button : ContentControl {
        public event RoutedEventHandler Click;

        public void RaiseClick() {
            Click?.Invoke(this, new RoutedEventArgs());
        }
    }

    public class TextBox : Control {
        public string Text { get; set; } = "";
    }

    public class TextBlock : FrameworkElement {
        public string Text { get; set; } = "";
        public TextAlignment TextAlignment { get; set; }
        public TextWrapping TextWrapping { get; set; }
        public double FontSize { get; set; }
        public Brush Foreground { get; set; }
    }

    public class UIElementCollection : Collection<UIElement> {
    }

    public class Panel : FrameworkElement {
        public UIElementCollection Children { get; } = new UIElementCollection();
    }

    public class Canvas : Panel {
    }

    public class Grid : Panel {
    }

    public class StackPanel : Panel {
    }
}

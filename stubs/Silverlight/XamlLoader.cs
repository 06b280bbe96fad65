// Stand-in for Silverlight's XAML parser, behind Application.LoadComponent: it builds the element
// tree of an embedded .xaml onto its component. It reads elements, attribute values, events bound
// to the component's handlers, x:Name and x:Key resources; layout (Grid rows, Grid.Row) is ignored.
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Controls;
using System.Windows.Media;
using System.Xml.Linq;

namespace System.Windows {
    internal class XamlLoader {
        private const string XamlNamespace = "http://schemas.microsoft.com/winfx/2006/xaml";
        private const string ClrNamespace = "clr-namespace:";

        /// <summary>The stand-in's own element types, which the default xmlns names.</summary>
        private static readonly Dictionary<string, Type> types = typeof(XamlLoader).Assembly.GetExportedTypes().ToDictionary(t => t.Name);

        private readonly object component;
        private readonly Assembly assembly;
        private readonly Dictionary<string, object> names = new Dictionary<string, object>();

        private XamlLoader(object component, Assembly assembly) {
            this.component = component;
            this.assembly = assembly;
        }

        public static void Load(object component, Uri resourceLocator) {
            // "/SilverKnight;component/Page.xaml": the assembly, then the resource's name in it.
            string[] parts = resourceLocator.OriginalString.TrimStart('/').Split(";component/");
            Assembly assembly = Assembly.Load(new AssemblyName(parts[0]));
            XamlLoader loader = new XamlLoader(component, assembly);
            using (Stream stream = assembly.GetManifestResourceStream(parts[1])) {
                loader.Fill(component, XElement.Load(stream));
            }
            if (component is FrameworkElement root) {
                root.NameScope = loader.names;
            }
        }

        private object Create(XElement xml) {
            string ns = xml.Name.NamespaceName;
            Type type = ns.StartsWith(ClrNamespace)
                ? assembly.GetType(ns.Substring(ClrNamespace.Length).Split(';')[0] + "." + xml.Name.LocalName, true)
                : types[xml.Name.LocalName];
            object element = Activator.CreateInstance(type);
            Fill(element, xml);
            return element;
        }

        private void Fill(object element, XElement xml) {
            foreach (XAttribute attribute in xml.Attributes()) {
                if (attribute.IsNamespaceDeclaration) {
                    continue;
                }
                if (attribute.Name.NamespaceName == XamlNamespace) {
                    // x:Class names the component itself and x:Key is read with the resources.
                    if (attribute.Name.LocalName == "Name") {
                        ((FrameworkElement)element).Name = attribute.Value;
                        names[attribute.Value] = element;
                    }
                }
                // Attached layout properties such as Grid.Row are ignored: nothing is laid out.
                else if (!attribute.Name.LocalName.Contains('.')) {
                    Set(element, attribute.Name.LocalName, attribute.Value);
                }
            }
            foreach (XElement child in xml.Elements()) {
                if (child.Name.LocalName.Contains('.')) {
                    FillProperty(element, child);
                }
                else if (element is Panel panel) {
                    panel.Children.Add((UIElement)Create(child));
                }
                else {
                    element.GetType().GetProperty("Content").SetValue(element, Create(child));
                }
            }
        }

        /// <summary>Reads x:Key resources; other property elements, such as Grid.RowDefinitions, are ignored.</summary>
        private void FillProperty(object element, XElement xml) {
            PropertyInfo property = element.GetType().GetProperty(xml.Name.LocalName.Split('.')[1]);
            if (property?.GetValue(element) is ResourceDictionary resources) {
                foreach (XElement child in xml.Elements()) {
                    resources[(string)child.Attribute(XName.Get("Key", XamlNamespace))] = Create(child);
                }
            }
        }

        private void Set(object element, string name, string value) {
            PropertyInfo property = element.GetType().GetProperty(name);
            if (property != null) {
                property.SetValue(element, Convert(value, property.PropertyType));
                return;
            }
            // An event is bound to the handler of that name on the component the .xaml belongs to.
            EventInfo handled = element.GetType().GetEvent(name) ?? throw new InvalidOperationException(element.GetType().Name + " has no member " + name);
            MethodInfo handler = component.GetType().GetMethod(value, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            handled.AddEventHandler(element, Delegate.CreateDelegate(handled.EventHandlerType, component, handler));
        }

        private static object Convert(string value, Type type) {
            if (type == typeof(string) || type == typeof(object)) {
                return value;
            }
            if (type.IsEnum) {
                return Enum.Parse(type, value);
            }
            if (type == typeof(Color) || type == typeof(Brush)) {
                // "#AARRGGBB", or "#RRGGBB" for an opaque colour.
                uint argb = uint.Parse(value.TrimStart('#'), NumberStyles.HexNumber) | (value.Length == 7 ? 0xFF000000 : 0);
                Color color = Color.FromArgb((byte)(argb >> 24), (byte)(argb >> 16), (byte)(argb >> 8), (byte)argb);
                return type == typeof(Color) ? color : new SolidColorBrush(color);
            }
            return System.Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
        }
    }
}

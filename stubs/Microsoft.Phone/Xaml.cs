// Stand-in for the phone's XAML parser: builds the elements of a page's XAML into its component.
using System.Collections;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Windows.Media;
using System.Xml.Linq;

namespace System.Windows
{
    internal static class XamlLoader
    {
        internal static readonly XNamespace X = "http://schemas.microsoft.com/winfx/2006/xaml";
        private const string Presentation = "http://schemas.microsoft.com/winfx/2006/xaml/presentation";

        internal static void Load(object component, XElement root) => Fill(component, root, component);

        private static void Fill(object element, XElement xml, object component)
        {
            Type type = element.GetType();
            foreach (XAttribute attribute in xml.Attributes().Where(a => !a.IsNamespaceDeclaration))
            {
                string name = attribute.Name.LocalName;
                if (attribute.Name == X + "Name")
                {
                    if (element is FrameworkElement framework) framework.Name = attribute.Value;
                    ((FrameworkElement)component).Names[attribute.Value] = element;
                    continue;
                }
                // Attached properties such as Grid.Row and attributes in other namespaces are
                // dropped here, while the phone's parser sets them.
                if (attribute.Name.Namespace != XNamespace.None || name.Contains('.')) continue;
                EventInfo handler = type.GetEvent(name);
                PropertyInfo property = type.GetProperty(name);
                if (handler != null)
                {
                    MethodInfo method = component.GetType().GetMethod(attribute.Value, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                        ?? throw new MissingMethodException(component.GetType().Name, attribute.Value);
                    handler.AddEventHandler(element, Delegate.CreateDelegate(handler.EventHandlerType, component, method));
                }
                else if (property?.SetMethod?.IsPublic == true)
                {
                    property.SetValue(element, Convert(attribute.Value, property.PropertyType));
                }
            }
            foreach (XElement child in xml.Elements())
            {
                string[] parts = child.Name.LocalName.Split('.');
                if (parts.Length == 2)
                {
                    foreach (XElement item in child.Elements()) Add(element, type.GetProperty(parts[1]), Create(item, component));
                }
                else
                {
                    Add(element, type.GetProperty("Children") ?? type.GetProperty("Buttons") ?? type.GetProperty("Content"), Create(child, component));
                }
            }
        }

        private static object Create(XElement xml, object component)
        {
            string ns = xml.Name.NamespaceName;
            Type type = ns == Presentation
                ? typeof(XamlLoader).Assembly.GetType("System.Windows.Controls." + xml.Name.LocalName)
                : Type.GetType(ns.Replace("clr-namespace:", "").Replace(";assembly=", "." + xml.Name.LocalName + ", "));
            object element = Activator.CreateInstance(type ?? throw new TypeLoadException(xml.Name.ToString()));
            Fill(element, xml, component);
            return element;
        }

        private static void Add(object element, PropertyInfo property, object value)
        {
            if (property.GetValue(element) is IList list) list.Add(value);
            else property.SetValue(element, value);
        }

        private static object Convert(string value, Type type)
        {
            type = Nullable.GetUnderlyingType(type) ?? type;
            if (type.IsEnum) return Enum.Parse(type, value);
            // Only named colours are read, so a "#AARRGGBB" value throws here, unlike the phone's
            // parser.
            if (type == typeof(Brush)) return new SolidColorBrush((Color)typeof(Colors).GetProperty(value).GetValue(null));
            if (type == typeof(Thickness))
            {
                double[] sides = value.Split(',').Select(s => double.Parse(s, CultureInfo.InvariantCulture)).ToArray();
                return new Thickness(sides[0], sides[1], sides[2], sides[3]);
            }
            // Markup extensions such as {StaticResource ...} are not resolved; they reach
            // ChangeType as literal text.
            return type == typeof(object) ? value : System.Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
        }
    }
}

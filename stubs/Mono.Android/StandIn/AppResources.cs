// Stand-in for the Android resource system: the running app's own resource files (embedded in its assembly) looked up by the ids of its Resource class, so a missing resource fails as on a phone.
using System;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using Android.Content;
using Android.Content.Res;
using Android.Views;

namespace StandIn
{
    internal static class AppResources
    {
        static readonly XNamespace AndroidNs = "http://schemas.android.com/apk/res/android";

        static Type ActivityType => Phone.Activity.GetType();

        public static string PackageName => (string)Manifest.Attribute("package");

        public static string Label => Text((string)Manifest.Element("application")?.Attribute(AndroidNs + "label")) ?? ActivityType.Assembly.GetName().Name;

        public static string GetString(int id) => StringNamed(Name("String", id));

        public static View Inflate(Context context, int id) => Build(context, Xml("Resources/layout/" + Name("Layout", id) + ".xml").Root);

        static XElement Manifest => Xml("Properties/AndroidManifest.xml").Root;

        /// <summary>The name of a resource id in the app's Resource class (Resource.String, Resource.Layout, Resource.Id).</summary>
        static string Name(string kind, int id)
            => ResourceClass(kind)?.GetFields(BindingFlags.Public | BindingFlags.Static).FirstOrDefault(f => f.FieldType == typeof(int) && (int)f.GetValue(null) == id)?.Name
               ?? throw new Resources.NotFoundException($"{kind} resource ID #0x{id:x}");

        static int Id(string kind, string name)
            => (int?)ResourceClass(kind)?.GetField(name, BindingFlags.Public | BindingFlags.Static)?.GetValue(null)
               ?? throw new Resources.NotFoundException($"No {kind} resource named {name} in {ActivityType.Namespace}.Resource");

        static Type ResourceClass(string kind) => ActivityType.Assembly.GetType($"{ActivityType.Namespace}.Resource+{kind}");

        static XDocument Xml(string path)
        {
            var name = ActivityType.Assembly.GetManifestResourceNames().FirstOrDefault(n => n.Replace('\\', '/') == path)
                       ?? throw new Resources.NotFoundException("File " + path + " is not among the app's resources");
            using (var stream = ActivityType.Assembly.GetManifestResourceStream(name))
                return XDocument.Load(stream);
        }

        static string StringNamed(string name)
        {
            var value = ActivityType.Assembly.GetManifestResourceNames().Select(n => n.Replace('\\', '/'))
                .Where(n => n.StartsWith("Resources/values/") && n.EndsWith(".xml"))
                .SelectMany(n => Xml(n).Root.Elements("string"))
                .FirstOrDefault(e => (string)e.Attribute("name") == name)?.Value
                ?? throw new Resources.NotFoundException("String resource " + name);
            return value.Trim('"').Replace("\\'", "'").Replace("\\\"", "\"").Replace("\\n", "\n");
        }

        /// <summary>A "@string/name" reference or a plain text.</summary>
        static string Text(string value) => value != null && value.StartsWith("@string/") ? StringNamed(value.Substring(8)) : value;

        /// <summary>
        /// Only android:id, android:visibility and android:text are applied here. Every other
        /// attribute, such as layout sizes or styles, is ignored, unlike Android's inflater.
        /// </summary>
        static View Build(Context context, XElement element)
        {
            var tag = element.Name.LocalName;
            var type = tag.Contains(".")
                ? typeof(View).Assembly.GetTypes().FirstOrDefault(t => string.Equals(t.FullName, tag, StringComparison.OrdinalIgnoreCase))
                : typeof(View).Assembly.GetType("Android.Widget." + tag) ?? typeof(View).Assembly.GetType("Android.Views." + tag);
            if (type == null || !typeof(View).IsAssignableFrom(type))
                throw new InflateException($"Binary XML file: Error inflating class {tag}");
            var view = (View)Activator.CreateInstance(type, context);
            var id = (string)element.Attribute(AndroidNs + "id");
            if (id != null)
                view.Id = Id("Id", id.Substring(id.IndexOf('/') + 1));
            var visibility = (string)element.Attribute(AndroidNs + "visibility");
            if (visibility != null)
                view.Visibility = (ViewStates)Enum.Parse(typeof(ViewStates), visibility, true);
            if (view is Android.Widget.TextView textView)
                textView.Text = Text((string)element.Attribute(AndroidNs + "text"));
            foreach (var child in element.Elements())
                ((ViewGroup)view).AddView(Build(context, child));
            return view;
        }
    }
}

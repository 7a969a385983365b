// Android host stand-in: android.view.LayoutInflater. Inflate reads the layout file the id names (see ResourceFiles) and builds
// its views: each element's class (a bare name is android.widget.*/android.view.*) through its (Context) constructor, with its id.
using System;
using System.Xml.Linq;
using Android.Content;
using Android.Content.Res;
using Android.Runtime;

namespace Android.Views
{
	[Register ("android/view/LayoutInflater", DoNotGenerateAcw = true)]
	public partial class LayoutInflater : Java.Lang.Object
	{
		protected LayoutInflater (Context context) { Context = context; }
		protected LayoutInflater (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }

		public virtual Context Context { get; }

		public static LayoutInflater From (Context context) => new LayoutInflater (context);

		public virtual View Inflate (int resource, ViewGroup root) => Inflate (resource, root, root != null);

		/// <summary>
		/// Only android:id is read here; other attributes and the layout parameters Android takes
		/// from the root are not applied.
		/// </summary>
		public virtual View Inflate (int resource, ViewGroup root, bool attachToRoot)
		{
			var view = Create (ResourceFiles.Load (resource));
			if (root != null && attachToRoot) {
				root.AddView (view);
				return root;
			}
			return view;
		}

		View Create (XElement element)
		{
			var name = element.Name.LocalName;
			var type = name.Contains ('.') ? ResourceFiles.TypeOf (name)
				: ResourceFiles.TypeOf ("android.widget." + name) ?? ResourceFiles.TypeOf ("android.view." + name);
			if (type == null)
				throw new InflateException ($"Binary XML file: Error inflating class {name}");
			var view = (View) Activator.CreateInstance (type, Context);
			var id = (string) element.Attribute (ResourceFiles.AndroidNs + "id");
			if (id != null)
				view.Id = ResourceFiles.IdOf (id);
			foreach (var child in element.Elements ())
				((ViewGroup) view).AddView (Create (child));
			return view;
		}
	}

	public partial class InflateException : Java.Lang.RuntimeException
	{
		public InflateException (string message) : base (message) { }
	}
}

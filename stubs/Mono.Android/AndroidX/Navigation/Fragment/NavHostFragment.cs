// Android host stand-in: androidx.navigation.fragment.NavHostFragment. Its view is a frame; once created it reads its navigation
// graph (the resource the id names) and shows the start destination: the fragment class the graph names, made through its
// managed peer type.
using System;
using System.Linq;
using Android.Content.Res;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;

namespace AndroidX.Navigation.Fragment
{
	[Register ("androidx/navigation/fragment/NavHostFragment", DoNotGenerateAcw = true)]
	public partial class NavHostFragment : AndroidX.Fragment.App.Fragment
	{
		int graphResId;

		public NavHostFragment () { }
		protected NavHostFragment (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }

		public static NavHostFragment Create (int graphResId) => new NavHostFragment { graphResId = graphResId };

		public override View OnCreateView (LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
			=> new FrameLayout (inflater?.Context ?? container?.Context) { Id = View.GenerateViewId () };

		public override void OnViewCreated (View view, Bundle savedInstanceState)
		{
			var graph = ResourceFiles.Load (graphResId);
			var start = ((string) graph.Attribute (ResourceFiles.AppNs + "startDestination"))?.Split ('/').Last ();
			var destination = graph.Elements ().FirstOrDefault (e => ((string) e.Attribute (ResourceFiles.AndroidNs + "id"))?.Split ('/').Last () == start);
			var className = (string) destination?.Attribute (ResourceFiles.AndroidNs + "name");
			var type = className == null ? null : ResourceFiles.TypeOf (className);
			if (type == null)
				throw new InvalidOperationException ($"navigation graph {ResourceFiles.NameOf (graphResId)}: no fragment class for start destination '{start}'");
			var fragment = (AndroidX.Fragment.App.Fragment) Activator.CreateInstance (type);
			ChildFragmentManager.BeginTransaction ().Add (view.Id, fragment, start).SetPrimaryNavigationFragment (fragment).CommitNow ();
		}
	}
}

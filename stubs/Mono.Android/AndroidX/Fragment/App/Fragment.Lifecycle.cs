// Android host stand-in: androidx.fragment.app.Fragment's view lifecycle as its FragmentManager runs it: OnCreateView, then
// OnViewCreated when a view came back; ChildFragmentManager places child fragments into this fragment's view.
using Android.Content;
using Android.OS;
using Android.Views;

namespace AndroidX.Fragment.App
{
	public partial class Fragment
	{
		FragmentManager childFragmentManager;

		public View View { get; internal set; }
		public string Tag { get; internal set; }
		public int Id { get; internal set; }
		public FragmentManager ParentFragmentManager { get; internal set; }
		public Context Context => ParentFragmentManager?.HostContext;
		public bool IsAdded => ParentFragmentManager != null;
		public FragmentManager ChildFragmentManager => childFragmentManager ??= new HostFragmentManager (Context, id => View?.FindViewById (id), () => Context);

		public virtual View OnCreateView (LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState) => null;
		public virtual void OnViewCreated (View view, Bundle savedInstanceState) { }
	}
}

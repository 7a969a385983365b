// Android host stand-in: androidx.fragment.app.FragmentManager's fragments and transactions. A commit runs on the main looper
// (as Android's does): each added fragment makes its view in its container (the view with that id in the host) and is kept by tag.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Views;

namespace AndroidX.Fragment.App
{
	public abstract partial class FragmentManager
	{
		readonly List<Fragment> fragments = new List<Fragment> ();
		Func<int, View> findContainer;
		Func<Context> hostContext;

		internal void SetHost (Func<int, View> findContainer, Func<Context> hostContext)
		{
			this.findContainer = findContainer;
			this.hostContext = hostContext;
		}

		internal Context HostContext => hostContext?.Invoke ();
		public IList<Fragment> Fragments => fragments.ToList ();
		public Fragment PrimaryNavigationFragment { get; internal set; }

		public virtual FragmentTransaction BeginTransaction () => new FragmentTransaction (this);

		public virtual Fragment FindFragmentByTag (string tag) => fragments.LastOrDefault (f => f.Tag == tag);
		public virtual Fragment FindFragmentById (int id) => fragments.LastOrDefault (f => f.Id == id);

		internal void Add (int containerViewId, Fragment fragment, string tag)
		{
			// The stand-in tolerates a null fragment (a factory that answered nothing): there is nothing to show.
			if (fragment == null)
				return;
			fragment.Id = containerViewId;
			fragment.Tag = tag;
			fragment.ParentFragmentManager = this;
			fragments.Add (fragment);
			var container = findContainer?.Invoke (containerViewId) as ViewGroup;
			var context = HostContext;
			var view = fragment.OnCreateView (context == null ? null : LayoutInflater.From (context), container, null);
			fragment.View = view;
			if (view != null) {
				container?.AddView (view);
				fragment.OnViewCreated (view, null);
			}
		}

		internal void Remove (Fragment fragment)
		{
			if (fragment == null || !fragments.Remove (fragment))
				return;
			if (fragment.View?.Parent is ViewGroup parent)
				parent.RemoveView (fragment.View);
			fragment.View = null;
			fragment.ParentFragmentManager = null;
		}
	}

	internal sealed class HostFragmentManager : FragmentManager
	{
		internal HostFragmentManager (Context context, Func<int, View> findContainer, Func<Context> hostContext) => SetHost (findContainer, hostContext);
	}
}

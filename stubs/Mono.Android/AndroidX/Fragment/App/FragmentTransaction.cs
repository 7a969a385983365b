// Android host stand-in: androidx.fragment.app.FragmentTransaction: the operations are recorded and run by Commit on the main looper.
using System;
using System.Collections.Generic;
using Android.OS;
using Android.Runtime;

namespace AndroidX.Fragment.App
{
	[Register ("androidx/fragment/app/FragmentTransaction", DoNotGenerateAcw = true)]
	public partial class FragmentTransaction : Java.Lang.Object
	{
		static int nextCommit;
		readonly FragmentManager manager;
		readonly List<Action> operations = new List<Action> ();

		internal FragmentTransaction (FragmentManager manager) { this.manager = manager; }
		protected FragmentTransaction (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }

		public FragmentTransaction Add (int containerViewId, Fragment fragment) => Add (containerViewId, fragment, null);

		public FragmentTransaction Add (int containerViewId, Fragment fragment, string tag)
		{
			operations.Add (() => manager.Add (containerViewId, fragment, tag));
			return this;
		}

		public FragmentTransaction Replace (int containerViewId, Fragment fragment, string tag)
		{
			operations.Add (() => {
				foreach (var existing in manager.Fragments)
					if (existing.Id == containerViewId)
						manager.Remove (existing);
				manager.Add (containerViewId, fragment, tag);
			});
			return this;
		}

		public FragmentTransaction Remove (Fragment fragment)
		{
			operations.Add (() => manager.Remove (fragment));
			return this;
		}

		public FragmentTransaction SetPrimaryNavigationFragment (Fragment fragment)
		{
			operations.Add (() => manager.PrimaryNavigationFragment = fragment);
			return this;
		}

		public int Commit ()
		{
			new Handler (Looper.MainLooper).Post (() => { foreach (var operation in operations) operation (); });
			// Each call answers a new positive number, and a transaction can be committed again,
			// which runs its operations twice; androidx answers a negative number unless
			// AddToBackStack was called, and throws on a second commit.
			return ++nextCommit;
		}

		public int CommitAllowingStateLoss () => Commit ();

		public void CommitNow () { foreach (var operation in operations) operation (); }
	}
}

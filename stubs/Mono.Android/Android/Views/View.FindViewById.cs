// Android host stand-in: android.view.View.findViewById over the stand-in's view tree.
namespace Android.Views
{
	public partial class View
	{
		/// <summary>
		/// An id of -1 finds the first view without an id; Android returns null.
		/// </summary>
		public View FindViewById (int id) => FindViewTraversal (id);
		public T FindViewById<T> (int id) where T : View => FindViewTraversal (id) as T;

		internal virtual View FindViewTraversal (int id) => Id == id ? this : null;
	}

	public abstract partial class ViewGroup
	{
		internal override View FindViewTraversal (int id)
		{
			if (Id == id)
				return this;
			for (var i = 0; i < ChildCount; i++) {
				var found = GetChildAt (i).FindViewTraversal (id);
				if (found != null)
					return found;
			}
			return null;
		}
	}
}

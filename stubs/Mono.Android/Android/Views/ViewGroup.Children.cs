// Android host stand-in: android.view.ViewGroup's children (kept in order, the last drawn on top) and the touch-interception hooks.
using System.Collections.Generic;

namespace Android.Views
{
	public abstract partial class ViewGroup : IViewParent
	{
		readonly List<View> children = new List<View> ();

		public int ChildCount => children.Count;
		public View GetChildAt (int index) => index >= 0 && index < children.Count ? children [index] : null;

		/// <summary>
		/// A child that already has a parent is moved here, where Android throws
		/// IllegalStateException; a null child is ignored, where Android throws
		/// IllegalArgumentException.
		/// </summary>
		public virtual void AddView (View child)
		{
			if (child == null)
				return;
			(child.Parent as ViewGroup)?.RemoveView (child);
			children.Add (child);
			child.Parent = this;
			ChildViewAdded?.Invoke (this, new ChildViewAddedEventArgs (this, child));
		}

		public virtual void RemoveView (View view)
		{
			if (view != null && children.Remove (view))
				view.Parent = null;
		}

		public virtual void RemoveAllViews ()
		{
			foreach (var child in children)
				child.Parent = null;
			children.Clear ();
		}

		public virtual void BringChildToFront (View child)
		{
			if (child != null && children.Remove (child))
				children.Add (child);
		}

		public void SetClipChildren (bool clipChildren) { }
		public void SetClipToPadding (bool clipToPadding) { }
		protected virtual bool DrawChild (Android.Graphics.Canvas canvas, View child, long drawingTime) => false;
		public virtual bool OnInterceptTouchEvent (MotionEvent ev) => false;
		public virtual void RequestDisallowInterceptTouchEvent (bool disallowIntercept) { }
	}
}

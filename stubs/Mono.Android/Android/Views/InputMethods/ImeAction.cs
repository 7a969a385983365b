// Android host stand-in: the editor actions (android.view.inputmethod.EditorInfo IME_ACTION_*) and TextView.OnEditorAction,
// which raises EditorAction as the keyboard's action key does.
using System;

namespace Android.Views.InputMethods
{
	public enum ImeAction { Unspecified = 0, None = 1, Go = 2, Search = 3, Send = 4, Next = 5, Done = 6, Previous = 7 }
}

namespace Android.Widget
{
	public partial class TextView
	{
		public event EventHandler<EditorActionEventArgs> EditorAction;

		/// <summary>
		/// Only raises EditorAction; Android's also takes the default step, such as focusing on
		/// Next, when unhandled.
		/// </summary>
		public virtual void OnEditorAction (Android.Views.InputMethods.ImeAction actionCode)
			=> EditorAction?.Invoke (this, new EditorActionEventArgs (false, actionCode, null));

		public partial class EditorActionEventArgs : EventArgs
		{
			public EditorActionEventArgs (bool handled, Android.Views.InputMethods.ImeAction actionId, Android.Views.KeyEvent e) { Handled = handled; ActionId = actionId; Event = e; }
			public bool Handled { get; set; }
			public Android.Views.InputMethods.ImeAction ActionId { get; }
			public Android.Views.KeyEvent Event { get; }
		}
	}
}

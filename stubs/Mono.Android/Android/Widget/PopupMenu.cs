// Android host stand-in: android.widget.PopupMenu and its menu. Show marks it shown (the host's screen can list Menu's items);
// Click(item) raises MenuItemClick as a tap on the item does; Dismiss raises DismissEvent.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Runtime;
using Android.Views;

namespace Android.Widget
{
	[Register ("android/widget/PopupMenu", DoNotGenerateAcw = true)]
	public partial class PopupMenu : Java.Lang.Object
	{
		// The helper the platform keeps in this private field (reached by reflection to show icons).
		readonly MenuPopupHelper mPopup = new MenuPopupHelper ();

		public PopupMenu (Context context, View anchor) : this (context, anchor, GravityFlags.NoGravity, 0, 0) { }
		public PopupMenu (Context context, View anchor, GravityFlags gravity, int popupStyleAttr, int popupStyleRes)
			: base (Java.Interop.HandleTable.NewHandle (), JniHandleOwnership.TransferLocalRef)
		{
			Anchor = anchor;
		}

		public View Anchor { get; }
		public IMenu Menu { get; } = new HostMenu ();
		public bool IsShowing { get; private set; }
		public static PopupMenu Shown { get; private set; }

		public event EventHandler<MenuItemClickEventArgs> MenuItemClick;
		public event EventHandler<DismissEventArgs> DismissEvent;

		/// <summary>
		/// Show draws nothing: it only sets IsShowing and the static Shown, and Android's PopupMenu
		/// has no counterpart for Shown.
		/// </summary>
		public void Show () { IsShowing = true; Shown = this; }

		public void Dismiss ()
		{
			if (!IsShowing)
				return;
			IsShowing = false;
			if (Shown == this)
				Shown = null;
			DismissEvent?.Invoke (this, new DismissEventArgs (this));
		}

		/// <summary>
		/// Click has no Android counterpart; it raises MenuItemClick with Handled true and then
		/// dismisses, as a tap on an item does.
		/// </summary>
		public void Click (IMenuItem item)
		{
			MenuItemClick?.Invoke (this, new MenuItemClickEventArgs (true, item));
			Dismiss ();
		}

		public partial class MenuItemClickEventArgs : EventArgs
		{
			public MenuItemClickEventArgs (bool handled, IMenuItem item) { Handled = handled; Item = item; }
			public bool Handled { get; set; }
			public IMenuItem Item { get; }
		}

		public partial class DismissEventArgs : EventArgs
		{
			public DismissEventArgs (PopupMenu menu) { Menu = menu; }
			public PopupMenu Menu { get; }
		}

		sealed class MenuPopupHelper : Java.Lang.Object
		{
			public bool ForceShowIcon { get; private set; }
			public void SetForceShowIcon (bool forceShowIcon) => ForceShowIcon = forceShowIcon;
		}

		sealed class HostMenu : Java.Lang.Object, IMenu
		{
			readonly List<IMenuItem> items = new List<IMenuItem> ();
			/// <summary>
			/// groupId and order are ignored and items stay in insertion order, unlike Android's
			/// Menu, which sorts by order and keeps the group.
			/// </summary>
			public IMenuItem Add (int groupId, int itemId, int order, string title)
			{
				var item = new HostMenuItem (itemId, title);
				items.Add (item);
				return item;
			}
			public int Size () => items.Count;
			public IMenuItem GetItem (int index) => items [index];
		}

		sealed class HostMenuItem : Java.Lang.Object, IMenuItem
		{
			public HostMenuItem (int itemId, string title) { ItemId = itemId; TitleFormatted = new Java.Lang.String (title); }
			public int ItemId { get; }
			public Java.Lang.ICharSequence TitleFormatted { get; private set; }
			public bool IsEnabled { get; private set; } = true;
			public Android.Graphics.Drawables.Drawable Icon { get; private set; }
			public IMenuItem SetEnabled (bool enabled) { IsEnabled = enabled; return this; }
			public IMenuItem SetIcon (Android.Graphics.Drawables.Drawable icon) { Icon = icon; return this; }
			public IMenuItem SetTitle (Java.Lang.ICharSequence title) { TitleFormatted = title; return this; }
		}
	}
}

namespace Android.Views
{
	[Flags]
	public enum GravityFlags { NoGravity = 0, Left = 3, Right = 5, Top = 48, Bottom = 80, CenterHorizontal = 1, CenterVertical = 16, Center = 17, Start = 8388611, End = 8388613 }

	[Register ("android/view/Menu", "", "Android.Views.IMenuInvoker")]
	public partial interface IMenu : IJavaObject
	{
		IMenuItem Add (int groupId, int itemId, int order, string title);
		int Size ();
		IMenuItem GetItem (int index);
	}

	[Register ("android/view/MenuItem", "", "Android.Views.IMenuItemInvoker")]
	public partial interface IMenuItem : IJavaObject
	{
		int ItemId { get; }
		Java.Lang.ICharSequence TitleFormatted { get; }
		bool IsEnabled { get; }
		IMenuItem SetEnabled (bool enabled);
		IMenuItem SetIcon (Android.Graphics.Drawables.Drawable icon);
		IMenuItem SetTitle (Java.Lang.ICharSequence title);
	}
}

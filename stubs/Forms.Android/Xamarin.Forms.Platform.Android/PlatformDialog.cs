// Xamarin.Forms.Platform.Android stand-in: the dialogs a page asks the platform for (DisplayAlert, DisplayActionSheet). The one
// shown is Current until one of its buttons is chosen, which answers the page.
using System;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms.Internals;

namespace Xamarin.Forms.Platform.Android
{
	public sealed partial class PlatformDialog
	{
		readonly Action<string> choose;

		PlatformDialog (string title, string message, IEnumerable<string> buttons, Action<string> choose)
		{
			Title = title;
			Message = message;
			Buttons = buttons.Where (b => b != null).ToArray ();
			this.choose = choose;
		}

		public static PlatformDialog Current { get; private set; }
		public string Title { get; }
		public string Message { get; }
		public IReadOnlyList<string> Buttons { get; }

		public void Choose (string button)
		{
			if (Current == this)
				Current = null;
			choose (button);
		}

		internal static void Subscribe (object subscriber)
		{
			MessagingCenter.Subscribe<Page, AlertArguments> (subscriber, Page.AlertSignalName, (page, args) =>
				Current = new PlatformDialog (args.Title, args.Message, new [] { args.Accept, args.Cancel }, b => args.SetResult (b != null && b == args.Accept)));
			MessagingCenter.Subscribe<Page, ActionSheetArguments> (subscriber, Page.ActionSheetSignalName, (page, args) =>
				Current = new PlatformDialog (args.Title, null, args.Buttons.Append (args.Destruction).Append (args.Cancel), b => args.SetResult (b)));
		}

		internal static void Unsubscribe (object subscriber)
		{
			MessagingCenter.Unsubscribe<Page, AlertArguments> (subscriber, Page.AlertSignalName);
			MessagingCenter.Unsubscribe<Page, ActionSheetArguments> (subscriber, Page.ActionSheetSignalName);
		}
	}
}

/*
 * Supports an Android action sheet built from ActionSheetItem values. One handler runs the tapped
 * item's action, and another ignores clicks. ActionSheetPresenter is an F# function object over
 * AppCompatActivity that holds the header, the items and the cancel text.
 */
using System;
using System.Diagnostics;

using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Runtime;
using Android.Text;
using Android.Text.Style;
using Android.Util;
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.App;
using AndroidX.AppCompat.Content;
using AndroidX.Core.Content;

using Messenger.Platform;

using Microsoft.FSharp.Core;

using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

namespace Messenger.Android {
internal static class ActionSheetHandlers {

[Serializable]
internal sealed class ActionSheetClickHandler {

public ActionSheetItem[] actions;

// Methods

public ActionSheetClickHandler(ActionSheetItem[] actions)
{
    this.actions = actions;
}

internal void Invoke(object obj, DialogClickEventArgs args)
{
    // Which is the position of the tapped entry, so the entries must follow the array order. For
    // example, tapping the third entry gives Which = 2 and runs actions[2].Action with a null
    // argument.
    this.actions[args.Which].Action.Invoke(null);
}

}

/// <summary>
/// The handler has an empty body, so a click bound to it runs no item action.
/// </summary>
[Serializable]
internal static class NoOpClickHandler {

// Methods

internal static void Invoke(object obj, DialogClickEventArgs args)
{
}

}

[Serializable]
internal sealed class ActionSheetPresenter : FSharpFunc<AppCompatActivity,Unit> {

public VisualElement header;
public ActionSheetItem[] actions;
public string cancel;

// Methods

[DebuggerNonUserCode]
internal ActionSheetPresenter(VisualElement header, ActionSheetItem[] actions, string cancel)
{
    // The constructor only captures the header, items and cancel label, keeping them until the
    // function is applied to an activity.
    this.header = header;
    this.actions = actions;
    this.cancel = cancel;
}

}

}

}

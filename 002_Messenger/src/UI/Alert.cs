// UI.Alert and UI.ContextMenu: alerts, confirmations and action sheets shown through Xamarin.Forms
// (Application.Current.MainPage on the main thread), as F# asyncs that show the dialog each time they run.
using System;
using System.Threading.Tasks;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using Xamarin.Forms;

namespace UI
{
    public static class Alert
    {
        /// <summary>Runs f on the current main page on the main thread when the returned async runs.</summary>
        internal static FSharpAsync<T> onMainPage<T>(Func<Page, Task<T>> f) =>
            ExtraTopLevelOperators.DefaultAsyncBuilder.Delay(FuncConvert.FromFunc((Unit _) =>
                FSharpAsync.AwaitTask(Device.InvokeOnMainThreadAsync(() => f(Application.Current.MainPage)))));

        /// <summary>A message with one button; completes when it is dismissed.</summary>
        public static FSharpAsync<Unit> show(string title, string message, string ok) =>
            onMainPage(async page => { await page.DisplayAlert(title, message, ok); return (Unit)null; });

        /// <summary>A question with two buttons; true when yes is chosen.</summary>
        public static FSharpAsync<bool> confirm(string title, string message, string yes, string no) =>
            onMainPage(page => page.DisplayAlert(title, message, yes, no));
    }

    public static class ContextMenu
    {
        /// <summary>An action sheet of the buttons and cancel; gives the chosen button's text.</summary>
        public static FSharpAsync<string> showAsync(string[] buttons, string cancel) =>
            Alert.onMainPage(page => page.DisplayActionSheet(null, cancel, null, buttons));

        /// <summary>As showAsync, with one destructive button shown apart.</summary>
        public static FSharpAsync<string> showAsyncWithDestructButton(string[] buttons, string destruct, string cancel) =>
            Alert.onMainPage(page => page.DisplayActionSheet(null, cancel, destruct, buttons));
    }
}

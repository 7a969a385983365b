using Android.Content;
using Android.Views.InputMethods;
using AndroidX.AppCompat.App;
using Microsoft.FSharp.Core;

namespace Messenger.Android.Platform
{
    public static partial class Keyboard
    {
        internal sealed partial class HideKeyboardAction
        {
            /// <summary>
            /// Hides the soft keyboard from the focused view's window.
            /// </summary>
            public override Unit Invoke(AppCompatActivity x)
            {
                var focus = x.CurrentFocus;
                if (focus != null)
                {
                    var inputMethodManager = (InputMethodManager)x.GetSystemService(Context.InputMethodService);
                    inputMethodManager.HideSoftInputFromWindow(focus.WindowToken, HideSoftInputFlags.None);
                }
                return null;
            }
        }

        internal sealed partial class ShowForcedKeyboardAction
        {
            /// <summary>
            /// Shows the soft keyboard for the focused view even when it was not asked for by a tap.
            /// </summary>
            public override Unit Invoke(AppCompatActivity x)
            {
                var focus = x.CurrentFocus;
                if (focus != null)
                {
                    var inputMethodManager = (InputMethodManager)x.GetSystemService(Context.InputMethodService);
                    inputMethodManager.ShowSoftInput(focus, ShowFlags.Forced);
                }
                return null;
            }
        }
    }
}

/*
 * Removes focus from the editor's native control and then sends it the Done editor action; nothing
 * happens while the renderer has no control.
 */
using Android.Views.InputMethods;

using Xamarin.Forms.Platform.Android;

namespace Messenger.Android.Xamarin.Renderers
{
    internal static class TextEditorHelpers
    {
        internal sealed class EditorFocusResetter
        {
            public TextEditorRenderer @this;

            internal void Invoke()
            {
                FormsEditText control = @this.Control;
                if (control != null)
                {
                    // Focus is cleared before the Done action is raised.
                    control.ClearFocus();
                    control.OnEditorAction(ImeAction.Done);
                }
            }
        }
    }
}

/*
 * Emoji-aware EditText for Xamarin.Forms. Each input connection the view creates is wrapped by the
 * emoji helper, and the key listener is wrapped by the helper on the first such call.
 */
using AndroidX.Emoji.Widget;
using Xamarin.Forms.Platform.Android;
using Android.Text;
using Android.Content;
using Android.Renderscripts;
using Android.Views.Animations;
using Android.Widget;

namespace Messenger.Android.Xamarin.Renderers
{
    [System.Serializable]
    partial class CustomFormsEditText : FormsEditText
    {
        internal EmojiEditTextHelper emojiHelper;

        internal bool listenerSet = false;

        public override global::Android.Views.InputMethods.IInputConnection OnCreateInputConnection(global::Android.Views.InputMethods.EditorInfo outAttrs)
        {
            var connection = base.OnCreateInputConnection(outAttrs);

            // The flag keeps the key listener from being wrapped again each time a new input
            // connection is created.
            if (!listenerSet)
            {
                listenerSet = true;
                this.KeyListener = emojiHelper.GetKeyListener(this.KeyListener);
            }

            return emojiHelper.OnCreateInputConnection(connection, outAttrs);
        }
    }
}

using Android.Content;
using AndroidX.Emoji.Widget;

namespace Messenger.Android.Renderers
{
    partial class CustomFormsTextView
    {
        internal CustomFormsTextView(Context context) : base(context)
        {
        }

        // The view's emoji helper, made on first use (EmojiHelpers).
        internal EmojiTextViewHelper GetEmojiHelper() => EmojiHelpers.GetOrCreateEmojiHelper(this, null);
    }
}

using Android.Content;
using AndroidX.Emoji.Widget;

namespace Messenger.Android.Renderers
{
    partial class CustomFormsTextView
    {
        internal CustomFormsTextView(Context context) : base(context)
        {
        }

        // The view's emoji helper, made on first use (AudioState EmojiHelpers).
        internal EmojiTextViewHelper GetEmojiHelper() => global::AudioState.EmojiHelpers.GetOrCreateEmojiHelper(this, null);
    }
}

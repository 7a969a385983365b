/*
 * Lazily attaches an AndroidX emoji helper to a custom text view and provides two F# function
 * objects: one reads a private field from the label renderer's base type by reflection, the other
 * tests whether a span is an emoji span.
 */
using System.Reflection;

using AndroidX.Emoji.Text;
using AndroidX.Emoji.Widget;

using Microsoft.FSharp.Core;

namespace Messenger.Android.Renderers
{
    internal static class EmojiHelpers
    {
        /// <summary>
        /// Returns the helper cached on the view when present; otherwise creates one, stores it so
        /// later calls reuse it, and updates its transformation method once. The unit argument is
        /// ignored.
        /// </summary>
        internal static EmojiTextViewHelper GetOrCreateEmojiHelper(CustomFormsTextView textView, Unit unit)
        {
            if (textView.emojiHelper != null)
                return textView.emojiHelper;

            textView.emojiHelper = new EmojiTextViewHelper(textView);

            textView.emojiHelper.UpdateTransformationMethod();
            return textView.emojiHelper;
        }

        internal sealed class SpannableStringFieldGetter : FSharpFunc<Unit, FieldInfo>
        {
            internal SpannableStringFieldGetter()
            {
            }

            /// <summary>
            /// The field is looked up on BaseType because reflection with NonPublic does not return
            /// private fields declared on a base class.
            /// </summary>
            public override FieldInfo Invoke(Unit unit) =>
                typeof(CustomLabelRenderer).BaseType.GetField("_spannableString", BindingFlags.NonPublic | BindingFlags.Instance);
        }

        internal sealed class EmojiSpanMatcher : FSharpFunc<Java.Lang.Object, bool>
        {
            internal EmojiSpanMatcher()
            {
            }

            public override bool Invoke(Java.Lang.Object span) =>
                span is EmojiSpan;
        }
    }
}

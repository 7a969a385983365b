/*
 * Emoji support for Xamarin.Forms labels on Android. The native text view passes its input filters
 * and all-caps setting through the emoji helper returned by GetEmojiHelper. Before each layout,
 * the renderer reads a non-public field by reflection and removes every EmojiSpan from the
 * SpannableString it holds.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Reflection;
using Android.Content;
using Android.Text;
using Android.Widget;
using AndroidX.Emoji.Text;
using AndroidX.Emoji.Widget;
using Xamarin.Forms.Platform.Android;

namespace Messenger.Android.Renderers
{
    [Serializable]
    partial class CustomFormsTextView : FormsTextView
    {
        internal EmojiTextViewHelper emojiHelper;

        public override void SetFilters(IInputFilter[] filters)
        {
            // The incoming filters are wrapped by the emoji helper before they reach the base
            // view.
            base.SetFilters(GetEmojiHelper().GetFilters(filters));
        }

        public override void SetAllCaps(bool allCaps)
        {
            base.SetAllCaps(allCaps);

            // Base runs first, then the helper is told, so both agree on the caps state.
            GetEmojiHelper().SetAllCaps(allCaps);
        }
    }

    [Serializable]
    public class CustomLabelRenderer : LabelRenderer
    {
        internal Lazy<FieldInfo> spannableField;

        public CustomLabelRenderer(Context context) : base(context)
        {
            // The reflection lookup is deferred until the first layout and then reused for this
            // renderer instance.
            this.spannableField = new Lazy<FieldInfo>(() => new EmojiHelpers.SpannableStringFieldGetter().Invoke(null));
        }

        protected override TextView CreateNativeControl() => new CustomFormsTextView(this.Context);

        protected override void OnLayout(bool changed, int l, int t, int r, int b)
        {
            // When the field holds null or any non-SpannableString value, no spans are removed.
            if (spannableField.Value.GetValue(this) is SpannableString textSource)
            {
                if (textSource.GetSpans(0, textSource.Length(), Java.Lang.Class.FromType(typeof(EmojiSpan))) is { } spans)
                {
                    // Only managed EmojiSpan instances are kept, and they are gathered into an
                    // array before any span is removed.
                    var emojiSpans = spans.Where(span => span is EmojiSpan).ToArray();

                    for (int i = 0; i < emojiSpans.Length; i++)
                    {
                        textSource.RemoveSpan(emojiSpans[i]);
                    }
                }
            }

            // Base layout runs after the removal, so it measures the text without emoji spans.
            base.OnLayout(changed, l, t, r, b);
        }
    }
}

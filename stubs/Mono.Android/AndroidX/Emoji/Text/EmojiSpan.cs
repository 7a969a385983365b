// Android host stand-in: plain replacement of androidx.emoji.text.EmojiSpan (the span EmojiCompat puts on an emoji).
using Android.Runtime;

namespace AndroidX.Emoji.Text
{
	[Register ("androidx/emoji/text/EmojiSpan", DoNotGenerateAcw = true)]
	public abstract partial class EmojiSpan : Java.Lang.Object
	{
		protected EmojiSpan () { }
	}
}

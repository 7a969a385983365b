// Android host stand-in: androidx.emoji.text's EmojiCompat, its Config, InitCallback and FontRequestEmojiCompatConfig.
// There is no font to load: Init reports success to the registered callbacks at once; Process returns the text as it is.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Runtime;

namespace AndroidX.Emoji.Text
{
	[Register ("androidx/emoji/text/EmojiCompat", DoNotGenerateAcw = true)]
	public partial class EmojiCompat : Java.Lang.Object
	{
		public const int LoadStateLoading = 0, LoadStateSucceeded = 1, LoadStateFailed = 2;
		static EmojiCompat instance;
		EmojiCompat (Config config) { Configuration = config; }
		public Config Configuration { get; }
		public int LoadState => LoadStateSucceeded;
		public static EmojiCompat Get () => instance ?? throw new Java.Lang.IllegalStateException ("EmojiCompat is not initialized.");
		public static EmojiCompat Init (Config config) => instance ??= new EmojiCompat (config);
		public void RegisterInitCallback (InitCallback initCallback) => initCallback.OnInitialized ();
		public void UnregisterInitCallback (InitCallback initCallback) { }
		public Java.Lang.ICharSequence Process (Java.Lang.ICharSequence charSequence) => charSequence;
		public string Process (string text) => text;
		// Without the emoji font there is nothing to mark: the text comes back as it is, with no EmojiSpan.
		public Java.Lang.ICharSequence ProcessFormatted (Java.Lang.ICharSequence charSequence) => charSequence;

		[Register ("androidx/emoji/text/EmojiCompat$Config", DoNotGenerateAcw = true)]
		public abstract partial class Config : Java.Lang.Object
		{
			protected Config () { }
			public bool ReplaceAll { get; private set; }
			public Config SetReplaceAll (bool replaceAll) { ReplaceAll = replaceAll; return this; }
		}

		[Register ("androidx/emoji/text/EmojiCompat$InitCallback", DoNotGenerateAcw = true)]
		public abstract partial class InitCallback : Java.Lang.Object
		{
			protected InitCallback () { }
			public virtual void OnInitialized () { }
			public virtual void OnFailed (Java.Lang.Throwable throwable) { }
		}
	}

	[Register ("androidx/emoji/text/FontRequestEmojiCompatConfig", DoNotGenerateAcw = true)]
	public partial class FontRequestEmojiCompatConfig : EmojiCompat.Config
	{
		public FontRequestEmojiCompatConfig (Context context, AndroidX.Core.Provider.FontRequest request) { }
	}
}

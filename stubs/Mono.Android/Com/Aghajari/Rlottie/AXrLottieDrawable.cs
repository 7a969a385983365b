// Android host stand-in: com.aghajari.rlottie's drawable and image view. A drawable is made from an asset name or a JSON text at a
// size (the host renders no frames); the view plays it: PlayAnimation / StopAnimation set IsPlaying.
using System;
using Android.Content;
using Android.Runtime;

namespace Com.Aghajari.Rlottie
{
	public partial class AXrLottie
	{
		public static AXrLottieDrawable CreateFromAssets (Context context, string fileName, string cacheName, int width, int height)
			=> new AXrLottieDrawable (fileName, cacheName, width, height);

		/// <summary>
		/// The JSON text, startDecode and limitFps are ignored and the drawable gets a null
		/// FileName, whereas rlottie builds the animation from that JSON.
		/// </summary>
		public static AXrLottieDrawable CreateFromJson (string json, string name, int width, int height, bool startDecode, bool limitFps)
			=> new AXrLottieDrawable (null, name, width, height);
	}

	[Register ("com/aghajari/rlottie/AXrLottieDrawable", DoNotGenerateAcw = true)]
	public partial class AXrLottieDrawable : Android.Graphics.Drawables.BitmapDrawable
	{
		internal AXrLottieDrawable (string fileName, string cacheName, int width, int height) : base (null, Android.Graphics.Bitmap.CreateBitmap (width, height, Android.Graphics.Bitmap.Config.Argb8888))
		{
			FileName = fileName;
			CacheName = cacheName;
		}

		public string FileName { get; }
		public string CacheName { get; }
		public bool AutoRepeat { get; set; }
		public int AutoRepeatCount { get; private set; }
		public void SetAutoRepeat (int count) { AutoRepeatCount = count; AutoRepeat = count != 0; }
	}

	[Register ("com/aghajari/rlottie/AXrLottieImageView", DoNotGenerateAcw = true)]
	public partial class AXrLottieImageView : Android.Widget.ImageView
	{
		public AXrLottieImageView (Context context) : base (context) { }

		public AXrLottieDrawable LottieDrawable { get; private set; }
		public bool IsPlaying { get; private set; }
		public bool SetLottieDrawable (AXrLottieDrawable drawable) { LottieDrawable = drawable; return drawable != null; }
		public void SetAutoRepeat (bool repeat) { if (LottieDrawable != null) LottieDrawable.AutoRepeat = repeat; }
		public void PlayAnimation () => IsPlaying = LottieDrawable != null;
		public void StopAnimation () => IsPlaying = false;
	}
}

// Android host stand-in: plain replacement of com.bumptech.glide.RequestBuilder (Glide's image request); calls answer defaults.
using System;
using Android.Runtime;

namespace Bumptech.Glide
{
	[Register ("com/bumptech/glide/RequestBuilder", DoNotGenerateAcw = true)]
	public partial class RequestBuilder : Java.Lang.Object
	{
		public RequestBuilder () { }
		protected RequestBuilder (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
		public Java.Lang.Object Model { get; set; }
		public Bumptech.Glide.Load.IKey Signature { get; private set; }
		public Bumptech.Glide.Request.RequestOptions Options { get; private set; }
		public float ThumbnailMultiplier { get; private set; }
		public RequestBuilder SetSignature (Bumptech.Glide.Load.IKey signature) { Signature = signature; return this; }
		public RequestBuilder Apply (Bumptech.Glide.Request.RequestOptions options) { Options = options; return this; }
		public RequestBuilder Thumbnail (float sizeMultiplier) { ThumbnailMultiplier = sizeMultiplier; return this; }
		// Loading is Glide's work on the device; the host only hands the view the request.
		public void Into (Android.Widget.ImageView view) { }
	}
}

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
	}
}

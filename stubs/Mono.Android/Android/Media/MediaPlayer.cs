// Android host stand-in: android.media.MediaPlayer's looping flag and prepared listener (the host plays nothing).
using System;
using Android.Runtime;

namespace Android.Media
{
	[Register ("android/media/MediaPlayer", DoNotGenerateAcw = true)]
	public partial class MediaPlayer : Java.Lang.Object
	{
		public MediaPlayer () : base (Java.Interop.HandleTable.NewHandle (), JniHandleOwnership.TransferLocalRef) { }
		protected MediaPlayer (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }

		public virtual bool Looping { get; set; }

		[Register ("android/media/MediaPlayer$OnPreparedListener", "", "Android.Media.MediaPlayer/IOnPreparedListenerInvoker")]
		public partial interface IOnPreparedListener : IJavaObject
		{
			void OnPrepared (MediaPlayer mp);
		}
	}
}

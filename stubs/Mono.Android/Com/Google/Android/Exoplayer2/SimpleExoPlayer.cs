// Android host stand-in: the ExoPlayer 2 types the head's media renderer uses. The player keeps what it is asked to play and its
// state (Prepare, PlayWhenReady, Stop); the host decodes and shows nothing.
using System;
using Android.Content;
using Android.Runtime;

namespace Com.Google.Android.Exoplayer2
{
	[Register ("com/google/android/exoplayer2/Player", "", "Com.Google.Android.Exoplayer2.IPlayerInvoker")]
	public partial interface IPlayer : IJavaObject
	{
	}

	[Register ("com/google/android/exoplayer2/BasePlayer", DoNotGenerateAcw = true)]
	public abstract partial class BasePlayer : Java.Lang.Object, IPlayer
	{
		protected BasePlayer () : base (Java.Interop.HandleTable.NewHandle (), JniHandleOwnership.TransferLocalRef) { }
		public virtual bool PlayWhenReady { get; set; }
		/// <summary>
		/// Here playing needs only PlayWhenReady and a prepared source, while ExoPlayer also
		/// requires the ready state, which this stub never tracks.
		/// </summary>
		public virtual bool IsPlaying => PlayWhenReady && MediaSource != null;
		public Source.IMediaSource MediaSource { get; protected set; }
		public virtual void Stop () => PlayWhenReady = false;
	}

	[Register ("com/google/android/exoplayer2/SimpleExoPlayer", DoNotGenerateAcw = true)]
	public partial class SimpleExoPlayer : BasePlayer
	{
		SimpleExoPlayer () { }

		public int WakeMode { get; private set; }
		public void SetWakeMode (int wakeMode) => WakeMode = wakeMode;
		/// <summary>
		/// Prepare only stores the source, while ExoPlayer starts loading it.
		/// </summary>
		public void Prepare (Source.IMediaSource mediaSource) => MediaSource = mediaSource;
		public void Release () { Stop (); MediaSource = null; }

		[Register ("com/google/android/exoplayer2/SimpleExoPlayer$Builder", DoNotGenerateAcw = true)]
		public sealed partial class Builder : Java.Lang.Object
		{
			public Builder (Context context) : base (Java.Interop.HandleTable.NewHandle (), JniHandleOwnership.TransferLocalRef) { }
			public SimpleExoPlayer Build () => new SimpleExoPlayer ();
		}
	}
}

namespace Com.Google.Android.Exoplayer2.Source
{
	[Register ("com/google/android/exoplayer2/source/MediaSource", "", "Com.Google.Android.Exoplayer2.Source.IMediaSourceInvoker")]
	public partial interface IMediaSource : IJavaObject
	{
	}

	[Register ("com/google/android/exoplayer2/source/ProgressiveMediaSource", DoNotGenerateAcw = true)]
	public sealed partial class ProgressiveMediaSource : Java.Lang.Object, IMediaSource
	{
		ProgressiveMediaSource (global::Android.Net.Uri uri) : base (Java.Interop.HandleTable.NewHandle (), JniHandleOwnership.TransferLocalRef) { Uri = uri; }
		public global::Android.Net.Uri Uri { get; }

		[Register ("com/google/android/exoplayer2/source/ProgressiveMediaSource$Factory", DoNotGenerateAcw = true)]
		public sealed partial class Factory : Java.Lang.Object
		{
			public Factory (Upstream.IDataSourceFactory dataSourceFactory) : base (Java.Interop.HandleTable.NewHandle (), JniHandleOwnership.TransferLocalRef) { }
			public ProgressiveMediaSource CreateMediaSource (global::Android.Net.Uri uri) => new ProgressiveMediaSource (uri);
		}
	}
}

namespace Com.Google.Android.Exoplayer2.Upstream
{
	[Register ("com/google/android/exoplayer2/upstream/DataSource$Factory", "", "Com.Google.Android.Exoplayer2.Upstream.IDataSourceFactoryInvoker")]
	public partial interface IDataSourceFactory : IJavaObject
	{
	}

	[Register ("com/google/android/exoplayer2/upstream/DefaultDataSourceFactory", DoNotGenerateAcw = true)]
	public sealed partial class DefaultDataSourceFactory : Java.Lang.Object, IDataSourceFactory
	{
		public DefaultDataSourceFactory (Context context, string userAgent) : base (Java.Interop.HandleTable.NewHandle (), JniHandleOwnership.TransferLocalRef) { }
	}
}

namespace Com.Google.Android.Exoplayer2.Util
{
	[Register ("com/google/android/exoplayer2/util/Util", DoNotGenerateAcw = true)]
	public sealed partial class Util : Java.Lang.Object
	{
		Util () { }
		/// <summary>
		/// Leaves out the app version, Android release and library version that ExoPlayer's Util
		/// puts in: "Demo" gives "Demo (Linux; Android) ExoPlayerLib".
		/// </summary>
		public static string GetUserAgent (Context context, string applicationName) => applicationName + " (Linux; Android) ExoPlayerLib";
	}
}

namespace Com.Google.Android.Exoplayer2.UI
{
	[Register ("com/google/android/exoplayer2/ui/PlayerView", DoNotGenerateAcw = true)]
	public partial class PlayerView : global::Android.Widget.FrameLayout
	{
		public PlayerView (Context context) : base (context) { }
		public IPlayer Player { get; set; }
		public bool UseController { get; set; } = true;
	}
}

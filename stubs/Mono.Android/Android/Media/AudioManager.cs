// Android host stand-in: android.media.AudioManager: focus requests are granted (the host has one audio user), the call
// settings (speakerphone, mode, microphone mute) are kept.
using System;
using Android.Runtime;

namespace Android.Media
{
	public enum AudioFocus { None = 0, Gain = 1, GainTransient = 2, GainTransientMayDuck = 3, GainTransientExclusive = 4, Loss = -1, LossTransient = -2, LossTransientCanDuck = -3 }
	public enum AudioFocusRequest { Failed = 0, Granted = 1, Delayed = 2 }
	public enum Stream { VoiceCall = 0, System = 1, Ring = 2, Music = 3, Alarm = 4, Notification = 5 }
	public enum Mode { Invalid = -2, Current = -1, Normal = 0, Ringtone = 1, InCall = 2, InCommunication = 3 }

	[Register ("android/media/AudioManager", DoNotGenerateAcw = true)]
	public partial class AudioManager : Java.Lang.Object
	{
		internal static readonly AudioManager Instance = new AudioManager ();
		AudioManager () : base (Java.Interop.HandleTable.NewHandle (), JniHandleOwnership.TransferLocalRef) { }

		public bool SpeakerphoneOn { get; set; }
		public Mode Mode { get; set; }
		public bool MicrophoneMute { get; set; }
		public AudioFocusRequestClass FocusHolder { get; private set; }

		/// <summary>
		/// Stores the request as FocusHolder and always answers Granted; Android may answer Failed
		/// or Delayed.
		/// </summary>
		public AudioFocusRequest RequestAudioFocus (AudioFocusRequestClass focusRequest) { FocusHolder = focusRequest; return AudioFocusRequest.Granted; }
		/// <summary>
		/// Always granted and the listener is dropped, so it never hears of a focus change; Android
		/// can refuse focus or take it back later.
		/// </summary>
		public AudioFocusRequest RequestAudioFocus (IOnAudioFocusChangeListener l, Stream streamType, AudioFocus durationHint) => AudioFocusRequest.Granted;
		public AudioFocusRequest AbandonAudioFocusRequest (AudioFocusRequestClass focusRequest) { if (FocusHolder == focusRequest) FocusHolder = null; return AudioFocusRequest.Granted; }
		public AudioFocusRequest AbandonAudioFocus (IOnAudioFocusChangeListener l) => AudioFocusRequest.Granted;

		// Focus never changes hands on the host, so no change is ever reported to a listener.
		[Register ("android/media/AudioManager$OnAudioFocusChangeListener", "", "Android.Media.AudioManager/IOnAudioFocusChangeListenerInvoker")]
		public partial interface IOnAudioFocusChangeListener : IJavaObject
		{
		}
	}

	[Register ("android/media/AudioFocusRequest", DoNotGenerateAcw = true)]
	public sealed partial class AudioFocusRequestClass : Java.Lang.Object
	{
		AudioFocusRequestClass (AudioFocus focusGain) : base (Java.Interop.HandleTable.NewHandle (), JniHandleOwnership.TransferLocalRef) { FocusGain = focusGain; }
		public AudioFocus FocusGain { get; }

		[Register ("android/media/AudioFocusRequest$Builder", DoNotGenerateAcw = true)]
		public sealed partial class Builder : Java.Lang.Object
		{
			readonly AudioFocus focusGain;
			public Builder (AudioFocus focusGain) : base (Java.Interop.HandleTable.NewHandle (), JniHandleOwnership.TransferLocalRef) { this.focusGain = focusGain; }
			public AudioFocusRequestClass Build () => new AudioFocusRequestClass (focusGain);
		}
	}
}

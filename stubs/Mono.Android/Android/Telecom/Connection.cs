// Android host stand-in: android.telecom.Connection (one call as the telecom system sees it), its states, audio routes
// and DisconnectCause. Each Set* moves the state and reports it to OnStateChanged, as the system does.
using System;
using Android.Runtime;

namespace Android.Telecom
{
	public enum CallState { Initializing = 0, New = 1, Ringing = 2, Dialing = 3, Active = 4, Holding = 5, Disconnected = 6, PullingCall = 7 }

	[Flags]
	public enum CallAudioRoute { Earpiece = 1, Bluetooth = 2, WiredHeadset = 4, Speaker = 8, Streaming = 16, WiredOrEarpiece = 5 }

	public enum Causes { Unknown = 0, Error = 1, Local = 2, Remote = 3, Canceled = 4, Missed = 5, Rejected = 6, Busy = 7, Restricted = 8, Other = 9, ConnectionManagerNotSupported = 10, AnsweredElsewhere = 11, CallPulled = 12 }

	[Register ("android/telecom/DisconnectCause", DoNotGenerateAcw = true)]
	public sealed partial class DisconnectCause : Java.Lang.Object
	{
		public DisconnectCause (Causes code) { Code = code; }
		public Causes Code { get; }
		public override string ToString () => "DisconnectCause [ Code: (" + Code + ") ]";
	}

	[Register ("android/telecom/Connection", DoNotGenerateAcw = true)]
	public abstract partial class Connection : Java.Lang.Object
	{
		public CallState State { get; private set; } = CallState.New;
		public DisconnectCause DisconnectCause { get; private set; }
		public CallAudioRoute AudioRoute { get; private set; } = CallAudioRoute.WiredOrEarpiece;
		public bool Destroyed { get; private set; }

		public virtual void OnStateChanged (CallState state) { }

		void SetState (CallState state)
		{
			if (State == state)
				return;
			State = state;
			OnStateChanged (state);
		}

		public void SetInitializing () => SetState (CallState.Initializing);
		public void SetRinging () => SetState (CallState.Ringing);
		public void SetDialing () => SetState (CallState.Dialing);
		public void SetActive () => SetState (CallState.Active);
		public void SetOnHold () => SetState (CallState.Holding);
		public void SetDisconnected (DisconnectCause disconnectCause) { DisconnectCause = disconnectCause; SetState (CallState.Disconnected); }
		/// <summary>
		/// The route is stored at once here, while Android only sends the request to the telecom
		/// system, which reports the new route later.
		/// </summary>
		public void SetAudioRoute (CallAudioRoute route) => AudioRoute = route;
		public void Destroy () => Destroyed = true;
	}
}

// Android host stand-in: android.telecom.PhoneAccount and PhoneAccountHandle, the app's calling account and the
// ConnectionService it names.
using System;
using Android.Content;
using Android.OS;
using Android.Runtime;

namespace Android.Telecom
{
	[Register ("android/telecom/PhoneAccountHandle", DoNotGenerateAcw = true)]
	public sealed partial class PhoneAccountHandle : Java.Lang.Object, IParcelable
	{
		public PhoneAccountHandle (ComponentName componentName, string id) { ComponentName = componentName; Id = id; }
		public ComponentName ComponentName { get; }
		public string Id { get; }
		public int DescribeContents () => 0;
		/// <summary>
		/// Writes nothing here, where Android writes the component name and the id into the parcel.
		/// </summary>
		public void WriteToParcel (Parcel dest, ParcelableWriteFlags flags) { }
		/// <summary>
		/// Compares only the component's class name and the id, whereas Android also compares the
		/// package and the user.
		/// </summary>
		public override bool Equals (object o) => o is PhoneAccountHandle h && h.Id == Id && h.ComponentName?.ClassName == ComponentName?.ClassName;
		public override int GetHashCode () => (Id ?? "").GetHashCode ();
	}

	[Register ("android/telecom/PhoneAccount", DoNotGenerateAcw = true)]
	public sealed partial class PhoneAccount : Java.Lang.Object
	{
		public const int CapabilityCallProvider = 2;
		public const int CapabilitySelfManaged = 2048;

		PhoneAccount (PhoneAccountHandle accountHandle, string label, int capabilities) { AccountHandle = accountHandle; Label = label; Capabilities = capabilities; }
		public PhoneAccountHandle AccountHandle { get; }
		public string Label { get; }
		public int Capabilities { get; }
		public static Builder InvokeBuilder (PhoneAccountHandle accountHandle, string label) => new Builder (accountHandle, label);

		[Register ("android/telecom/PhoneAccount$Builder", DoNotGenerateAcw = true)]
		public sealed partial class Builder : Java.Lang.Object
		{
			readonly PhoneAccountHandle handle;
			readonly string label;
			int capabilities;
			public Builder (PhoneAccountHandle accountHandle, string label) { handle = accountHandle; this.label = label; }
			public Builder SetCapabilities (int capabilities) { this.capabilities = capabilities; return this; }
			public PhoneAccount Build () => new PhoneAccount (handle, label, capabilities);
		}
	}
}

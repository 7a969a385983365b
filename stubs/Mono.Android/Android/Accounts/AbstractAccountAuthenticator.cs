// Android host stand-in: android.accounts' authenticator types (Account, AccountAuthenticatorResponse, AbstractAccountAuthenticator); calls answer defaults.
using System;
using Android.Content;
using Android.OS;
using Android.Runtime;

namespace Android.Accounts
{
	[Register ("android/accounts/Account", DoNotGenerateAcw = true)]
	public partial class Account : Java.Lang.Object, IParcelable
	{
		public Account (string name, string type) { Name = name; Type = type; }
		public string Name { get; }
		public string Type { get; }
		public int DescribeContents () => 0;
		/// <summary>
		/// Writes nothing here, while Android writes the account's name and type.
		/// </summary>
		public void WriteToParcel (Android.OS.Parcel dest, Android.OS.ParcelableWriteFlags flags) { }
	}

	[Register ("android/accounts/AccountAuthenticatorResponse", DoNotGenerateAcw = true)]
	public partial class AccountAuthenticatorResponse : Java.Lang.Object, IParcelable
	{
		public int DescribeContents () => 0;
		public void WriteToParcel (Android.OS.Parcel dest, Android.OS.ParcelableWriteFlags flags) { }
	}

	[Register ("android/accounts/AbstractAccountAuthenticator", DoNotGenerateAcw = true)]
	public abstract partial class AbstractAccountAuthenticator : Java.Lang.Object
	{
		protected AbstractAccountAuthenticator () { }
		protected AbstractAccountAuthenticator (Context context) { }
		protected AbstractAccountAuthenticator (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
		/// <summary>
		/// Always null in this stub, while Android returns the authenticator's binder.
		/// </summary>
		public IBinder IBinder => null;
		public virtual Bundle GetAccountRemovalAllowed (AccountAuthenticatorResponse response, Account account)
		{
			var result = new Bundle ();
			result.PutBoolean ("booleanResult", true);
			return result;
		}
	}
}

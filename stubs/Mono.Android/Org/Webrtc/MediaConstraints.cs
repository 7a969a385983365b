// Android host stand-in: org.webrtc.MediaConstraints; the stand-in peer reads OfferToReceiveAudio/Video from the mandatory list.
using System;
using System.Collections.Generic;
using Android.Runtime;

namespace Org.Webrtc
{
	[Register ("org/webrtc/MediaConstraints", DoNotGenerateAcw = true)]
	public partial class MediaConstraints : Java.Lang.Object
	{
		public IList<KeyValuePair> Mandatory { get; } = new List<KeyValuePair> ();
		public IList<KeyValuePair> Optional { get; } = new List<KeyValuePair> ();

		[Register ("org/webrtc/MediaConstraints$KeyValuePair", DoNotGenerateAcw = true)]
		public partial class KeyValuePair : Java.Lang.Object
		{
			public KeyValuePair (string key, string value) { Key = key; Value = value; }
			public string Key { get; }
			public string Value { get; }
		}
	}
}

// Android host stand-in: plain replacement of java.nio.channels.WritableByteChannel; calls answer defaults.
using System;
using Android.Runtime;

namespace Java.Nio.Channels
{
	[Register ("java/nio/channels/WritableByteChannel", "", "Java.Nio.Channels.IWritableByteChannelInvoker")]
	public partial interface IWritableByteChannel : IJavaObject
	{
	}
}

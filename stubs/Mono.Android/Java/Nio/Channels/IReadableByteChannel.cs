// Android host stand-in: plain replacement of java.nio.channels.ReadableByteChannel; calls answer defaults.
using System;
using Android.Runtime;

namespace Java.Nio.Channels
{
	[Register ("java/nio/channels/ReadableByteChannel", "", "Java.Nio.Channels.IReadableByteChannelInvoker")]
	public partial interface IReadableByteChannel : IJavaObject
	{
	}
}

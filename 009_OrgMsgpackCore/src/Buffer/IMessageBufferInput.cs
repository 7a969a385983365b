// Binding of org.msgpack.core.buffer.MessageBufferInput (missing from the part), in the generated shape; only the members the part calls.
using System;
using Android.Runtime;
using Java.Interop;

namespace Org.Msgpack.Core.Buffer
{
	[global::Android.Runtime.Register ("org/msgpack/core/buffer/MessageBufferInput", "", "Org.Msgpack.Core.Buffer.IMessageBufferInputInvoker")]
	public partial interface IMessageBufferInput : global::Java.IO.ICloseable {

	}
}

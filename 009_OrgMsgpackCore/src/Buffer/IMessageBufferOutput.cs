// Binding of org.msgpack.core.buffer.MessageBufferOutput (missing from the part), in the generated shape; only the members the part calls.
using System;
using Android.Runtime;
using Java.Interop;

namespace Org.Msgpack.Core.Buffer
{
	[global::Android.Runtime.Register ("org/msgpack/core/buffer/MessageBufferOutput", "", "Org.Msgpack.Core.Buffer.IMessageBufferOutputInvoker")]
	public partial interface IMessageBufferOutput : global::Java.IO.ICloseable, global::Java.IO.IFlushable {

	}
}

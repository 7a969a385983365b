// Android host stand-in: plain replacement of kotlin.coroutines.Continuation.
using Android.Runtime;

namespace Kotlin.Coroutines
{
	[Register ("kotlin/coroutines/Continuation", "", "Kotlin.Coroutines.IContinuationInvoker")]
	public partial interface IContinuation : IJavaObject { }
}

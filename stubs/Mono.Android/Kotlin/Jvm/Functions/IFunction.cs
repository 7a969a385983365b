// Android host stand-in: plain replacement of kotlin.jvm.functions.Function0 and Function1.
using Android.Runtime;

namespace Kotlin.Jvm.Functions
{
	[Register ("kotlin/jvm/functions/Function0", "", "Kotlin.Jvm.Functions.IFunction0Invoker")]
	public partial interface IFunction0 : IJavaObject { }

	[Register ("kotlin/jvm/functions/Function1", "", "Kotlin.Jvm.Functions.IFunction1Invoker")]
	public partial interface IFunction1 : IJavaObject { }
}

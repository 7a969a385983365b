/*
 * Binds a Java interface for observing a LiveData with a Kotlin one-argument function as the
 * observer. Java objects that implement it are reached through the invoker type named in the
 * Register attribute.
 */
using Android.Runtime;
using AndroidX.Lifecycle;
using Java.Interop;
using JavaFunc1 = Kotlin.Jvm.Functions.IFunction1;

namespace AE.Selvelia.News.Arch.Livedata
{
    [Register("ae/selvelia/news/arch/livedata/LiveDataObserveProtocol", "", "AE.Selvelia.News.Arch.Livedata.ILiveDataObserveProtocolInvoker")]
    public interface ILiveDataObserveProtocol : IJavaObject, IJavaPeerable
    {
        /// <summary>
        /// The Java generic T is erased here, so C# never checks that the function accepts the
        /// LiveData's value type.
        /// </summary>
        [Register("observe", "(Landroidx/lifecycle/LiveData;Lkotlin/jvm/functions/Function1;)V", "GetObserve_Landroidx_lifecycle_LiveData_Lkotlin_jvm_functions_Function1_Handler:AE.Selvelia.News.Arch.Livedata.ILiveDataObserveProtocolInvoker, Messenger.Widgets.Android.News")]
        [JavaTypeParameters(new[] { "T" })]
        void Observe(LiveData data, JavaFunc1 observer);
    }
}

using Android.Gms.Tasks;
using Microsoft.FSharp.Core;

namespace Messenger.Android
{
    /// <summary>
    /// A Play services task success listener that hands the result to an F# function.
    /// </summary>
    internal sealed class Tasks_IOnSuccessListener : Java.Lang.Object, IOnSuccessListener
    {
        private readonly FSharpFunc<Java.Lang.Object, Unit> onSuccess;

        internal Tasks_IOnSuccessListener(FSharpFunc<Java.Lang.Object, Unit> onSuccess)
        {
            this.onSuccess = onSuccess;
        }

        public void OnSuccess(Java.Lang.Object result)
        {
            onSuccess.Invoke(result);
        }
    }
}

/*
 * Gives the shared calls code its call manager: every read of Dependency builds a new
 * CallApiManager, so no instance is shared between reads.
 */
using Messenger.Platform.Dependency;

namespace Messenger.Android.Platform.Calls
{
    public static partial class CallsApi
    {
        public class CallsApiManagerDependency : IDependency<Messenger.Platform.Calls.CallsApi.ICallApiManager>
        {
            Messenger.Platform.Calls.CallsApi.ICallApiManager IDependency<Messenger.Platform.Calls.CallsApi.ICallApiManager>.Dependency =>
                new CallApiManager();
        }
    }
}

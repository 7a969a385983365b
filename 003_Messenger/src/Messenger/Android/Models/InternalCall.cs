namespace Messenger.Android.Models
{
    /// <summary>
    /// A call as the activity knows it: a fresh internal id (what screens and notification actions
    /// match on) and the call's info. It travels in intents as the "InternalCall" extra (JSON).
    /// </summary>
    public sealed class InternalCall
    {
        public InternalCall()
        {
        }

        public InternalCall(string internalId, Messenger.Platform.Calls.CallsApi.CallInfo call)
        {
            this.internalId = internalId;
            this.call = call;
        }

        public string internalId { get; set; }

        public Messenger.Platform.Calls.CallsApi.CallInfo call { get; set; }
    }
}

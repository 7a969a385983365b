namespace Messenger.Android.Models
{
    /// <summary>
    /// A call handed to the activity in its intent ("InternalCall" extra): the call's internal id and
    /// its call info.
    /// </summary>
    public sealed class InternalCall
    {
        public string awg { get; set; }

        public Messenger.Platform.Calls.CallsApi.CallInfo awh { get; set; }
    }
}

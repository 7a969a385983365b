/*
 * A two-case union for what the app is started with. NoData is a single shared instance of a
 * private subclass. IncomingCall carries a string internalId and the platform's CallInfo, and is
 * built only through NewIncomingCall because its constructor is internal.
 */
using System;
using Microsoft.FSharp.Core;

namespace Messenger.Models.Common
{
    /// <summary>
    /// What the app is started with: nothing, or an incoming call to answer (its internal id and
    /// the call).
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.SumType)]
    public abstract class AppStartData
    {
        public static class Tags { public const int NoData = 0, IncomingCall = 1; }

        internal AppStartData(int tag) { Tag = tag; }

        public int Tag { get; }

        /// <summary>
        /// Created once here, so every NoData start refers to the same object. Its tag is 0.
        /// </summary>
        public static AppStartData NoData { get; } = new _NoData();

        public bool IsNoData => Tag == Tags.NoData;

        public static AppStartData NewIncomingCall(string internalId, Platform.Calls.CallsApi.CallInfo item2) => new IncomingCall(internalId, item2);

        public bool IsIncomingCall => Tag == Tags.IncomingCall;

        internal sealed class _NoData : AppStartData
        {
            internal _NoData() : base(Tags.NoData) { }
        }

        public sealed class IncomingCall : AppStartData
        {
            /// <summary>
            /// Stores both values unchanged; no checks on null or empty values are made here. The
            /// call's information is exposed as Item2.
            /// </summary>
            internal IncomingCall(string internalId, Platform.Calls.CallsApi.CallInfo item2) : base(Tags.IncomingCall)
            {
                this.internalId = internalId;
                Item2 = item2;
            }

            public string internalId { get; }

            public Platform.Calls.CallsApi.CallInfo Item2 { get; }
        }
    }
}

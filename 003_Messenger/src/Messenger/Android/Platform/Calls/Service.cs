/*
 * Holds process-wide call state for Android telecom: an optional reference to a running Android
 * service, an event of (string, CallApiAction) pairs, and an event of connection notifications.
 * ConnectionEventType is a closed two-case union (incoming or outgoing add), each case carrying
 * either a Connection or an Exception. Passing a value to trigger raises @event, so every
 * subscriber receives it. Connection extends the Android telecom Connection and logs each state
 * change before Android handles it. All fields are static, so every caller shares one service slot
 * and the same events.
 */
using System;
using System.Collections;
using Android.Telecom;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;

namespace Messenger.Android.Platform.Calls
{
    public static class Service
    {
        internal const string Tag = "WebRtc";

        /// <summary>
        /// A null FSharpOption is F#'s None, so this starts with no service and the getter returns
        /// it unchanged until a caller assigns Some.
        /// </summary>
        private static FSharpOption<global::Android.App.Service> connectionServiceInstanceValue = null;

        /// <summary>
        /// Nothing in this class raises this event; code that holds the property triggers it and
        /// subscribes to it.
        /// </summary>
        private static readonly FSharpEvent<Tuple<string, global::Messenger.Platform.Calls.CallsApi.CallApiAction>> globalActionEventValue =
            new FSharpEvent<Tuple<string, global::Messenger.Platform.Calls.CallsApi.CallApiAction>>();

        private static readonly FSharpEvent<ConnectionEventType> eventValue = new FSharpEvent<ConnectionEventType>();

        /// <summary>
        /// Exposing the trigger as an F# function value lets F# code pass it where a function is
        /// expected; each call forwards to eventValue.
        /// </summary>
        private static readonly FSharpFunc<ConnectionEventType, Unit> triggerValue = new ConnectionEventTrigger();

        public static FSharpOption<global::Android.App.Service> connectionServiceInstance
        {
            get { return connectionServiceInstanceValue; }
            set { connectionServiceInstanceValue = value; }
        }

        public static FSharpEvent<Tuple<string, global::Messenger.Platform.Calls.CallsApi.CallApiAction>> globalActionEvent
        {
            get { return globalActionEventValue; }
        }

        public static FSharpEvent<ConnectionEventType> @event
        {
            get { return eventValue; }
        }

        public static FSharpFunc<ConnectionEventType, Unit> trigger
        {
            get { return triggerValue; }
        }

        [Serializable]
        public abstract class ConnectionEventType : IEquatable<ConnectionEventType>, IStructuralEquatable
        {
            /// <summary>
            /// The internal constructor keeps subclasses inside this assembly, so the two nested
            /// cases are the only ones.
            /// </summary>
            internal ConnectionEventType()
            {
            }

            public static ConnectionEventType NewOnAddIncoming(FSharpResult<Connection, Exception> item)
            {
                return new OnAddIncoming(item);
            }

            public bool IsOnAddIncoming
            {
                get { return this is OnAddIncoming; }
            }

            public static ConnectionEventType NewOnAddOutgoing(FSharpResult<Connection, Exception> item)
            {
                return new OnAddOutgoing(item);
            }

            public bool IsOnAddOutgoing
            {
                get { return this is OnAddOutgoing; }
            }

            public int Tag
            {
                // Only two cases exist, so 0 means OnAddIncoming and 1 means OnAddOutgoing;
                // equality and hashing both rely on this.
                get { return this is OnAddOutgoing ? 1 : 0; }
            }

            internal abstract FSharpResult<Connection, Exception> CaseItem { get; }

            public override string ToString()
            {
                // The result looks like "OnAddOutgoing (x)", where x is the Result's own ToString,
                // for example an Ok or Error value.
                return string.Format("{0} ({1})", IsOnAddOutgoing ? "OnAddOutgoing" : "OnAddIncoming", CaseItem);
            }

            public int GetHashCode(IEqualityComparer comp)
            {
                int tag = Tag;
                // The tag is mixed in so that the same item in different cases usually hashes
                // differently: tag 1 adds (1<<6)+(1>>2)=64, while tag 0 adds 0.
                return -1640531527 + (CaseItem.GetHashCode(comp) + ((tag << 6) + (tag >> 2)));
            }

            public sealed override int GetHashCode()
            {
                // Using the generic comparer keeps this hash consistent with the structural
                // comparison in Equals(ConnectionEventType).
                return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
            }

            public bool Equals(object obj, IEqualityComparer comp)
            {
                var other = obj as ConnectionEventType;
                // A tag check runs first, so an incoming and an outgoing event carrying the same
                // Result are never equal.
                if (other == null || Tag != other.Tag)
                {
                    return false;
                }
                return CaseItem.Equals((object)other.CaseItem, comp);
            }

            public bool Equals(ConnectionEventType obj)
            {
                if (obj == null || Tag != obj.Tag)
                {
                    return false;
                }
                // Results are compared structurally, so two separately built events with equal
                // contents count as equal.
                return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(CaseItem, obj.CaseItem);
            }

            public sealed override bool Equals(object obj)
            {
                var other = obj as ConnectionEventType;
                return other != null && Equals(other);
            }

            [Serializable]
            public class OnAddIncoming : ConnectionEventType
            {
                internal readonly FSharpResult<Connection, Exception> item;

                internal OnAddIncoming(FSharpResult<Connection, Exception> item)
                {
                    this.item = item;
                }

                public FSharpResult<Connection, Exception> Item
                {
                    get { return item; }
                }

                internal override FSharpResult<Connection, Exception> CaseItem
                {
                    get { return item; }
                }
            }

            [Serializable]
            public class OnAddOutgoing : ConnectionEventType
            {
                internal readonly FSharpResult<Connection, Exception> item;

                internal OnAddOutgoing(FSharpResult<Connection, Exception> item)
                {
                    this.item = item;
                }

                public FSharpResult<Connection, Exception> Item
                {
                    get { return item; }
                }

                internal override FSharpResult<Connection, Exception> CaseItem
                {
                    get { return item; }
                }
            }
        }

        [Serializable]
        public class Connection : global::Android.Telecom.Connection
        {
            internal string internalCallId;

            public override void OnStateChanged(CallState state)
            {
                // kprintf returns a function that is then applied to state; %O formats the state
                // with its ToString, at Trace level.
                global::Log.kprintf<FSharpFunc<CallState, Unit>>(
                    "Messenger/Android/Calls/ConnectionService",
                    new PrintfFormat<FSharpFunc<CallState, Unit>, Unit, string, Unit, CallState>("Connection state changed: %O"),
                    global::Log.LogType.Trace).Invoke(state);
                // The base call runs after logging, so Android's own state handling still happens.
                base.OnStateChanged(state);
            }
        }

        [Serializable]
        internal sealed class ConnectionEventTrigger : FSharpFunc<ConnectionEventType, Unit>
        {
            internal ConnectionEventTrigger()
            {
            }

            public override Unit Invoke(ConnectionEventType a)
            {
                @event.Trigger(a);
                // F# represents unit as null, so returning null completes the function after the
                // event has been raised.
                return null;
            }
        }
    }
}

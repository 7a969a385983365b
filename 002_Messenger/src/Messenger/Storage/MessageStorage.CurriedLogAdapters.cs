/*
 * Curried F# function values for message storage logging, plus one two-part message sequence. Each
 * adapter holds a wrapped FSharpFunc. Its Invoke passes one argument to that function and wraps
 * the partial result in the adapter for the next argument, so a full application passes through
 * every link of the chain before the wrapped function runs. ConcatenatedMessagesEnumerable yields
 * every message of one list, then hands over to a second list. ReadMessageLogger builds a verbose
 * log line for each message read, reusing the LogMessagePairBinder chain to apply its three format
 * arguments.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.InteropServices;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Core.CompilerServices;
using Messenger.Shared;
using static Messenger.Shared.SystemTypes;

namespace Messenger.Storage
{
    public static partial class MessageStorage
    {
        /// <summary>
        /// Takes the int argument of a curried int, Direction, int, int function; each later
        /// argument goes through DirectionFunctionAdapter.
        /// </summary>
        [Serializable]
        internal sealed class SaveMessageIdStep : FSharpFunc<int, FSharpFunc<Direction, FSharpFunc<int, FSharpFunc<int, Unit>>>>
        {
            /// <summary>
            /// Public and mutable, but hidden from debugger variable windows; every adapter in this
            /// class stores its wrapped function the same way.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<int, FSharpFunc<Direction, FSharpFunc<int, FSharpFunc<int, Unit>>>> WrappedSaveFunction;

            [DebuggerNonUserCode]
            internal SaveMessageIdStep(FSharpFunc<int, FSharpFunc<Direction, FSharpFunc<int, FSharpFunc<int, Unit>>>> wrappedSaveFunction)
            {
                this.WrappedSaveFunction = wrappedSaveFunction;
            }
            /// <summary>
            /// Nothing runs until the last argument is supplied; this call only fixes the first
            /// argument and returns the adapter for the Direction step.
            /// </summary>
            public override FSharpFunc<Direction, FSharpFunc<int, FSharpFunc<int, Unit>>> Invoke(int arg)
            {
                FSharpFunc<Direction, FSharpFunc<int, FSharpFunc<int, Unit>>> inner = this.WrappedSaveFunction.Invoke(arg);
                return new MessageStorage.DirectionFunctionAdapter(inner);
            }
        }

        /// <summary>
        /// Adds a leading long argument in front of the SaveMessageIdStep chain.
        /// </summary>
        [Serializable]
        internal sealed class SaveMessageBatchStep : FSharpFunc<long, FSharpFunc<int, FSharpFunc<Direction, FSharpFunc<int, FSharpFunc<int, Unit>>>>>
        {
            [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
            public FSharpFunc<long, FSharpFunc<int, FSharpFunc<Direction, FSharpFunc<int, FSharpFunc<int, Unit>>>>> WrappedSaveBatchFunction;

            [DebuggerNonUserCode]
            internal SaveMessageBatchStep(FSharpFunc<long, FSharpFunc<int, FSharpFunc<Direction, FSharpFunc<int, FSharpFunc<int, Unit>>>>> wrappedSaveBatchFunction)
            {
                this.WrappedSaveBatchFunction = wrappedSaveBatchFunction;
            }
            /// <summary>
            /// Binds the long, then hands the remaining int, Direction, int, int function to
            /// SaveMessageIdStep.
            /// </summary>
            public override FSharpFunc<int, FSharpFunc<Direction, FSharpFunc<int, FSharpFunc<int, Unit>>>> Invoke(long arg)
            {
                FSharpFunc<int, FSharpFunc<Direction, FSharpFunc<int, FSharpFunc<int, Unit>>>> inner = this.WrappedSaveBatchFunction.Invoke(arg);
                return new MessageStorage.SaveMessageIdStep(inner);
            }
        }

        /// <summary>
        /// Outermost link of a six-argument chain: long, long, int, Direction, int, int. Applying
        /// (a, b, c, d, e, f) calls Invoke(a), which returns SaveMessageBatchStep; Invoke(b) on
        /// that returns SaveMessageIdStep; Invoke(c) returns the Direction adapter, which takes the
        /// last three.
        /// </summary>
        [Serializable]
        internal sealed class HistoryLoadLogClosure : FSharpFunc<long, FSharpFunc<long, FSharpFunc<int, FSharpFunc<Direction, FSharpFunc<int, FSharpFunc<int, Unit>>>>>>
        {
            [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
            public FSharpFunc<long, FSharpFunc<long, FSharpFunc<int, FSharpFunc<Direction, FSharpFunc<int, FSharpFunc<int, Unit>>>>>> WrappedSaveBatchPairFunction;

            [DebuggerNonUserCode]
            internal HistoryLoadLogClosure(FSharpFunc<long, FSharpFunc<long, FSharpFunc<int, FSharpFunc<Direction, FSharpFunc<int, FSharpFunc<int, Unit>>>>>> wrappedSaveBatchPairFunction)
            {
                this.WrappedSaveBatchPairFunction = wrappedSaveBatchPairFunction;
            }
            /// <summary>
            /// Each call creates a new SaveMessageBatchStep, so a partially applied value can be
            /// reused with different second arguments.
            /// </summary>
            public override FSharpFunc<long, FSharpFunc<int, FSharpFunc<Direction, FSharpFunc<int, FSharpFunc<int, Unit>>>>> Invoke(long arg)
            {
                FSharpFunc<long, FSharpFunc<int, FSharpFunc<Direction, FSharpFunc<int, FSharpFunc<int, Unit>>>>> inner = this.WrappedSaveBatchPairFunction.Invoke(arg);
                return new MessageStorage.SaveMessageBatchStep(inner);
            }
        }

        /// <summary>
        /// Last link of the long, int to string chain; it returns whatever string the wrapped
        /// function produces for the int.
        /// </summary>
        [Serializable]
        internal sealed class MessageHashReader : FSharpFunc<int, string>
        {
            [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
            public FSharpFunc<int, string> WrappedHashReader;

            [DebuggerNonUserCode]
            internal MessageHashReader(FSharpFunc<int, string> wrappedHashReader)
            {
                this.WrappedHashReader = wrappedHashReader;
            }
            /// <summary>
            /// Pure pass-through: a null result or an exception from the wrapped function reaches
            /// the caller unchanged.
            /// </summary>
            public override string Invoke(int arg)
            {
                return this.WrappedHashReader.Invoke(arg);
            }
        }

        /// <summary>
        /// Takes the long argument of a long, int to string function and returns a
        /// MessageHashReader for the int.
        /// </summary>
        [Serializable]
        internal sealed class LocalDescQueryBuilder : FSharpFunc<long, FSharpFunc<int, string>>
        {
            [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
            public FSharpFunc<long, FSharpFunc<int, string>> WrappedHashLookup;

            [DebuggerNonUserCode]
            internal LocalDescQueryBuilder(FSharpFunc<long, FSharpFunc<int, string>> wrappedHashLookup)
            {
                this.WrappedHashLookup = wrappedHashLookup;
            }
            /// <summary>
            /// Example: Invoke(5L) then Invoke(3) on the result returns the wrapped function's
            /// string for (5, 3).
            /// </summary>
            public override FSharpFunc<int, string> Invoke(long arg)
            {
                FSharpFunc<int, string> inner = this.WrappedHashLookup.Invoke(arg);
                return new MessageStorage.MessageHashReader(inner);
            }
        }

        /// <summary>
        /// Built the same way as MessageHashReader, but as its own type, closing the
        /// LocalAscQueryBuilder chain.
        /// </summary>
        [Serializable]
        internal sealed class MessageTextReader : FSharpFunc<int, string>
        {
            [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
            public FSharpFunc<int, string> WrappedTextReader;

            [DebuggerNonUserCode]
            internal MessageTextReader(FSharpFunc<int, string> wrappedTextReader)
            {
                this.WrappedTextReader = wrappedTextReader;
            }
            public override string Invoke(int arg)
            {
                return this.WrappedTextReader.Invoke(arg);
            }
        }

        /// <summary>
        /// Takes the long argument of a second long, int to string function and returns a
        /// MessageTextReader.
        /// </summary>
        [Serializable]
        internal sealed class LocalAscQueryBuilder : FSharpFunc<long, FSharpFunc<int, string>>
        {
            [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
            public FSharpFunc<long, FSharpFunc<int, string>> WrappedTextLookup;

            [DebuggerNonUserCode]
            internal LocalAscQueryBuilder(FSharpFunc<long, FSharpFunc<int, string>> wrappedTextLookup)
            {
                this.WrappedTextLookup = wrappedTextLookup;
            }
            /// <summary>
            /// Binds the long, then wraps the remaining int to string function.
            /// </summary>
            public override FSharpFunc<int, string> Invoke(long arg)
            {
                FSharpFunc<int, string> inner = this.WrappedTextLookup.Invoke(arg);
                return new MessageStorage.MessageTextReader(inner);
            }
        }

        /// <summary>
        /// Final Direction step of the DirectionSetter chains; it returns the wrapped function's
        /// Unit result.
        /// </summary>
        [Serializable]
        internal sealed class DirectionHandler : FSharpFunc<Direction, Unit>
        {
            [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
            public FSharpFunc<Direction, Unit> WrappedDirectionHandler;

            [DebuggerNonUserCode]
            internal DirectionHandler(FSharpFunc<Direction, Unit> wrappedDirectionHandler)
            {
                this.WrappedDirectionHandler = wrappedDirectionHandler;
            }
            public override Unit Invoke(Direction arg)
            {
                return this.WrappedDirectionHandler.Invoke(arg);
            }
        }

        /// <summary>
        /// One long, then a Direction.
        /// </summary>
        [Serializable]
        internal sealed class DirectionSetter : FSharpFunc<long, FSharpFunc<Direction, Unit>>
        {
            [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
            public FSharpFunc<long, FSharpFunc<Direction, Unit>> WrappedDirectionSetter;

            [DebuggerNonUserCode]
            internal DirectionSetter(FSharpFunc<long, FSharpFunc<Direction, Unit>> wrappedDirectionSetter)
            {
                this.WrappedDirectionSetter = wrappedDirectionSetter;
            }
            public override FSharpFunc<Direction, Unit> Invoke(long arg)
            {
                FSharpFunc<Direction, Unit> inner = this.WrappedDirectionSetter.Invoke(arg);
                return new MessageStorage.DirectionHandler(inner);
            }
        }

        /// <summary>
        /// Two longs, then a Direction; each Invoke peels off one long and returns DirectionSetter.
        /// </summary>
        [Serializable]
        internal sealed class DirectionSetterPair : FSharpFunc<long, FSharpFunc<long, FSharpFunc<Direction, Unit>>>
        {
            [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
            public FSharpFunc<long, FSharpFunc<long, FSharpFunc<Direction, Unit>>> WrappedDirectionSetterPair;

            [DebuggerNonUserCode]
            internal DirectionSetterPair(FSharpFunc<long, FSharpFunc<long, FSharpFunc<Direction, Unit>>> wrappedDirectionSetterPair)
            {
                this.WrappedDirectionSetterPair = wrappedDirectionSetterPair;
            }
            public override FSharpFunc<long, FSharpFunc<Direction, Unit>> Invoke(long arg)
            {
                FSharpFunc<long, FSharpFunc<Direction, Unit>> inner = this.WrappedDirectionSetterPair.Invoke(arg);
                return new MessageStorage.DirectionSetter(inner);
            }
        }

        /// <summary>
        /// Outermost link of a long, long, long, Direction chain. Four Invoke calls pass through
        /// DirectionSetterPair, DirectionSetter and DirectionHandler in that order.
        /// </summary>
        [Serializable]
        internal sealed class DirectionSetterTriple : FSharpFunc<long, FSharpFunc<long, FSharpFunc<long, FSharpFunc<Direction, Unit>>>>
        {
            [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
            public FSharpFunc<long, FSharpFunc<long, FSharpFunc<long, FSharpFunc<Direction, Unit>>>> WrappedDirectionSetterTriple;

            [DebuggerNonUserCode]
            internal DirectionSetterTriple(FSharpFunc<long, FSharpFunc<long, FSharpFunc<long, FSharpFunc<Direction, Unit>>>> wrappedDirectionSetterTriple)
            {
                this.WrappedDirectionSetterTriple = wrappedDirectionSetterTriple;
            }
            /// <summary>
            /// Binds the first long and returns the two-long adapter.
            /// </summary>
            public override FSharpFunc<long, FSharpFunc<long, FSharpFunc<Direction, Unit>>> Invoke(long arg)
            {
                FSharpFunc<long, FSharpFunc<long, FSharpFunc<Direction, Unit>>> inner = this.WrappedDirectionSetterTriple.Invoke(arg);
                return new MessageStorage.DirectionSetterPair(inner);
            }
        }

        /// <summary>
        /// Projection from a message to its Id; it keeps no state, so one instance can serve any
        /// number of calls.
        /// </summary>
        [Serializable]
        internal sealed class MessageIdSelector : FSharpFunc<DialogMessage, long>
        {
            [DebuggerNonUserCode]
            internal MessageIdSelector()
            {
            }
            /// <summary>
            /// Reads the Id property directly; a null message throws NullReferenceException.
            /// </summary>
            public override long Invoke(DialogMessage x)
            {
                return x.Id;
            }
        }

        /// <summary>
        /// Lazy sequence that yields every element of first, then continues with second. States: 0
        /// not started, 1 enumerator just created, 2 yielded an element of first, 3 handed over to
        /// second, 4 finished.
        /// </summary>
        [Serializable]
        [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
        [CompilationMapping(SourceConstructFlags.Closure)]
        internal sealed class ConcatenatedMessagesEnumerable : GeneratedSequenceBase<DialogMessage>
        {
            /// <summary>
            /// The two lists are only read, never changed, so fresh enumerators can share them.
            /// </summary>
            [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
            public FSharpList<DialogMessage> first;
            [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
            public FSharpList<DialogMessage> second;
            /// <summary>
            /// Enumerator over first; open only in states 1 and 2, and null otherwise once the
            /// hand-over or Close has run.
            /// </summary>
            [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
            public IEnumerator<DialogMessage> enumerator;
            /// <summary>
            /// Drives GenerateNext, Close and CheckClose; see the state list on the class.
            /// </summary>
            [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
            public int State;
            [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
            public DialogMessage current;
            /// <summary>
            /// GetFreshEnumerator calls this with a null enumerator, state 0 and a null current, so
            /// each enumeration starts over from first.
            /// </summary>
            public ConcatenatedMessagesEnumerable(FSharpList<DialogMessage> first, FSharpList<DialogMessage> second, IEnumerator<DialogMessage> enumerator, int state, DialogMessage current)
            {
                this.first = first;
                this.second = second;
                this.enumerator = enumerator;
                this.State = state;
                this.current = current;
            }
            /// <summary>
            /// Returns 1 after setting current to the next element, 2 after setting next to second
            /// so the base class continues with that list, and 0 when no element remains.
            /// </summary>
            public override int GenerateNext(ref IEnumerable<DialogMessage> next)
            {
                // Returning 2 moved the state to 3; a further call after the hand-over ends this
                // sequence.
                if (this.State == 3)
                {
                    this.State = 4;
                    this.current = null;
                    return 0;
                }
                // Already finished: keep returning 0 and clear current so no stale message is
                // exposed.
                if (this.State == 4)
                {
                    this.current = null;
                    return 0;
                }
                // States 0 and 2 go on to read from first. State 1 skips straight to the hand-over
                // below.
                if (this.State != 1)
                {
                    if (this.State != 2)
                    {
                        // Only in state 0: the enumerator is created on the first pull, so an
                        // untouched sequence never enumerates first.
                        this.enumerator = ((IEnumerable<DialogMessage>)this.first).GetEnumerator();
                        this.State = 1;
                    }
                    // Example with first = [a; b]: calls one and two yield a and b in state 2; the
                    // third call's MoveNext fails and falls through to the hand-over.
                    if (this.enumerator.MoveNext())
                    {
                        DialogMessage x = this.enumerator.Current;
                        this.State = 2;
                        this.current = x;
                        return 1;
                    }
                }
                // State is set to 4 before Dispose, so if Dispose throws, the sequence counts as
                // finished and is not disposed again.
                this.State = 4;
                // Releases the enumerator over first before moving on; the field is then nulled so
                // Close does not dispose it twice.
                LanguagePrimitives.IntrinsicFunctions.Dispose<IEnumerator<DialogMessage>>(this.enumerator);
                this.enumerator = null;
                this.State = 3;
                // Hands over second rather than walking it here; when first is empty, the very
                // first call already returns 2.
                next = this.second;
                return 2;
            }
            /// <summary>
            /// Called when enumeration stops early; it disposes the enumerator over first if one is
            /// still open.
            /// </summary>
            public override void Close()
            {
                Exception error = null;
                // The loop exits once the state is 4; since the state is set to 4 before Dispose
                // runs, a throwing Dispose still leaves the loop after one pass.
                while (this.State != 4)
                {
                    try
                    {
                        // An enumerator exists only in states 1 and 2; in states 0 and 3 there is
                        // nothing to dispose.
                        if (this.State == 1 || this.State == 2)
                        {
                            this.State = 4;
                            LanguagePrimitives.IntrinsicFunctions.Dispose<IEnumerator<DialogMessage>>(this.enumerator);
                        }
                        this.State = 4;
                        this.current = null;
                    }
                    catch (Exception e)
                    {
                        error = e;
                    }
                }
                // A Dispose failure is rethrown only after the state and current have been reset.
                if (error != null)
                {
                    throw error;
                }
            }
            /// <summary>
            /// True only while the enumerator over first may be open, that is, in states 1 and 2.
            /// </summary>
            public override bool CheckClose
            {
                get
                {
                    switch (this.State)
                    {
                        case 1:
                        case 2:
                            return true;
                        default:
                            return false;
                    }
                }
            }
            /// <summary>
            /// The element produced by the last call that returned 1; it is null before the first
            /// element and after the end.
            /// </summary>
            public override DialogMessage LastGenerated
            {
                [DebuggerNonUserCode]
                get
                {
                    return this.current;
                }
            }
            /// <summary>
            /// Each new enumeration gets its own state and enumerator over the same two lists.
            /// </summary>
            [DebuggerNonUserCode]
            public override IEnumerator<DialogMessage> GetFreshEnumerator()
            {
                return new MessageStorage.ConcatenatedMessagesEnumerable(this.first, this.second, null, 0, null);
            }
        }

        /// <summary>
        /// Last link of the long, long, string logging chain; passes the string to the wrapped
        /// function.
        /// </summary>
        [Serializable]
        internal sealed class LogMessageWriter : FSharpFunc<string, Unit>
        {
            [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
            public FSharpFunc<string, Unit> WrappedLogMessageWriter;

            [DebuggerNonUserCode]
            internal LogMessageWriter(FSharpFunc<string, Unit> wrappedLogMessageWriter)
            {
                this.WrappedLogMessageWriter = wrappedLogMessageWriter;
            }
            public override Unit Invoke(string arg)
            {
                return this.WrappedLogMessageWriter.Invoke(arg);
            }
        }

        /// <summary>
        /// Binds one long and returns LogMessageWriter for the string argument.
        /// </summary>
        [Serializable]
        internal sealed class LogMessageBinder : FSharpFunc<long, FSharpFunc<string, Unit>>
        {
            [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
            public FSharpFunc<long, FSharpFunc<string, Unit>> WrappedLogMessageBinder;

            [DebuggerNonUserCode]
            internal LogMessageBinder(FSharpFunc<long, FSharpFunc<string, Unit>> wrappedLogMessageBinder)
            {
                this.WrappedLogMessageBinder = wrappedLogMessageBinder;
            }
            public override FSharpFunc<string, Unit> Invoke(long arg)
            {
                FSharpFunc<string, Unit> inner = this.WrappedLogMessageBinder.Invoke(arg);
                return new MessageStorage.LogMessageWriter(inner);
            }
        }

        /// <summary>
        /// Binds the first long of a long, long, string function and returns LogMessageBinder.
        /// </summary>
        [Serializable]
        internal sealed class LogMessagePairBinder : FSharpFunc<long, FSharpFunc<long, FSharpFunc<string, Unit>>>
        {
            [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
            public FSharpFunc<long, FSharpFunc<long, FSharpFunc<string, Unit>>> WrappedLogMessagePairBinder;

            [DebuggerNonUserCode]
            internal LogMessagePairBinder(FSharpFunc<long, FSharpFunc<long, FSharpFunc<string, Unit>>> wrappedLogMessagePairBinder)
            {
                this.WrappedLogMessagePairBinder = wrappedLogMessagePairBinder;
            }
            public override FSharpFunc<long, FSharpFunc<string, Unit>> Invoke(long arg)
            {
                FSharpFunc<long, FSharpFunc<string, Unit>> inner = this.WrappedLogMessagePairBinder.Invoke(arg);
                return new MessageStorage.LogMessageBinder(inner);
            }
        }

        /// <summary>
        /// Per-message step for an async loop: logs each message as it is read and returns a
        /// completed async.
        /// </summary>
        [Serializable]
        internal sealed class ReadMessageLogger : FSharpFunc<DialogMessage, FSharpAsync<Unit>>
        {
            /// <summary>
            /// Batch number written into every log line this instance produces.
            /// </summary>
            public long batch;

            [DebuggerNonUserCode]
            internal ReadMessageLogger(long batch)
            {
                this.batch = batch;
            }
            /// <summary>
            /// For a message with Id 42 and batch 7, it logs "Read message from database. id = 42,
            /// batch = 7, hash = " followed by the hash string.
            /// </summary>
            public override FSharpAsync<Unit> Invoke(DialogMessage message)
            {
                // The log line carries a hash of the message text instead of the text itself.
                string messageHashForLogs = Utils.getMessageHashForLogs(message.Text);
                // Builds a curried formatter at Verbose level under MessageStorage.Tag; the %i,
                // %i, %s placeholders fix its type to long, long, string to Unit.
                FSharpFunc<long, FSharpFunc<long, FSharpFunc<string, Unit>>> log = Log.kprintf<FSharpFunc<long, FSharpFunc<long, FSharpFunc<string, Unit>>>>(MessageStorage.Tag, (PrintfFormat<FSharpFunc<long, FSharpFunc<long, FSharpFunc<string, Unit>>>, Unit, string, Unit>)new PrintfFormat<FSharpFunc<long, FSharpFunc<long, FSharpFunc<string, Unit>>>, Unit, string, Unit, Tuple<long, long, string>>("Read message from database. id = %i, batch = %i, hash = %s"), Log.LogType.Verbose);
                // The wrapper is not a multi-argument optimized closure, so InvokeFast applies the
                // arguments one at a time: the Id through LogMessagePairBinder, the batch through
                // LogMessageBinder, and the hash through LogMessageWriter.
                FSharpFunc<long, long>.InvokeFast<string, Unit>(new MessageStorage.LogMessagePairBinder(log), message.Id, this.batch, messageHashForLogs);
                // Logging has already run synchronously; Zero only returns an async that completes
                // with unit.
                return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
            }
        }

        [Serializable]
        internal sealed partial class AsyncReturnHolder : FSharpFunc<AsyncActivation<Tuple<FSharpList<DialogMessage>, Tuple<long, long>>>, AsyncReturn>
        {
            /// <summary>
            /// Holds a list of messages paired with a pair of longs.
            /// </summary>
            [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
            public Tuple<FSharpList<DialogMessage>, Tuple<long, long>> value;

            /// <summary>
            /// Stores the tuple as given, without copying it.
            /// </summary>
            [DebuggerNonUserCode]
            internal AsyncReturnHolder(Tuple<FSharpList<DialogMessage>, Tuple<long, long>> value)
            {
                this.value = value;
            }
        }
    }
}

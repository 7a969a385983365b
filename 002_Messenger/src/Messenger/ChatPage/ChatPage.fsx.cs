/*
 * Shows the chat page's attachment menu and turns the user's pick into an optional Message, built
 * as a chain of F# async function objects. ActionSheetComputation reads the given labels through
 * ActionSheetSequence into an array and passes them to UI.ContextMenu.showAsync with a localized
 * cancel label. BindChoiceContinuation feeds the chosen string to ChoiceDelayFunc, which defers
 * PickMediaComputation until the async runs. PickMediaComputation compares the choice against
 * localized labels in a fixed order and yields Some message, None, or the async from
 * HandleNoIntent. Several other classes are continuations that finish an async at once with a
 * stored option, where a null option means None.
 */
namespace Messenger.ChatPage
{
    public static partial class ChatPage
    {
        /// <summary>
        /// Sequence that yields every string of actionSheet in order, run as a small state machine.
        /// State 0 means not started, 1 means an enumerator was just obtained, 2 means an item was
        /// produced and more may follow, and 3 means finished. ActionSheetComputation reads it
        /// fully with SeqModule.ToArray, so the array holds the same labels in the same order as
        /// the source.
        /// </summary>
        [global::System.Serializable()]
        [global::System.Runtime.CompilerServices.SpecialName()]
        [global::System.Runtime.InteropServices.StructLayout(global::System.Runtime.InteropServices.LayoutKind.Auto, CharSet = global::System.Runtime.InteropServices.CharSet.Auto)]
        [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Closure)]
        internal sealed class ActionSheetSequence : global::Microsoft.FSharp.Core.CompilerServices.GeneratedSequenceBase<string>
        {
            /// <summary>
            /// Source of the labels; it is never reassigned, so GetFreshEnumerator can start a new
            /// pass over the same input.
            /// </summary>
            public readonly global::System.Collections.Generic.IEnumerable<string> actionSheet;
            /// <summary>
            /// Enumerator over actionSheet. It is open only in states 1 and 2, and null before the
            /// first step and after the sequence finishes.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public global::System.Collections.Generic.IEnumerator<string> @enum;
            /// <summary>
            /// Position in the state machine; GenerateNext, Close and CheckClose all branch on it,
            /// so any new state must be handled in all three.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public int State;
            /// <summary>
            /// Label from the most recent successful step, exposed through LastGenerated; reset to
            /// null whenever the sequence ends.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public string current;

            /// <summary>
            /// The enumerator, pc and current arguments set the starting state. Every caller in
            /// this file passes null, 0 and null, so each new instance starts before the first
            /// label.
            /// </summary>
            public ActionSheetSequence(global::System.Collections.Generic.IEnumerable<string> actionSheet, global::System.Collections.Generic.IEnumerator<string> enumerator, int pc, string current)
            {
                this.actionSheet = actionSheet;
                this.@enum = enumerator;
                this.State = pc;
                this.current = current;
            }

            /// <summary>
            /// Advances by one item: it returns 1 with the item in current, or 0 when done. The
            /// next parameter is never assigned, so this sequence never hands off to another one.
            /// Trace for ["A","B"]: the first call (State 0) opens the enumerator, yields "A" and
            /// sets State 2. The second call yields "B". The third finds MoveNext false, disposes
            /// and returns 0. Any later call returns 0 at once.
            /// </summary>
            public override int GenerateNext(ref global::System.Collections.Generic.IEnumerable<string> next)
            {
                // Already finished: it keeps returning 0 without touching the disposed enumerator.
                if (this.State == 3)
                {
                    this.current = null;
                    return 0;
                }

                if (this.State != 1)
                {
                    // Only state 0 needs a new enumerator; in state 2 the existing one continues
                    // from where it stopped.
                    if (this.State != 2)
                    {
                        this.@enum = this.actionSheet.GetEnumerator();
                        this.State = 1;
                    }

                    // A false MoveNext, including on the very first call over an empty source,
                    // falls through to the finishing block below.
                    if ((this.@enum.MoveNext() == true))
                    {
                        var item = this.@enum.Current;
                        // State 2 tells the next call to resume with MoveNext instead of reopening
                        // the source.
                        this.State = 2;
                        this.current = item;
                        return 1;
                    }
                }

                // State is set to 3 before Dispose, so an exception from Dispose still leaves the
                // sequence finished and later calls return 0.
                this.State = 3;
                global::Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.Dispose<global::System.Collections.Generic.IEnumerator<string>>(this.@enum);
                this.@enum = null;
                this.State = 3;
                this.current = null;
                return 0;
            }

            /// <summary>
            /// Ends the sequence early, for example when a consumer stops before the last item. It
            /// disposes the enumerator when one may be open, and rethrows any exception from that
            /// Dispose only after the state is already finished.
            /// </summary>
            public override void Close()
            {
                global::System.Exception error = null;
                // Both branches set State to 3 before anything can throw, so this loop body runs
                // exactly once, even when Dispose fails.
                while (this.State != 3)
                {
                    try
                    {
                        // In state 0 no enumerator has been created yet, so there is nothing to
                        // dispose.
                        if (this.State != 0)
                        {
                            this.State = 3;
                            global::Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.Dispose<global::System.Collections.Generic.IEnumerator<string>>(this.@enum);
                        }

                        this.State = 3;
                        this.current = null;
                    }
                    catch (global::System.Exception error_E)
                    {
                        // A RuntimeWrappedException carries a thrown object that is not an
                        // Exception; unwrapping it keeps the inner object as the error to rethrow.
                        var wrapped = error_E is global::System.Runtime.CompilerServices.RuntimeWrappedException ? ((global::System.Runtime.CompilerServices.RuntimeWrappedException)error_E).WrappedException : error_E;
                        var exception = (global::System.Exception)wrapped;
                        error = exception;
                    }
                }

                // The error is raised only after cleanup, so the caller sees it with the sequence
                // already in state 3.
                if ((object)error != null)
                {
                    throw error;
                }
            }

            /// <summary>
            /// True only in states 1 and 2, where an enumerator may be open and Close has work to
            /// do. False before the first step and after finishing.
            /// </summary>
            public override bool CheckClose
            {
                get
                {
                    switch (this.State)
                    {
                        case 0:
                            return false;
                        case 3:
                            return false;
                        default:
                            return true;
                    }
                }
            }

            /// <summary>
            /// Item from the latest GenerateNext call that returned 1; null before the first item
            /// and after the end.
            /// </summary>
            public override string LastGenerated
            {
                [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
                get
                {
                    return this.current;
                }
            }

            /// <summary>
            /// Returns an independent instance in state 0 over the same source. Each enumeration
            /// therefore starts from the first label and never shares an enumerator with another
            /// pass.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public override global::System.Collections.Generic.IEnumerator<string> GetFreshEnumerator()
            {
                return new global::Messenger.ChatPage.ChatPage.ActionSheetSequence(this.actionSheet, null, 0, null);
            }
        }
        /// <summary>
        /// Async step that runs computation (the context-menu choice), passes the resulting string
        /// to binder, and lets the async that binder returns complete ctxt. ActionSheetComputation
        /// builds it with a ChoiceDelayFunc as binder.
        /// </summary>
        [global::System.Serializable()]
        internal sealed class BindChoiceContinuation : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Control.AsyncActivation<global::Microsoft.FSharp.Core.FSharpOption<global::Messenger.ChatPage.Model.Message>>, global::Microsoft.FSharp.Control.AsyncReturn>
        {
            /// <summary>
            /// Async that produces the chosen label; it is awaited only when Invoke runs.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public global::Microsoft.FSharp.Control.FSharpAsync<string> computation;
            /// <summary>
            /// Continuation from the chosen label to the final Message option.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public global::Microsoft.FSharp.Core.FSharpFunc<string, global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.FSharpOption<global::Messenger.ChatPage.Model.Message>>> binder;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal BindChoiceContinuation(global::Microsoft.FSharp.Control.FSharpAsync<string> computation, global::Microsoft.FSharp.Core.FSharpFunc<string, global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.FSharpOption<global::Messenger.ChatPage.Model.Message>>> binder)
            {
                this.computation = computation;
                this.binder = binder;
            }

            public override global::Microsoft.FSharp.Control.AsyncReturn Invoke(global::Microsoft.FSharp.Control.AsyncActivation<global::Microsoft.FSharp.Core.FSharpOption<global::Messenger.ChatPage.Model.Message>> ctxt)
            {
                return global::Microsoft.FSharp.Control.AsyncPrimitives.Bind<global::Microsoft.FSharp.Core.FSharpOption<global::Messenger.ChatPage.Model.Message>, string>(ctxt, this.computation, this.binder);
            }
        }
        /// <summary>
        /// Completes the async at once with the stored value, here Some AddMedia, without waiting
        /// on anything. The later continuation classes that hold only a value have the same shape
        /// and differ only in what their creator stores.
        /// </summary>
        [global::System.Serializable()]
        internal sealed class AddMediaContinuation : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Control.AsyncActivation<global::Microsoft.FSharp.Core.FSharpOption<global::Messenger.ChatPage.Model.Message>>, global::Microsoft.FSharp.Control.AsyncReturn>
        {
            /// <summary>
            /// Option handed to OnSuccess; a null reference is F#'s None.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public global::Microsoft.FSharp.Core.FSharpOption<global::Messenger.ChatPage.Model.Message> value;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal AddMediaContinuation(global::Microsoft.FSharp.Core.FSharpOption<global::Messenger.ChatPage.Model.Message> value)
            {
                this.value = value;
            }

            public override global::Microsoft.FSharp.Control.AsyncReturn Invoke(global::Microsoft.FSharp.Control.AsyncActivation<global::Microsoft.FSharp.Core.FSharpOption<global::Messenger.ChatPage.Model.Message>> ctxt)
            {
                // Resumes the waiting async with value as its result.
                return ctxt.OnSuccess(this.value);
            }
        }
        /// <summary>
        /// Function passed to Option.map over FilePicker.Current. When a picker is present,
        /// Option.map calls this to start file picking through pickFilesFunction; when there is
        /// none, it is skipped.
        /// </summary>
        [global::System.Serializable()]
        internal sealed class SendFileAction : global::Microsoft.FSharp.Core.FSharpFunc<global::Messenger.ChatPage.FilePicker.SendFileApi, global::Microsoft.FSharp.Core.Unit>
        {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal SendFileAction()
            {
            }

            public override global::Microsoft.FSharp.Core.Unit Invoke(global::Messenger.ChatPage.FilePicker.SendFileApi api)
            {
                // F# unit is represented by null, so this calls the pick function with the unit
                // argument.
                return api.pickFilesFunction.Invoke((global::Microsoft.FSharp.Core.Unit)null);
            }
        }
        /// <summary>
        /// Completes at once with the stored option. PickMediaComputation stores None here, so the
        /// documents branch itself produces no message.
        /// </summary>
        [global::System.Serializable()]
        internal sealed class DocumentPickContinuation : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Control.AsyncActivation<global::Microsoft.FSharp.Core.FSharpOption<global::Messenger.ChatPage.Model.Message>>, global::Microsoft.FSharp.Control.AsyncReturn>
        {
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public global::Microsoft.FSharp.Core.FSharpOption<global::Messenger.ChatPage.Model.Message> value;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal DocumentPickContinuation(global::Microsoft.FSharp.Core.FSharpOption<global::Messenger.ChatPage.Model.Message> value)
            {
                this.value = value;
            }

            public override global::Microsoft.FSharp.Control.AsyncReturn Invoke(global::Microsoft.FSharp.Control.AsyncActivation<global::Microsoft.FSharp.Core.FSharpOption<global::Messenger.ChatPage.Model.Message>> ctxt)
            {
                return ctxt.OnSuccess(this.value);
            }
        }
        /// <summary>
        /// Completes at once with the stored option; the gif branch of PickMediaComputation creates
        /// it with None.
        /// </summary>
        [global::System.Serializable()]
        internal sealed class GifUnsupportedContinuation : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Control.AsyncActivation<global::Microsoft.FSharp.Core.FSharpOption<global::Messenger.ChatPage.Model.Message>>, global::Microsoft.FSharp.Control.AsyncReturn>
        {
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public global::Microsoft.FSharp.Core.FSharpOption<global::Messenger.ChatPage.Model.Message> value;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal GifUnsupportedContinuation(global::Microsoft.FSharp.Core.FSharpOption<global::Messenger.ChatPage.Model.Message> value)
            {
                this.value = value;
            }

            public override global::Microsoft.FSharp.Control.AsyncReturn Invoke(global::Microsoft.FSharp.Control.AsyncActivation<global::Microsoft.FSharp.Core.FSharpOption<global::Messenger.ChatPage.Model.Message>> ctxt)
            {
                return ctxt.OnSuccess(this.value);
            }
        }
        /// <summary>
        /// Completes at once with the stored option; the location branch creates it with Some
        /// SendLocation.
        /// </summary>
        [global::System.Serializable()]
        internal sealed class SendLocationContinuation : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Control.AsyncActivation<global::Microsoft.FSharp.Core.FSharpOption<global::Messenger.ChatPage.Model.Message>>, global::Microsoft.FSharp.Control.AsyncReturn>
        {
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public global::Microsoft.FSharp.Core.FSharpOption<global::Messenger.ChatPage.Model.Message> value;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal SendLocationContinuation(global::Microsoft.FSharp.Core.FSharpOption<global::Messenger.ChatPage.Model.Message> value)
            {
                this.value = value;
            }

            public override global::Microsoft.FSharp.Control.AsyncReturn Invoke(global::Microsoft.FSharp.Control.AsyncActivation<global::Microsoft.FSharp.Core.FSharpOption<global::Messenger.ChatPage.Model.Message>> ctxt)
            {
                return ctxt.OnSuccess(this.value);
            }
        }
        /// <summary>
        /// Completes at once with the stored option; the poll branch of PickMediaComputation
        /// creates it with None.
        /// </summary>
        [global::System.Serializable()]
        internal sealed class PollUnsupportedContinuation : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Control.AsyncActivation<global::Microsoft.FSharp.Core.FSharpOption<global::Messenger.ChatPage.Model.Message>>, global::Microsoft.FSharp.Control.AsyncReturn>
        {
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public global::Microsoft.FSharp.Core.FSharpOption<global::Messenger.ChatPage.Model.Message> value;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal PollUnsupportedContinuation(global::Microsoft.FSharp.Core.FSharpOption<global::Messenger.ChatPage.Model.Message> value)
            {
                this.value = value;
            }

            public override global::Microsoft.FSharp.Control.AsyncReturn Invoke(global::Microsoft.FSharp.Control.AsyncActivation<global::Microsoft.FSharp.Core.FSharpOption<global::Messenger.ChatPage.Model.Message>> ctxt)
            {
                return ctxt.OnSuccess(this.value);
            }
        }
        /// <summary>
        /// Body of the async for one chosen label. It compares menu with localized labels in a
        /// fixed order and returns the async of the first branch that matches. The order is
        /// photo-or-video or gallery photo, then documents, gif, location and poll, and finally
        /// HandleNoIntent for any other string. Because the tests run in this order, if two
        /// resources held the same text, the earlier branch would win.
        /// </summary>
        [global::System.Serializable()]
        internal sealed class PickMediaComputation : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.FSharpOption<global::Messenger.ChatPage.Model.Message>>>
        {
            /// <summary>
            /// Label the user picked, as produced by the context-menu async.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public string menu;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal PickMediaComputation(string menu)
            {
                this.menu = menu;
            }

            public override global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.FSharpOption<global::Messenger.ChatPage.Model.Message>> Invoke(global::Microsoft.FSharp.Core.Unit unitVar)
            {
                // MatchFirst(label) returns a function of the menu string, and a non-null result
                // (not None) counts as a match. Either media label leads to the same AddMedia
                // message.
                if (global::Messenger.ChatPage.ChatPage.MatchFirst(global::Localization.Resources.ChatPage_PhotoOrVideo).Invoke(this.menu) != null
                    || global::Messenger.ChatPage.ChatPage.MatchFirst(global::Localization.Resources.ChatPage_GalleryPhoto).Invoke(this.menu) != null)
                {
                    var addMedia = global::Messenger.ChatPage.Model.Message.AddMedia;
                    return global::Microsoft.FSharp.Control.AsyncPrimitives.MakeAsync<global::Microsoft.FSharp.Core.FSharpOption<global::Messenger.ChatPage.Model.Message>>((global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Control.AsyncActivation<global::Microsoft.FSharp.Core.FSharpOption<global::Messenger.ChatPage.Model.Message>>, global::Microsoft.FSharp.Control.AsyncReturn>)new global::Messenger.ChatPage.ChatPage.AddMediaContinuation(global::Microsoft.FSharp.Core.FSharpOption<global::Messenger.ChatPage.Model.Message>.Some(addMedia)));
                }
                else
                {
                    // Checked only after both media labels failed to match.
                    var documents = global::Messenger.ChatPage.ChatPage.MatchFirst(global::Localization.Resources.ChatPage_Documents).Invoke(this.menu);
                    if ((documents != null))
                    {
                        // Starts the file picker when one is registered. The message for picked
                        // files is not produced in this method, so this branch then yields None.
                        var pickResult = global::Microsoft.FSharp.Core.OptionModule.Map<global::Messenger.ChatPage.FilePicker.SendFileApi, global::Microsoft.FSharp.Core.Unit>((global::Microsoft.FSharp.Core.FSharpFunc<global::Messenger.ChatPage.FilePicker.SendFileApi, global::Microsoft.FSharp.Core.Unit>)new global::Messenger.ChatPage.ChatPage.SendFileAction(), global::Messenger.ChatPage.FilePicker.Current);
                        return global::Microsoft.FSharp.Control.AsyncPrimitives.MakeAsync<global::Microsoft.FSharp.Core.FSharpOption<global::Messenger.ChatPage.Model.Message>>((global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Control.AsyncActivation<global::Microsoft.FSharp.Core.FSharpOption<global::Messenger.ChatPage.Model.Message>>, global::Microsoft.FSharp.Control.AsyncReturn>)new global::Messenger.ChatPage.ChatPage.DocumentPickContinuation((global::Microsoft.FSharp.Core.FSharpOption<global::Messenger.ChatPage.Model.Message>)null));
                    }
                    else
                    {
                        var gif = global::Messenger.ChatPage.ChatPage.MatchFirst(global::Localization.Resources.ChatPage_Gif).Invoke(this.menu);
                        if ((gif != null))
                        {
                            var alert = global::Xamarin.Forms.Application.Current.MainPage.DisplayAlert("Oops", "not implemented", "Ok");
                            return global::Microsoft.FSharp.Control.AsyncPrimitives.MakeAsync<global::Microsoft.FSharp.Core.FSharpOption<global::Messenger.ChatPage.Model.Message>>((global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Control.AsyncActivation<global::Microsoft.FSharp.Core.FSharpOption<global::Messenger.ChatPage.Model.Message>>, global::Microsoft.FSharp.Control.AsyncReturn>)new global::Messenger.ChatPage.ChatPage.GifUnsupportedContinuation((global::Microsoft.FSharp.Core.FSharpOption<global::Messenger.ChatPage.Model.Message>)null));
                        }
                        else
                        {
                            var location = global::Messenger.ChatPage.ChatPage.MatchFirst(global::Localization.Resources.ChatPage_Location).Invoke(this.menu);
                            if ((location != null))
                            {
                                // Location needs no further input here; the branch yields Some
                                // SendLocation at once.
                                return global::Microsoft.FSharp.Control.AsyncPrimitives.MakeAsync<global::Microsoft.FSharp.Core.FSharpOption<global::Messenger.ChatPage.Model.Message>>((global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Control.AsyncActivation<global::Microsoft.FSharp.Core.FSharpOption<global::Messenger.ChatPage.Model.Message>>, global::Microsoft.FSharp.Control.AsyncReturn>)new global::Messenger.ChatPage.ChatPage.SendLocationContinuation(global::Microsoft.FSharp.Core.FSharpOption<global::Messenger.ChatPage.Model.Message>.Some(global::Messenger.ChatPage.Model.Message.SendLocation)));
                            }
                            else
                            {
                                var poll = global::Messenger.ChatPage.ChatPage.MatchFirst(global::Localization.Resources.ChatPage_Poll).Invoke(this.menu);
                                if ((poll != null))
                                {
                                    var alert = global::Xamarin.Forms.Application.Current.MainPage.DisplayAlert("Oops", "not implemented", "Ok");
                                    return global::Microsoft.FSharp.Control.AsyncPrimitives.MakeAsync<global::Microsoft.FSharp.Core.FSharpOption<global::Messenger.ChatPage.Model.Message>>((global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Control.AsyncActivation<global::Microsoft.FSharp.Core.FSharpOption<global::Messenger.ChatPage.Model.Message>>, global::Microsoft.FSharp.Control.AsyncReturn>)new global::Messenger.ChatPage.ChatPage.PollUnsupportedContinuation((global::Microsoft.FSharp.Core.FSharpOption<global::Messenger.ChatPage.Model.Message>)null));
                                }
                                else
                                {
                                    // Fallback for any string that matched none of the labels
                                    // above. HandleNoIntent receives the raw menu string and a
                                    // null second argument, and its async becomes this
                                    // computation's result.
                                    return global::Messenger.ChatPage.ChatPage.HandleNoIntent(this.menu, null);
                                }
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Binder used by BindChoiceContinuation. It wraps PickMediaComputation in the default
        /// async builder's Delay, so the label tests and side effects such as opening the file
        /// picker happen only when the async executes, not when it is built.
        /// </summary>
        [global::System.Serializable()]
        internal sealed class ChoiceDelayFunc : global::Microsoft.FSharp.Core.FSharpFunc<string, global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.FSharpOption<global::Messenger.ChatPage.Model.Message>>>
        {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal ChoiceDelayFunc()
            {
            }

            public override global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.FSharpOption<global::Messenger.ChatPage.Model.Message>> Invoke(string menu)
            {
                // A new PickMediaComputation is created for each chosen label, so no state carries
                // over between menu uses.
                return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<global::Microsoft.FSharp.Core.FSharpOption<global::Messenger.ChatPage.Model.Message>>((global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.FSharpOption<global::Messenger.ChatPage.Model.Message>>>)new global::Messenger.ChatPage.ChatPage.PickMediaComputation(menu));
            }
        }
        /// <summary>
        /// Entry async for the attachment menu. When run, it shows the labels from actionSheet with
        /// the localized cancel text, waits for the choice, and resolves to the Message option
        /// chosen by PickMediaComputation.
        /// </summary>
        [global::System.Serializable()]
        internal sealed class ActionSheetComputation : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.FSharpOption<global::Messenger.ChatPage.Model.Message>>>
        {
            /// <summary>
            /// Labels to show; they are read again on each Invoke through a fresh
            /// ActionSheetSequence.
            /// </summary>
            public global::System.Collections.Generic.IEnumerable<string> actionSheet;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal ActionSheetComputation(global::System.Collections.Generic.IEnumerable<string> actionSheet)
            {
                this.actionSheet = actionSheet;
            }

            public override global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.FSharpOption<global::Messenger.ChatPage.Model.Message>> Invoke(global::Microsoft.FSharp.Core.Unit unitVar)
            {
                // ToArray reads every label before showAsync is called, and the cancel label is
                // passed separately. Whatever string showAsync produces goes through the same
                // matching as any other choice.
                global::Microsoft.FSharp.Control.FSharpAsync<string> menu = UI.ContextMenu.showAsync(global::Microsoft.FSharp.Collections.SeqModule.ToArray<string>((global::System.Collections.Generic.IEnumerable<string>)new global::Messenger.ChatPage.ChatPage.ActionSheetSequence(this.actionSheet, null, 0, null)), global::Localization.Resources.ChatPage_Cancel);
                // Stateless binder; each invocation builds its own deferred computation for the
                // given label.
                global::Microsoft.FSharp.Core.FSharpFunc<string, global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.FSharpOption<global::Messenger.ChatPage.Model.Message>>> binder = new global::Messenger.ChatPage.ChatPage.ChoiceDelayFunc();
                // Nothing is awaited here; BindChoiceContinuation awaits menu and calls binder
                // when the returned async runs.
                return global::Microsoft.FSharp.Control.AsyncPrimitives.MakeAsync<global::Microsoft.FSharp.Core.FSharpOption<global::Messenger.ChatPage.Model.Message>>((global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Control.AsyncActivation<global::Microsoft.FSharp.Core.FSharpOption<global::Messenger.ChatPage.Model.Message>>, global::Microsoft.FSharp.Control.AsyncReturn>)new global::Messenger.ChatPage.ChatPage.BindChoiceContinuation(menu, binder));
            }
        }
        /// <summary>
        /// Returns Some unit when the input equals ExpectedValue and None otherwise. C# string ==
        /// is ordinal and case-sensitive: with ExpectedValue "Poll", the input "Poll" gives Some ()
        /// and "poll" gives None, and two nulls also match.
        /// </summary>
        [global::System.Serializable()]
        internal sealed class MatchStringFunc : global::Microsoft.FSharp.Core.FSharpFunc<string, global::Microsoft.FSharp.Core.FSharpOption<global::Microsoft.FSharp.Core.Unit>>
        {
            /// <summary>
            /// Value fixed at construction; each call compares against it without changing it.
            /// </summary>
            public readonly string ExpectedValue;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal MatchStringFunc(string v)
            {
                this.ExpectedValue = v;
            }

            public override global::Microsoft.FSharp.Core.FSharpOption<global::Microsoft.FSharp.Core.Unit> Invoke(string str)
            {
                if ((this.ExpectedValue == str))
                {
                    return global::Microsoft.FSharp.Core.FSharpOption<global::Microsoft.FSharp.Core.Unit>.Some((global::Microsoft.FSharp.Core.Unit)null);
                }
                else
                {
                    return (global::Microsoft.FSharp.Core.FSharpOption<global::Microsoft.FSharp.Core.Unit>)null;
                }
            }
        }
        /// <summary>
        /// Completes at once with whatever option it was created with, doing no other work.
        /// </summary>
        [global::System.Serializable()]
        internal sealed class EmptyResultContinuation : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Control.AsyncActivation<global::Microsoft.FSharp.Core.FSharpOption<global::Messenger.ChatPage.Model.Message>>, global::Microsoft.FSharp.Control.AsyncReturn>
        {
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public global::Microsoft.FSharp.Core.FSharpOption<global::Messenger.ChatPage.Model.Message> value;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal EmptyResultContinuation(global::Microsoft.FSharp.Core.FSharpOption<global::Messenger.ChatPage.Model.Message> value)
            {
                this.value = value;
            }

            public override global::Microsoft.FSharp.Control.AsyncReturn Invoke(global::Microsoft.FSharp.Control.AsyncActivation<global::Microsoft.FSharp.Core.FSharpOption<global::Messenger.ChatPage.Model.Message>> ctxt)
            {
                return ctxt.OnSuccess(this.value);
            }
        }
        /// <summary>
        /// Completes at once with the option AttachDatabaseChoice computed from the yes/no answer.
        /// </summary>
        [global::System.Serializable()]
        internal sealed class AttachDatabaseContinuation : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Control.AsyncActivation<global::Microsoft.FSharp.Core.FSharpOption<global::Messenger.ChatPage.Model.Message>>, global::Microsoft.FSharp.Control.AsyncReturn>
        {
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public global::Microsoft.FSharp.Core.FSharpOption<global::Messenger.ChatPage.Model.Message> value;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal AttachDatabaseContinuation(global::Microsoft.FSharp.Core.FSharpOption<global::Messenger.ChatPage.Model.Message> value)
            {
                this.value = value;
            }

            public override global::Microsoft.FSharp.Control.AsyncReturn Invoke(global::Microsoft.FSharp.Control.AsyncActivation<global::Microsoft.FSharp.Core.FSharpOption<global::Messenger.ChatPage.Model.Message>> ctxt)
            {
                return ctxt.OnSuccess(this.value);
            }
        }
        /// <summary>
        /// Maps a yes/no answer to a message: true gives Some AttachDatabase and false gives None,
        /// inside an async that completes at once. Its type fits the binder slot of
        /// BindBoolContinuation.
        /// </summary>
        [global::System.Serializable()]
        internal sealed class AttachDatabaseChoice : global::Microsoft.FSharp.Core.FSharpFunc<bool, global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.FSharpOption<global::Messenger.ChatPage.Model.Message>>>
        {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal AttachDatabaseChoice()
            {
            }

            public override global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.FSharpOption<global::Messenger.ChatPage.Model.Message>> Invoke(bool confirmed)
            {
                // Anything other than true, which for a bool means only false, yields None.
                var result = confirmed == true ? global::Microsoft.FSharp.Core.FSharpOption<global::Messenger.ChatPage.Model.Message>.Some(global::Messenger.ChatPage.Model.Message.AttachDatabase) : (global::Microsoft.FSharp.Core.FSharpOption<global::Messenger.ChatPage.Model.Message>)null;
                return global::Microsoft.FSharp.Control.AsyncPrimitives.MakeAsync<global::Microsoft.FSharp.Core.FSharpOption<global::Messenger.ChatPage.Model.Message>>((global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Control.AsyncActivation<global::Microsoft.FSharp.Core.FSharpOption<global::Messenger.ChatPage.Model.Message>>, global::Microsoft.FSharp.Control.AsyncReturn>)new global::Messenger.ChatPage.ChatPage.AttachDatabaseContinuation(result));
            }
        }
        /// <summary>
        /// Same pattern as BindChoiceContinuation, but for a boolean computation. It runs the
        /// computation, passes the bool to binder, and lets binder's async finish ctxt.
        /// </summary>
        [global::System.Serializable()]
        internal sealed class BindBoolContinuation : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Control.AsyncActivation<global::Microsoft.FSharp.Core.FSharpOption<global::Messenger.ChatPage.Model.Message>>, global::Microsoft.FSharp.Control.AsyncReturn>
        {
            /// <summary>
            /// Async that produces the yes/no answer; it runs only when Invoke is called.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public global::Microsoft.FSharp.Control.FSharpAsync<bool> computation;
            /// <summary>
            /// Continuation from the answer to the Message option, for example an
            /// AttachDatabaseChoice.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public global::Microsoft.FSharp.Core.FSharpFunc<bool, global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.FSharpOption<global::Messenger.ChatPage.Model.Message>>> binder;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal BindBoolContinuation(global::Microsoft.FSharp.Control.FSharpAsync<bool> computation, global::Microsoft.FSharp.Core.FSharpFunc<bool, global::Microsoft.FSharp.Control.FSharpAsync<global::Microsoft.FSharp.Core.FSharpOption<global::Messenger.ChatPage.Model.Message>>> binder)
            {
                this.computation = computation;
                this.binder = binder;
            }

            public override global::Microsoft.FSharp.Control.AsyncReturn Invoke(global::Microsoft.FSharp.Control.AsyncActivation<global::Microsoft.FSharp.Core.FSharpOption<global::Messenger.ChatPage.Model.Message>> ctxt)
            {
                return global::Microsoft.FSharp.Control.AsyncPrimitives.Bind<global::Microsoft.FSharp.Core.FSharpOption<global::Messenger.ChatPage.Model.Message>, bool>(ctxt, this.computation, this.binder);
            }
        }
        /// <summary>
        /// Completes at once with the stored option, typically None for a dismissed prompt; the
        /// value comes entirely from its creator.
        /// </summary>
        [global::System.Serializable()]
        internal sealed class CancelledResultContinuation : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Control.AsyncActivation<global::Microsoft.FSharp.Core.FSharpOption<global::Messenger.ChatPage.Model.Message>>, global::Microsoft.FSharp.Control.AsyncReturn>
        {
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public global::Microsoft.FSharp.Core.FSharpOption<global::Messenger.ChatPage.Model.Message> value;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal CancelledResultContinuation(global::Microsoft.FSharp.Core.FSharpOption<global::Messenger.ChatPage.Model.Message> value)
            {
                this.value = value;
            }

            public override global::Microsoft.FSharp.Control.AsyncReturn Invoke(global::Microsoft.FSharp.Control.AsyncActivation<global::Microsoft.FSharp.Core.FSharpOption<global::Messenger.ChatPage.Model.Message>> ctxt)
            {
                return ctxt.OnSuccess(this.value);
            }
        }
        /// <summary>
        /// Completes at once with the stored option; like the other value holders, it adds no logic
        /// of its own.
        /// </summary>
        [global::System.Serializable()]
        internal sealed class DefaultResultContinuation : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Control.AsyncActivation<global::Microsoft.FSharp.Core.FSharpOption<global::Messenger.ChatPage.Model.Message>>, global::Microsoft.FSharp.Control.AsyncReturn>
        {
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public global::Microsoft.FSharp.Core.FSharpOption<global::Messenger.ChatPage.Model.Message> value;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal DefaultResultContinuation(global::Microsoft.FSharp.Core.FSharpOption<global::Messenger.ChatPage.Model.Message> value)
            {
                this.value = value;
            }

            public override global::Microsoft.FSharp.Control.AsyncReturn Invoke(global::Microsoft.FSharp.Control.AsyncActivation<global::Microsoft.FSharp.Core.FSharpOption<global::Messenger.ChatPage.Model.Message>> ctxt)
            {
                return ctxt.OnSuccess(this.value);
            }
        }
        [global::System.Serializable()]
        internal sealed partial class EmptyMessageSuccess : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Control.AsyncActivation<global::Microsoft.FSharp.Core.FSharpOption<global::Messenger.ChatPage.Model.Message>>, global::Microsoft.FSharp.Control.AsyncReturn>
        {
            /// <summary>
            /// Option this success function carries, stored in the same way as in the other
            /// continuations; null stands for None.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public global::Microsoft.FSharp.Core.FSharpOption<global::Messenger.ChatPage.Model.Message> value;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal EmptyMessageSuccess(global::Microsoft.FSharp.Core.FSharpOption<global::Messenger.ChatPage.Model.Message> value)
            {
                this.value = value;
            }
        }
    }
}

/*
 * Builds a deferred async workflow that starts an outgoing call from the chat page and yields the
 * message the page should dispatch next. It first requests the call permission, then, unless the
 * caller turns it off, asks the user to confirm with a dialog naming the peer, and finally creates
 * the outgoing call. Success yields a navigation message to the call screen. A permission error, a
 * declined dialog or any call-creation error yields None instead. The dialog's answer reaches the
 * later call step through a mutable ref cell that both closures capture.
 */
using System;
using Localization;
using Resources = global::Localization.Resources;
using Messenger.Platform;
using Messenger.Platform.Calls;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using static Messenger.ChatPage.Model.Message;
using static UI.Alert;

namespace Messenger.ChatPage
{
    public static partial class ChatPage
    {
        /// <summary>
        /// Returns Some(navigate message) only when permission is granted, the user is sure and the
        /// call is created; every other path returns None. disableAreYouSure set to true skips the
        /// confirmation dialog and treats the user as already sure.
        /// </summary>
        internal static
            FSharpAsync<FSharpOption<Messenger.ChatPage.Model.Message>>
            begin_call(bool disableAreYouSure, Models.ChatPage.Model model)
        {
            // All steps are chained through this one builder, so later steps run only after the
            // earlier awaited step completes.
            var asyncBuilder = ExtraTopLevelOperators.DefaultAsyncBuilder;
            // Delay means nothing runs, not even the permission request, until the returned async
            // is actually started.
            return asyncBuilder.Delay(
                FuncConvert.FromFunc(
                    delegate (Unit unitVar)
                    {
                        // Permission comes first, so a refusal ends the workflow before any dialog
                        // or network call happens.
                        var computation1 = Permissions.requestPermission.Invoke(Permissions.Permission.Call);
                        return asyncBuilder.Bind(
                            computation1,
                            FuncConvert.FromFunc(
                                delegate (FSharpResult<Unit, Permissions.RequestError> _arg66)
                                {
                                    // An error result is only traced to the log; no alert is shown
                                    // to the user here.
                                    if (_arg66.IsError)
                                    {
                                        var x2 = _arg66.ErrorValue;
                                        // Formats the error with %A and writes it at trace level
                                        // under the page tag.
                                        Log.kprintf<FSharpFunc<Permissions.RequestError, Unit>>(
                                            ChatPage.Tag,
                                            new PrintfFormat<FSharpFunc<Permissions.RequestError, Unit>, Unit, string, Unit, Permissions.RequestError>("Permission restricted: %A"),
                                            Log.LogType.Trace).Invoke(x2);
                                        // In F#, None is represented as null, so this returns None
                                        // to the caller.
                                        FSharpOption<Messenger.ChatPage.Model.Message> value = null;
                                        return asyncBuilder.Return(value);
                                    }
                                    else
                                    {
                                        // An empty full name is replaced by the localized unknown
                                        // label, so the dialog never shows a blank peer; for
                                        // example, Fullname "" shows ChatPage_Unknown.
                                        var peerName =
                                            string.Equals(model.peerData.Title.Fullname, string.Empty)
                                                ? Resources.ChatPage_Unknown
                                                : model.peerData.Title.Fullname;
                                        // A shared mutable cell, since the dialog callback and the
                                        // later call step are separate closures. It starts at true
                                        // when the dialog is skipped and at false otherwise, so a
                                        // dialog that never sets it counts as a refusal.
                                        var isUserSure = new FSharpRef<bool>(disableAreYouSure);
                                        FSharpAsync<Unit> request;
                                        // The dialog is built only when confirmation is wanted;
                                        // otherwise request is an empty step that completes at
                                        // once.
                                        if (!disableAreYouSure)
                                        {
                                            // The peer name fills the placeholder of the localized
                                            // are-you-sure text.
                                            var text_of_sure = string.Format(Resources.ChatPage_AreYouSure, peerName);
                                            var computation2 =
                                                asyncBuilder.Bind(
                                                    confirm(Resources.ChatPage_AreYouSureTitle, text_of_sure, Resources.ChatPage_AreYouSureYes, Resources.ChatPage_AreYouSureNo),
                                                    FuncConvert.FromFunc(
                                                        delegate (bool r)
                                                        {
                                                            // Stores the dialog's bool answer; the value is read
                                                            // later in computation3, not returned from here.
                                                            isUserSure.contents = r;
                                                            return asyncBuilder.Zero();
                                                        }));
                                            request = computation2;
                                        }
                                        else
                                        {
                                            // Zero is a no-op async, so askUser can always be
                                            // bound below whether or not a dialog was shown.
                                            request = asyncBuilder.Zero();
                                        }
                                        var askUser = request;
                                        // Wrapped in Delay so isUserSure is read only after
                                        // askUser has finished and stored the answer, not when
                                        // this value is built.
                                        var computation3 =
                                            asyncBuilder.Delay(
                                                FuncConvert.FromFunc(
                                                    delegate (Unit unitVar1)
                                                    {
                                                        // false here means the user declined, because the
                                                        // skip case started the cell at true.
                                                        if (isUserSure.contents)
                                                        {
                                                            // Creates the outgoing call for this chat, passing
                                                            // the chat id as an int together with false; its
                                                            // result is handled by callback5.
                                                            var outgoingCall = CallManager.CallInitializer.createOutgoing((int)model.chatId, false);
                                                            var callback5 =
                                                                FuncConvert.FromFunc(
                                                                    delegate (FSharpResult<Tuple<string, CallsApi.CallInfo>, CallsApi.CreateCallError> _arg68)
                                                                    {
                                                                        // Each error case shows an alert and, once it is
                                                                        // dismissed, returns None; the page stays where it
                                                                        // is.
                                                                        if (_arg68.IsError)
                                                                        {
                                                                            // The tag picks which localized error text is shown.
                                                                            // All cases share the same title and OK label.
                                                                            switch (_arg68.ErrorValue.Tag)
                                                                            {
                                                                                case CallsApi.CreateCallError.Tags.NoConnectionError:
                                                                                    {
                                                                                        // computation5 runs only after the alert is
                                                                                        // dismissed, because it is bound after show.
                                                                                        var computation4 = show(Resources.ChatPage_MakeCallErrorTitle, Resources.ChatPage_MakeCallErrorNoConnectionError, Resources.ChatPage_MakeCallErrorOk);
                                                                                        var computation5 = asyncBuilder.Return<FSharpOption<Messenger.ChatPage.Model.Message>>(null);
                                                                                        return asyncBuilder.Bind(computation4, FuncConvert.FromFunc(delegate (Unit a1) { return computation5; }));
                                                                                    }
                                                                                case CallsApi.CreateCallError.Tags.CallInfoError:
                                                                                    {
                                                                                        var computation4 = show(Resources.ChatPage_MakeCallErrorTitle, Resources.ChatPage_MakeCallErrorCallInfoError, Resources.ChatPage_MakeCallErrorOk);
                                                                                        var computation5 = asyncBuilder.Return<FSharpOption<Messenger.ChatPage.Model.Message>>(null);
                                                                                        return asyncBuilder.Bind(computation4, FuncConvert.FromFunc(delegate (Unit a1) { return computation5; }));
                                                                                    }
                                                                                case CallsApi.CreateCallError.Tags.CallApiError:
                                                                                    {
                                                                                        var computation4 = show(Resources.ChatPage_MakeCallErrorTitle, Resources.ChatPage_MakeCallErrorCallApiError, Resources.ChatPage_MakeCallErrorOk);
                                                                                        var computation5 = asyncBuilder.Return<FSharpOption<Messenger.ChatPage.Model.Message>>(null);
                                                                                        return asyncBuilder.Bind(computation4, FuncConvert.FromFunc(delegate (Unit a1) { return computation5; }));
                                                                                    }
                                                                                case CallsApi.CreateCallError.Tags.ServerError:
                                                                                    {
                                                                                        var computation4 = show(Resources.ChatPage_MakeCallErrorTitle, Resources.ChatPage_MakeCallErrorServerError, Resources.ChatPage_MakeCallErrorOk);
                                                                                        var computation5 = asyncBuilder.Return<FSharpOption<Messenger.ChatPage.Model.Message>>(null);
                                                                                        return asyncBuilder.Bind(computation4, FuncConvert.FromFunc(delegate (Unit a1) { return computation5; }));
                                                                                    }
                                                                                // Unlike the other cases, this uses confirm with OK
                                                                                // and stop-call buttons. The bool answer is bound
                                                                                // but not used, and the result is None whichever
                                                                                // button is pressed.
                                                                                case CallsApi.CreateCallError.Tags.AlreadyHaveCall:
                                                                                    {
                                                                                        var computation4 = confirm(Resources.ChatPage_MakeCallErrorTitle, Resources.ChatPage_MakeCallErrorAlreadyHaveCall, Resources.ChatPage_MakeCallErrorOk, Resources.ChatPage_MakeCallErrorStopCall);
                                                                                        var computation5 = asyncBuilder.Return<FSharpOption<Messenger.ChatPage.Model.Message>>(null);
                                                                                        return asyncBuilder.Bind(computation4, FuncConvert.FromFunc(delegate (bool a1) { return computation5; }));
                                                                                    }
                                                                                case CallsApi.CreateCallError.Tags.Other:
                                                                                    {
                                                                                        var computation4 = show(Resources.ChatPage_MakeCallErrorTitle, Resources.ChatPage_MakeCallErrorMessage, Resources.ChatPage_MakeCallErrorOk);
                                                                                        var computation5 = asyncBuilder.Return<FSharpOption<Messenger.ChatPage.Model.Message>>(null);
                                                                                        return asyncBuilder.Bind(computation4, FuncConvert.FromFunc(delegate (Unit a1) { return computation5; }));
                                                                                    }
                                                                            }
                                                                            // Reached only for an error tag none of the cases
                                                                            // above handle; no alert is shown and the result is
                                                                            // None.
                                                                            FSharpOption<Messenger.ChatPage.Model.Message> none = null;
                                                                            return asyncBuilder.Return(none);
                                                                        }
                                                                        else
                                                                        {
                                                                            // Audio is switched active just before navigation is
                                                                            // requested, and only on success.
                                                                            AudioManager.impl.Value.setActive.Invoke(true);
                                                                            // The tuple from call creation supplies both the
                                                                            // string and the call info for the call screen page.
                                                                            var value = NewNavigate(AppPage.NewCallScreen(_arg68.ResultValue.Item1, _arg68.ResultValue.Item2), true);
                                                                            FSharpOption<Messenger.ChatPage.Model.Message> message = FSharpOption<Messenger.ChatPage.Model.Message>.Some(value);
                                                                            return asyncBuilder.Return(message);
                                                                        }
                                                                    });
                                                            // Runs the call creation and passes its result to
                                                            // callback5, whose async result becomes the result
                                                            // of the whole workflow.
                                                            return asyncBuilder.Bind(outgoingCall, callback5);
                                                        }
                                                        else
                                                        {
                                                            // The user declined, so no call is created and
                                                            // nothing is shown.
                                                            FSharpOption<Messenger.ChatPage.Model.Message> message = null;
                                                            return asyncBuilder.Return(message);
                                                        }
                                                    }));
                                        // Order matters: the dialog (or the no-op) completes
                                        // first, then computation3 reads the stored answer.
                                        return asyncBuilder.Bind(askUser, FuncConvert.FromFunc(delegate (Unit unitVar0) { return computation3; }));
                                    }
                                }));
                    }));
        }
    }
}

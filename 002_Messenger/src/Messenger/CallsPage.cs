/*
 * Connects the calls screen to a Fabulous message loop. init attaches handlers to two static event
 * streams that turn call-list and avatar updates into Message values dispatched on the main
 * thread. It returns disposables created from those streams. convert turns a chosen action label
 * for a call id into an async that deletes the call and shows an alert on failure.
 * HandleCreateCallError logs a failed call creation and shows an alert for two of its cases, and
 * CreateDateLabel and FormatCallDate build a list header for an integer date.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Fabulous;
using Fabulous.Messenger.FastList;
using Fabulous.XamarinForms;
using Localization;
using Messenger.Core;
using Messenger.Models.Calls;
using Messenger.Platform.Calls;
using Messenger.Shared;
using Messenger.Shared.Storage.Types;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using MtProto.Api.Scheme.Common;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace Messenger
{
    public static partial class CallsPage
    {
        /// <summary>
        /// Passed as the log tag by every log call in this class.
        /// </summary>
        internal const string Tag = "Messenger/CallsPage";

        /// <summary>
        /// Static, so every init call attaches its handler to the same stream; each list received
        /// becomes a CallsChanged message.
        /// </summary>
        internal static EventStream<IEnumerable<Call>>
            callStream = new EventStream<IEnumerable<Call>>();

        /// <summary>
        /// Payload is peer id, then a nested tuple of optional avatar location, downloading flag
        /// and optional old path, unpacked in that order at the subscription below.
        /// </summary>
        internal static EventStream<Tuple<long, Tuple<FSharpOption<InputFileLocation>, bool, FSharpOption<string>>>>
            avatarStream = new EventStream<Tuple<long, Tuple<FSharpOption<InputFileLocation>, bool, FSharpOption<string>>>>();

        /// <summary>
        /// Always returns an empty command list plus two disposables; the actual subscribing
        /// happens inside f, which runs asynchronously after init has returned.
        /// </summary>
        public static Tuple<FSharpList<FSharpFunc<FSharpFunc<O, Unit>, Unit>>, FSharpList<IDisposable>> init<O>(
            FSharpFunc<Message, Unit> dispatch)
        {
            async Task f()
            {
                // Awaited before any handler is attached, so neither stream is handled by this
                // subscriber until the permission request completes.
                var permint = await DeviceUtils.ensurePermission(new Permissions.PhoneCallLog());

                // Captured once and shared by both handlers, so dispatch runs on the main thread
                // whichever thread raises a stream event.
                var dispatcher = DeviceUtils.MainThreadDispatcher();

                void callsHandler(IEnumerable<Call> calls)
                {
                    dispatcher.BeginInvokeOnMainThread(() => dispatch.Invoke(Message.NewCallsChanged(calls)));
                }

                callStream.onEvent += callsHandler;

                // Resolves a preview path only when a location is present and no download is in
                // progress. For example, with Some location, downloading false and an Ok result
                // "p", it dispatches UpdateAvatar(peer_id, Some "p"); with downloading true it
                // dispatches UpdateAvatar(peer_id, None).
                async Task avatarHandler(
                    long peer_id,
                    FSharpOption<InputFileLocation> big_avatar_loc,
                    bool downloading,
                    FSharpOption<string> old_path
                )
                {
                    FSharpOption<string> path;
                    // An F# option None arrives here as null, so this test means the location is
                    // Some.
                    if (big_avatar_loc != null && !downloading)
                    {
                        Log.kprintf<Unit>(Tag, new PrintfFormat<Unit, Unit, string, Unit, Unit>("New photo from profile update"), Log.LogType.Info);
                        var avatar = await Chats.getPreviewAvatarPath(new PeerId(peer_id), big_avatar_loc.Value);
                        // An error result is not logged or rethrown; it only turns into a None
                        // path.
                        if (avatar.IsOk)
                        {
                            path = FSharpOption<string>.Some(avatar.ResultValue);
                        }
                        else
                        {
                            path = null;
                        }
                    }
                    else
                    {
                        path = null;
                    }

                    // Reached on every branch, so a None path is dispatched as well as a resolved
                    // one.
                    dispatcher.BeginInvokeOnMainThread(() => dispatch.Invoke(Message.NewUpdateAvatar(peer_id, path)));
                }

                avatarStream.onEvent += update =>
                    avatarHandler(update.Item1, update.Item2.Item1, update.Item2.Item2, update.Item2.Item3);
            }

            // The task is discarded, so init does not wait for setup and does not observe
            // exceptions thrown inside f.
            var _ = f();

            return new Tuple<FSharpList<FSharpFunc<FSharpFunc<O, Unit>, Unit>>, FSharpList<IDisposable>>(
                FSharpList<FSharpFunc<FSharpFunc<O, Unit>, Unit>>.Empty,
                SeqModule.ToList(new IDisposable[]
                    {
                        DisposableSubscription.Create(CallsPage.callStream),
                        DisposableSubscription.Create(CallsPage.avatarStream)
                    }));
        }

        /// <summary>
        /// Only a label equal to the localized delete text does any work. The async always yields
        /// None, whether the delete succeeds or fails.
        /// </summary>
        public static FSharpAsync<FSharpOption<Message>> convert(int id, string _arg1)
        {
            if (string.Equals(_arg1, Resources.CallsPage_DeleteCall))
            {
                async Task<FSharpOption<Message>> t()
                {
                    var res = await CallsApi.deleteCall(id);
                    if (res.IsError)
                    {
                        Log.kprintf<FSharpFunc<FSharpResult<Unit, FSharpOption<Exception>>, Unit>>(
                                Tag,
                                new PrintfFormat<FSharpFunc<FSharpResult<Unit, FSharpOption<Exception>>, Unit>, Unit, string, Unit, FSharpResult<Unit, FSharpOption<Exception>>>("Delete call: %A"),
                                Log.LogType.Error)
                            .Invoke(res);
                        // The null arguments pass None for task options and cancellation token,
                        // and the alert is awaited before t returns.
                        await FSharpAsync.StartAsTask(
                            UI.Alert.show(
                                Resources.CallsPage_DeleteCallErrorTitle,
                                Resources.CallsPage_DeleteCallErrorMessage,
                                Resources.CallsPage_DeleteCallErrorOk),
                            null,
                            null);
                    }

                    return null;
                }

                // Delay defers calling t until the returned async is run, so the delete is not
                // started by convert itself.
                return ExtraTopLevelOperators.DefaultAsyncBuilder.Delay(
                    FSharpFunc<Unit, FSharpAsync<FSharpOption<Message>>>.FromConverter(_ => FSharpAsync.AwaitTask(t())));
            }

            // Any other label, including null, yields an async that just returns None.
            return global::Async.retn<FSharpOption<Message>>(null);
        }

        /// <summary>
        /// Expects an Error result, since ErrorValue is read without checking. Tags 5 and 6 show an
        /// alert, and every other tag only logs. A tag whose type test fails falls through to the
        /// default branch.
        /// </summary>
        internal static FSharpAsync<FSharpOption<Message>> HandleCreateCallError(
            FSharpResult<Tuple<string, CallsApi.CallInfo>, CallsApi.CreateCallError> _arg3,
            Unit unitVar)
        {
            var builder = ExtraTopLevelOperators.DefaultAsyncBuilder;
            FSharpAsync<Unit> t;
            var error = _arg3.ErrorValue;
            switch (error.Tag)
            {
                // Logs a no-connection error and shows an alert built from the ChatPage resources.
                case 5:
                    Log.kprintf<Unit>(Tag, new PrintfFormat<Unit, Unit, string, Unit, Unit>("CreateCall error - No connection error"), Log.LogType.Error);
                    t = UI.Alert.show(
                        Resources.ChatPage_MakeCallErrorTitle,
                        Resources.ChatPage_MakeCallErrorNoConnectionError,
                        Resources.ChatPage_MakeCallErrorOk);
                    break;
                // Shows the CallsPage alert without writing a log line.
                case 6:
                    t = UI.Alert.show(
                        Resources.CallsPage_MakeCallErrorTitle,
                        Resources.CallsPage_MakeCallErrorMessage,
                        Resources.CallsPage_MakeCallErrorOk);
                    break;
                case 1 when error is CallsApi.CreateCallError.CallInfoError e:
                    Log.kprintf<FSharpFunc<Exception, Unit>>(Tag, new PrintfFormat<FSharpFunc<Exception, Unit>, Unit, string, Unit, Exception>("CreateCall error - CallInfoError %A"), Log.LogType.Error).Invoke(e.item);
                    // Zero is an async that completes doing nothing, so the Bind below still
                    // produces None.
                    t = builder.Zero();
                    break;
                case 2 when error is CallsApi.CreateCallError.CallApiError e:
                    Log.kprintf<FSharpFunc<Exception, Unit>>(Tag, new PrintfFormat<FSharpFunc<Exception, Unit>, Unit, string, Unit, Exception>("CreateCall error - CallApi error %A"), Log.LogType.Error).Invoke(e.item);
                    t = builder.Zero();
                    break;
                case 3:
                    Log.kprintf<Unit>(Tag, new PrintfFormat<Unit, Unit, string, Unit, Unit>("CreateCall error - Already have call"), Log.LogType.Error);
                    t = builder.Zero();
                    break;
                case 4 when error is CallsApi.CreateCallError.ServerError e:
                    Log.kprintf<FSharpFunc<Exception, Unit>>(Tag, new PrintfFormat<FSharpFunc<Exception, Unit>, Unit, string, Unit, Exception>("CreateCall error - Server error %A"), Log.LogType.Error).Invoke(e.item);
                    t = builder.Zero();
                    break;
                case 0:
                default:
                    Log.kprintf<Unit>(Tag, new PrintfFormat<Unit, Unit, string, Unit, Unit>("CreateCall error - Permission error"), Log.LogType.Error);
                    t = builder.Zero();
                    break;
            }

            // Runs the alert or the empty async first and then returns None, so no further message
            // follows a create error.
            return builder.Bind(
                t,
                FSharpFunc<Unit, FSharpAsync<FSharpOption<Message>>>.FromConverter(
                    _ => builder.Return<FSharpOption<Message>>(null)));
        }

        /// <summary>
        /// Builds a keyed header row. The date string is the key, the fast-list item type is
        /// int.MinValue and the raw date is the item value. Android gets regular weight, other
        /// platforms bold.
        /// </summary>
        internal static ViewElement CreateDateLabel(int date)
        {
            ViewElement view;
            var font = Runtime.isAndroid
                ? FontAttributes.None
                : FontAttributes.Bold;
            var text = FormatCallDate(date);
            Fabulous.XamarinForms.InputTypes.FontSize.Value fontSize = Fonts.size(16.0);
            LayoutOptions horizontalOptions = LayoutOptions.Start;
            Thickness padding = new Thickness(8);
            // The capacity of 6 matches the six attributes added below.
            AttributesBuilder builder = new AttributesBuilder(6);
            builder.Add(ViewAttributes.HorizontalOptionsAttribKey, horizontalOptions);
            builder.Add(ViewAttributes.FontAttributesAttribKey, font);
            builder.Add(ViewAttributes.FontSizeAttribKey, fontSize);
            builder.Add(ViewAttributes.PaddingAttribKey, padding);
            builder.Add(ViewAttributes.TextAttribKey, text);
            builder.Add(ViewAttributes.TextColorAttribKey, Colors.basic_dark87);

            view = ViewElement.Create<global::Xamarin.Forms.Label>(
                    ViewBuilders.CreateFuncLabel,
                    ViewBuilders.UpdateFuncLabel,
                    ViewBuilders.UpdateAttachedPropertiesLabel,
                    builder)
                .WithAttribute(ViewElement.KeyAttribKey, date.ToString())
                .WithAttribute(Fabulous.Messenger.FastList.FastListExtensions.ItemTypeAttribute, int.MinValue)
                .WithAttribute(Fabulous.Messenger.FastList.FastListExtensions.ItemValueAttribute, (object)date);

            return view;
        }

        /// <summary>
        /// Returns the localized "Today" when the converted date equals the current UTC date. It
        /// returns "Yesterday" when its date part equals the local date minus one day, and
        /// otherwise formats it with the localized pattern.
        /// </summary>
        internal static string FormatCallDate(int date)
        {
            var dt = Date.fromUnixDate(date);
            var today = DateTime.UtcNow.Date;

            // Equals here compares the whole DateTime value, time of day included, with midnight
            // of the UTC date.
            if(Equals(dt, today))
            {
                return Resources.CallsPage_Today;
            }
            else if(Equals(dt.Date, DateTime.Today.AddDays(-1)))
            {
                return Resources.CallsPage_Yesterday;
            }
            else
            {
                return dt.ToString(Resources.CallsPage_OldDateFormat);
            }
        }
    }
}

/*
 * Supplies the calls page with its closure types and helpers. Three generic bases, NewOf,
 * UpdateWith and KeyedNoOp, give the create, update and attached-property closures that
 * ViewElement.Create takes; the many named subclasses differ only in their type. CallRowsSequence
 * produces the list's cells grouped by day and records their count in a shared cell. ScrollHandler
 * reads that count to request an older page when the last cell shows, and a static offset keeps
 * the same page from being requested twice. The context menu is built from CallMenuItemsSource
 * through CallMenuItemsMapper and CallMenuItemsProvider. CallMenuClickHandler runs a chosen entry
 * and, for delete, removes the call from the store and reloads the list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Fabulous;
using Fabulous.XamarinForms;
using Messenger.Core;
using Messenger.Shared.Storage.Types;
using Messenger.Xamarin.Effects;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using MtProto.Api.Scheme.Common;
using Xamarin.Forms;
using Prev = Microsoft.FSharp.Core.FSharpValueOption<Fabulous.ViewElement>;
using MenuEntry = System.Tuple<Messenger.Xamarin.Effects.ContextMenuItem, Microsoft.FSharp.Core.FSharpOption<Microsoft.FSharp.Collections.FSharpList<Messenger.Xamarin.Effects.ContextMenuItem>>>;

namespace Messenger
{
    // The calls page's closures and helpers that no file held, written from their use sites
    // (CallsPage*.cs): element factories and updaters, the row sequence, tap and menu handlers.
    public static partial class CallsPage
    {
        /// <summary>Creates a new element of type T.</summary>
        internal class NewOf<T> : FSharpFunc<Unit, T> where T : new()
        {
            /// <summary>
            /// Needs T to have a parameterless constructor; the unit argument is ignored.
            /// </summary>
            public override T Invoke(Unit unitVar) => new T();
        }

        /// <summary>Diffs an element of type T with the library's update for T.</summary>
        internal class UpdateWith<T> : OptimizedClosures.FSharpFunc<Prev, ViewElement, T, Unit>
        {
            readonly Action<Prev, ViewElement, T> update;
            internal UpdateWith(Action<Prev, ViewElement, T> update) { this.update = update; }
            /// <summary>
            /// Returning null is how F# unit is represented on the .NET side.
            /// </summary>
            public override Unit Invoke(Prev prev, ViewElement curr, T target) { update(prev, curr, target); return null; }
        }

        /// <summary>Keyed attached-property update that does nothing (the parent applies cells and bounds).</summary>
        internal class KeyedNoOp<T> : OptimizedClosures.FSharpFunc<int, Prev, ViewElement, T, Unit>
        {
            /// <summary>
            /// Nothing is applied for any key; the result is unit (null).
            /// </summary>
            public override Unit Invoke(int key, Prev prev, ViewElement curr, T target) => null;
        }

        /// <summary>
        /// Each named factory, updater and handler below adds nothing to its generic base except a
        /// distinct type.
        /// </summary>
        internal sealed class LabelFactory : NewOf<Label> { }
        internal sealed class LabelUpdater : UpdateWith<Label> { internal LabelUpdater() : base(ViewBuilders.UpdateLabel) { } }
        internal sealed class LabelChangeHandler : KeyedNoOp<object> { }
        internal sealed class HintLabelFactory : NewOf<Label> { }
        internal sealed class HintLabelUpdater : UpdateWith<Label> { internal HintLabelUpdater() : base(ViewBuilders.UpdateLabel) { } }
        internal sealed class HintLabelChangeHandler : KeyedNoOp<object> { }
        internal sealed class TapGestureFactory : NewOf<TapGestureRecognizer> { }
        internal sealed class TapGestureUpdater : UpdateWith<TapGestureRecognizer> { internal TapGestureUpdater() : base(ViewBuilders.UpdateTapGestureRecognizer) { } }
        internal sealed class TapGestureChangeHandler : KeyedNoOp<object> { }
        internal sealed class StackLayoutFactory : NewOf<StackLayout> { }
        internal sealed class StackLayoutUpdater : UpdateWith<StackLayout> { internal StackLayoutUpdater() : base(ViewBuilders.UpdateStackLayout) { } }
        internal sealed class StackLayoutAttacher : KeyedNoOp<object> { }
        internal sealed class GridFactory : NewOf<Grid> { }
        internal sealed class GridUpdater : UpdateWith<Grid> { internal GridUpdater() : base(ViewBuilders.UpdateGrid) { } }
        internal sealed class GridAttacher : KeyedNoOp<object> { }

        /// <summary>Margin of the "new call" caption: horizontal and vertical.</summary>
        internal static Thickness newCallTextMargin(double horizontal, double vertical) => new Thickness(horizontal, vertical);

        /// <summary>The "new call" row: opens the page that picks whom to call.</summary>
        internal sealed class CallTapCommand : FSharpFunc<Unit, Unit>
        {
            readonly FSharpFunc<Message, Unit> dispatch;
            internal CallTapCommand(FSharpFunc<Message, Unit> dispatch) { this.dispatch = dispatch; }
            /// <summary>
            /// Navigates with NewCallPage.page and false as the pair's second item.
            /// </summary>
            public override Unit Invoke(Unit unitVar) => dispatch.Invoke(Message.NewNavigate(Tuple.Create(NewCallPage.page, false)));
        }

        /// <summary>The created callback of a stack layout, stored under the untyped created key.</summary>
        internal sealed class StackLayoutCreatedCallback : FSharpFunc<object, Unit>
        {
            readonly FSharpFunc<StackLayout, Unit> created;
            internal StackLayoutCreatedCallback(FSharpFunc<StackLayout, Unit> created) { this.created = created; }
            /// <summary>
            /// The untyped target is cast back; anything that is not a StackLayout throws
            /// InvalidCastException.
            /// </summary>
            public override Unit Invoke(object target) => created.Invoke((StackLayout)target);
        }

        internal sealed class FocusedEventHandler
        {
            readonly FSharpFunc<FocusEventArgs, Unit> handler;
            internal FocusedEventHandler(FSharpFunc<FocusEventArgs, Unit> handler) { this.handler = handler; }
            /// <summary>
            /// The sender is dropped; only the event args reach the F# handler.
            /// </summary>
            internal void Invoke(object sender, FocusEventArgs args) => handler.Invoke(args);
        }

        internal sealed class UnfocusedEventHandler
        {
            readonly FSharpFunc<FocusEventArgs, Unit> handler;
            internal UnfocusedEventHandler(FSharpFunc<FocusEventArgs, Unit> handler) { this.handler = handler; }
            internal void Invoke(object sender, FocusEventArgs args) => handler.Invoke(args);
        }

        /// <summary>
        /// The list's cells: for each day (newest first) its date label, then the day's calls.
        /// heightCell gets the number of cells, which the scroll handler reads to load more.
        /// </summary>
        internal sealed class CallRowsSequence : IEnumerable<ViewElement>
        {
            readonly IEnumerable<Call> calls;
            readonly Model model;
            readonly FSharpFunc<Message, Unit> dispatch;
            readonly FSharpRef<int> heightCell;
            readonly FSharpRef<int> maxCharPerLine;

            internal CallRowsSequence(IEnumerable<Call> calls, Model model, FSharpFunc<Message, Unit> dispatch, FSharpRef<int> heightCell,
                FSharpRef<int> maxCharPerLine, object @enum, object day, object call, int pc, ViewElement current)
            {
                this.calls = calls;
                this.model = model;
                this.dispatch = dispatch;
                this.heightCell = heightCell;
                this.maxCharPerLine = maxCharPerLine;
            }

            public IEnumerator<ViewElement> GetEnumerator()
            {
                // count includes both date labels and call rows. heightCell is updated before each
                // yield, so partway through enumeration it holds the number of cells produced so
                // far.
                int count = 0;
                int? lastDay = null;
                // Newest calls come first; OrderByDescending is stable, so calls with equal dates
                // keep their input order.
                foreach (Call call in calls.OrderByDescending(c => c.Date))
                {
                    // The day label carries the day's midnight (UTC), which FormatCallDate expects.
                    int day = call.Date - call.Date % 86400;
                    // Example: a Date of 172900 leaves 172900 % 86400 = 100, giving day 172800. A
                    // following call on the same day keeps the same value and gets no new label.
                    // lastDay starts as null, so the first call always gets a label.
                    if (lastDay != day)
                    {
                        lastDay = day;
                        count++;
                        heightCell.contents = count;
                        yield return CreateDateLabel(day);
                    }
                    count++;
                    heightCell.contents = count;
                    // The row gets the call's fields separately, with the peer's data looked up
                    // through model.peerData.
                    yield return Views.renderCall(model, call.Id, call.Date, call.Out, call.PeerId, call.Action, model.peerData(call.PeerId), dispatch);
                }
            }

            System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => GetEnumerator();
        }

        /// <summary>The last offset asked from the server, so one scroll asks for a page once.</summary>
        static int requestedOffset;

        /// <summary>When the last cell shows, asks the server for the calls older than the oldest shown.</summary>
        internal sealed class ScrollHandler : FSharpFunc<Messenger.Xamarin.FastList.FastListScrolledEventArgs, Unit>
        {
            readonly IEnumerable<Call> calls;
            readonly Model model;
            readonly FSharpFunc<Message, Unit> dispatch;
            readonly FSharpRef<int> heightCell;

            internal ScrollHandler(IEnumerable<Call> calls, Model model, FSharpFunc<Message, Unit> dispatch, FSharpRef<int> heightCell)
            {
                this.calls = calls;
                this.model = model;
                this.dispatch = dispatch;
                this.heightCell = heightCell;
            }

            public override Unit Invoke(Messenger.Xamarin.FastList.FastListScrolledEventArgs args)
            {
                // Nothing happens until cells exist and the last visible index reaches the last
                // cell. Example: with heightCell 12, index 11 continues and index 10 returns.
                if (heightCell.contents == 0 || args.LastVisibleIndex < heightCell.contents - 1 || !calls.Any())
                    return null;
                // The smallest call Id currently in the list is the offset sent to the server.
                int offset = calls.Min(c => c.Id);
                // Scroll events keep coming while the bottom is in view; this stops them from
                // requesting the same page again until a new batch lowers the smallest id.
                if (offset == requestedOffset)
                    return null;
                requestedOffset = offset;
                // The page comes on its own stream, so it is added to the list rather than replacing it.
                var page = new EventStream<IEnumerable<Call>>();
                // Each batch the stream raises is sent as AddBatch, so a page can arrive in more
                // than one part.
                page.onEvent += more => dispatch.Invoke(Message.NewAddBatch(more));
                // Started without a cancellation token and not awaited; the handler returns at
                // once.
                FSharpAsync.Start(Messenger.Storage.MessageStorage.loadCallHistory(offset, page), null);
                return null;
            }
        }

        /// <summary>
        /// Loads the stored calls (AddBatch), or, with none stored, the history from the server
        /// (through callStream).
        /// </summary>
        public static FSharpList<FSharpFunc<FSharpFunc<Message, Unit>, Unit>> loadCalls() =>
            Cmd.ofAsyncMsgOption(AsyncPrimitives.MakeAsync(new CallHistoryBinder(Messenger.Shared.Storage.Calls.getAllAsync(), new HandleCallHistory(0))));

        /// <summary>The page's start: the first load, and the subscriptions init makes.</summary>
        public static Tuple<FSharpList<FSharpFunc<FSharpFunc<Message, Unit>, Unit>>, FSharpList<IDisposable>> start(FSharpFunc<Message, Unit> dispatch) =>
            Tuple.Create(loadCalls(), init<Message>(dispatch).Item2);

        internal sealed partial class CallHistoryBinder
        {
            /// <summary>
            /// Holds the stored-calls query and the step that turns its list into an optional
            /// message.
            /// </summary>
            internal CallHistoryBinder(FSharpAsync<FSharpList<Call>> computation, FSharpFunc<FSharpList<Call>, FSharpAsync<FSharpOption<Message>>> binder)
            {
                this.computation = computation;
                this.binder = binder;
            }

            /// <summary>
            /// Runs computation, then passes its list to binder within the same async activation.
            /// </summary>
            public override AsyncReturn Invoke(AsyncActivation<FSharpOption<Message>> ctxt) => AsyncPrimitives.Bind(ctxt, computation, binder);
        }

        /// <summary>The answer to deleting the call's message: a refusal is only logged.</summary>
        internal sealed class IgnoreDeleteResult : FSharpFunc<FSharpResult<MtProto.Api.Scheme.Messages.AffectedMessages, MtProto.Client.Client.RequestError>, FSharpAsync<Unit>>
        {
            public override FSharpAsync<Unit> Invoke(FSharpResult<MtProto.Api.Scheme.Messages.AffectedMessages, MtProto.Client.Client.RequestError> result)
            {
                // Only an error is logged; a successful result and a refusal both finish with an
                // empty async.
                if (result.IsError)
                    Log.kprintf<FSharpFunc<MtProto.Client.Client.RequestError, Unit>>(Tag, new PrintfFormat<FSharpFunc<MtProto.Client.Client.RequestError, Unit>, Unit, string, Unit, MtProto.Client.Client.RequestError>("Delete call message: %A"), Log.LogType.Error).Invoke(result.ErrorValue);
                return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
            }
        }

        /// <summary>Permission prompts and the main thread, as the page's init uses them.</summary>
        internal static class DeviceUtils
        {
            internal sealed class Dispatcher
            {
                /// <summary>
                /// Forwards to Xamarin.Forms, which queues the action on the UI thread.
                /// </summary>
                internal void BeginInvokeOnMainThread(Action action) => Device.BeginInvokeOnMainThread(action);
            }

            internal static Dispatcher MainThreadDispatcher() => new Dispatcher();

            /// <summary>Asks for the permission when it is not granted yet; Unknown where the platform can't tell.</summary>
            internal static async Task<global::Xamarin.Essentials.PermissionStatus> ensurePermission(global::Xamarin.Essentials.Permissions.BasePermission permission)
            {
                // A permission already granted returns without prompting; otherwise the result of
                // the request prompt is returned.
                try
                {
                    var status = await permission.CheckStatusAsync();
                    return status == global::Xamarin.Essentials.PermissionStatus.Granted ? status : await permission.RequestAsync();
                }
                catch (Exception e)
                {
                    Log.kprintf<FSharpFunc<Exception, Unit>>(Tag, new PrintfFormat<FSharpFunc<Exception, Unit>, Unit, string, Unit, Exception>("Permission: %A"), Log.LogType.Warn).Invoke(e);
                    // Any exception from the check or the request is logged as a warning and
                    // reported as Unknown instead of being rethrown.
                    return global::Xamarin.Essentials.PermissionStatus.Unknown;
                }
            }
        }

        internal static class Permissions
        {
            /// <summary>Reading the phone's call log (READ_CALL_LOG on Android).</summary>
            internal sealed class PhoneCallLog : global::Xamarin.Essentials.Permissions.BasePlatformPermission { }
        }

        /// <summary>A peer's id as the avatar preview takes it.</summary>
        internal readonly record struct PeerId(long Value);

        internal static class Chats
        {
            /// <summary>Downloads the peer's new profile picture into the images store and gives its key.</summary>
            internal static async Task<FSharpResult<string, Exception>> getPreviewAvatarPath(PeerId peer, InputFileLocation location)
            {
                try
                {
                    // Uses the current shared client cast to MtProtoClient; if the cast fails, the
                    // exception is caught below and returned as Error.
                    var res = await FSharpAsync.StartAsTask(MtProto.Client.Client.Request.executeAsync((MtProto.Client.Client.MtProtoClient)Messenger.Shared.Client.current,
                        MtProto.Client.Api.Upload.getFile(false, location, 0, 1048576)), null, null);
                    if (res.IsError)
                        return FSharpResult<string, Exception>.NewError(new Exception(res.ErrorValue.ToString()));
                    // The key combines the peer id and the current UTC ticks, for example
                    // avatar_preview_42_ followed by the ticks, so each download gets a new key.
                    string key = "avatar_preview_" + peer.Value + "_" + DateTime.UtcNow.Ticks;
                    // WriteAllBytes creates the file at the store's path for the key, or
                    // overwrites one that exists.
                    System.IO.File.WriteAllBytes(Messenger.Shared.Storage.Storage.Images.GetPath(key), res.ResultValue.Bytes);
                    return FSharpResult<string, Exception>.NewOk(key);
                }
                catch (Exception e)
                {
                    // Every failure, whether a request error, a cast or file I/O, comes back as
                    // Error; the task itself does not fault.
                    return FSharpResult<string, Exception>.NewError(e);
                }
            }
        }

        /// <summary>
        /// Create's disposable sets the stream's non-public onEvent instance field to null, which
        /// drops every handler on the stream. If no such field exists, GetField gives null and
        /// disposing does nothing.
        /// </summary>
        internal static class DisposableSubscription
        {
            /// <summary>On dispose, detaches the handlers the page attached to the stream.</summary>
            internal static IDisposable Create<T>(EventStream<T> stream) =>
                new Detach(() => typeof(EventStream<T>).GetField("onEvent", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)?.SetValue(stream, null));

            sealed class Detach : IDisposable
            {
                readonly Action action;
                internal Detach(Action action) { this.action = action; }
                /// <summary>
                /// Each call to Dispose runs the action again.
                /// </summary>
                public void Dispose() => action();
            }
        }

        internal static partial class Views
        {
            /// <summary>The caption of one tab (All or Missed).</summary>
            internal static ViewElement drawCallType(Model model, FontAttributes fontAttributes, string text, bool missed)
            {
                var attribs = new AttributesBuilder(5);
                attribs.Add(ViewAttributes.FontAttributesAttribKey, fontAttributes);
                attribs.Add(ViewAttributes.FontFamilyAttribKey, Fonts.mainRegular);
                attribs.Add(ViewAttributes.FontSizeAttribKey, Fonts.size(17.0));
                attribs.Add(ViewAttributes.TextAttribKey, text);
                // Green when model.isAtCallsTab equals missed: with isAtCallsTab true the Missed
                // caption is green and All is black, and with it false the reverse.
                attribs.Add(ViewAttributes.TextColorAttribKey, model.isAtCallsTab == missed ? Colors.sea_green : Color.Black);
                return ViewElement.Create<Label>(new LabelFactory(), new LabelUpdater(), new LabelChangeHandler(), attribs);
            }

            /// <summary>
            /// Both arguments are ignored; every caption is centred.
            /// </summary>
            internal static LayoutOptions getCallTypesVerticalOptions(Model model, bool missed) => LayoutOptions.Center;

            internal sealed class AllCallsTapHandler : FSharpFunc<Unit, Unit>
            {
                readonly FSharpFunc<Message, Unit> dispatch;
                internal AllCallsTapHandler(FSharpFunc<Message, Unit> dispatch) { this.dispatch = dispatch; }
                /// <summary>
                /// The All tab selects with false and the Missed tab with true.
                /// </summary>
                public override Unit Invoke(Unit unitVar) => dispatch.Invoke(Message.NewSelectTab(false));
            }

            internal sealed class ChangeMissedOnDispatcher : FSharpFunc<Unit, Unit>
            {
                readonly FSharpFunc<Message, Unit> dispatch;
                internal ChangeMissedOnDispatcher(FSharpFunc<Message, Unit> dispatch) { this.dispatch = dispatch; }
                public override Unit Invoke(Unit unitVar) => dispatch.Invoke(Message.NewSelectTab(true));
            }

            internal sealed class AllCallsTapRecognizerFactory : NewOf<TapGestureRecognizer> { }
            internal sealed class AllCallsTapRecognizerUpdater : UpdateWith<TapGestureRecognizer> { internal AllCallsTapRecognizerUpdater() : base(ViewBuilders.UpdateTapGestureRecognizer) { } }
            internal sealed class AllCallsTapRecognizerAttacher : KeyedNoOp<object> { }
            internal sealed class MissedCallsTapRecognizerFactory : NewOf<TapGestureRecognizer> { }
            internal sealed class MissedCallsTapRecognizerUpdater : UpdateWith<TapGestureRecognizer> { internal MissedCallsTapRecognizerUpdater() : base(ViewBuilders.UpdateTapGestureRecognizer) { } }
            internal sealed class KeyedTapGestureRefresherNoOp : KeyedNoOp<object> { }
            internal sealed class AllCallsContentFactory : NewOf<ContentView> { }
            internal sealed class AllCallsContentUpdater : UpdateWith<ContentView> { internal AllCallsContentUpdater() : base(ViewBuilders.UpdateContentView) { } }
            internal sealed class AllCallsContentAttacher : KeyedNoOp<object> { }
            internal sealed class ContentViewCreator : NewOf<ContentView> { }
            internal sealed class ContentViewRefresher : UpdateWith<ContentView> { internal ContentViewRefresher() : base(ViewBuilders.UpdateContentView) { } }
            internal sealed class KeyedContentViewRefresherNoOp : KeyedNoOp<object> { }
            internal sealed class GridAttachedPropertiesUpdater : KeyedNoOp<object> { }
            internal sealed class ItemAttacher<T> : KeyedNoOp<T> { }
            internal sealed class ItemUpdater<T> : KeyedNoOp<T> { }

            /// <summary>
            /// ItemUpdater is an optimized closure, so it also serves as the curried form the
            /// caller expects, and it does nothing.
            /// </summary>
            internal static FSharpFunc<int, FSharpFunc<Prev, FSharpFunc<ViewElement, FSharpFunc<T, Unit>>>> AttachedPropertiesUpdater<T>() => new ItemUpdater<T>();

            internal sealed class CallStatusSpanFactory : NewOf<Span> { }
            internal sealed class CallStatusSpanUpdater : UpdateWith<Span> { internal CallStatusSpanUpdater() : base(ViewBuilders.UpdateSpan) { } }
            internal sealed class CallStatusSpanMemo : KeyedNoOp<object> { }
            internal sealed class CallDurationSpanFactory : NewOf<Span> { }
            internal sealed class CallDurationSpanUpdater : UpdateWith<Span> { internal CallDurationSpanUpdater() : base(ViewBuilders.UpdateSpan) { } }
            internal sealed class CallDurationSpanMemo : KeyedNoOp<object> { }
            internal sealed class CallDetailsTextFactory : NewOf<FormattedString> { }
            internal sealed class CallDetailsTextUpdater : UpdateWith<FormattedString> { internal CallDetailsTextUpdater() : base(ViewBuilders.UpdateFormattedString) { } }
            internal sealed class CallDetailsTextMemo : KeyedNoOp<object> { }
            internal sealed class CallDateLabelFactory : NewOf<Label> { }
            internal sealed class CallDateLabelUpdater : UpdateWith<Label> { internal CallDateLabelUpdater() : base(ViewBuilders.UpdateLabel) { } }
            internal sealed class CallDateLabelMemo : KeyedNoOp<object> { }
            internal sealed class PeerTitleLabelFactory : NewOf<Label> { }
            internal sealed class PeerTitleLabelUpdater : UpdateWith<Label> { internal PeerTitleLabelUpdater() : base(ViewBuilders.UpdateLabel) { } }
            internal sealed class PeerTitleLabelMemo : KeyedNoOp<object> { }
            internal sealed class PeerTitleSpanFactory : NewOf<Span> { }
            internal sealed class PeerTitleSpanUpdater : UpdateWith<Span> { internal PeerTitleSpanUpdater() : base(ViewBuilders.UpdateSpan) { } }
            internal sealed class PeerTitleSpanMemo : KeyedNoOp<object> { }
            internal sealed class PeerTitleTextFactory : NewOf<FormattedString> { }
            internal sealed class PeerTitleTextUpdater : UpdateWith<FormattedString> { internal PeerTitleTextUpdater() : base(ViewBuilders.UpdateFormattedString) { } }
            internal sealed class PeerTitleTextMemo : KeyedNoOp<object> { }
            internal sealed class ActionLabelFactory : NewOf<Label> { }
            internal sealed class ActionLabelUpdater : UpdateWith<Label> { internal ActionLabelUpdater() : base(ViewBuilders.UpdateLabel) { } }
            internal sealed class ActionLabelMemo : KeyedNoOp<object> { }
            internal sealed class TapGestureRecognizerFactory : NewOf<TapGestureRecognizer> { }
            internal sealed class TapGestureRecognizerUpdater : UpdateWith<TapGestureRecognizer> { internal TapGestureRecognizerUpdater() : base(ViewBuilders.UpdateTapGestureRecognizer) { } }
            internal sealed class TapGestureRecognizerMemo : KeyedNoOp<object> { }
            internal sealed class CallGridFactory : NewOf<Grid> { }
            internal sealed class CallGridUpdater : UpdateWith<Grid> { internal CallGridUpdater() : base(ViewBuilders.UpdateGrid) { } }
            internal sealed class CallGridMemo : KeyedNoOp<object> { }
            internal sealed class ContextMenuRouterFactory : NewOf<ContextMenuEffectRouter> { }

            /// <summary>Copies the menu's attributes onto the effect (Items under the key the row passes).</summary>
            internal sealed class ContextMenuRouterUpdater : OptimizedClosures.FSharpFunc<Prev, ViewElement, ContextMenuEffectRouter, Unit>
            {
                readonly AttributeKey<Func<object, FSharpList<MenuEntry>>> itemsKey;
                internal ContextMenuRouterUpdater(AttributeKey<Func<object, FSharpList<MenuEntry>>> itemsKey) { this.itemsKey = itemsKey; }

                public override Unit Invoke(Prev prev, ViewElement curr, ContextMenuEffectRouter target)
                {
                    // Each attribute is copied only when the current element carries it; prev is
                    // not read, so an absent attribute leaves the effect's earlier value in place.
                    var c = Fabulous.Messenger.Effects.ContextMenuEffect.ContextMenuEffectExtension.Clicked;
                    if (curr.TryGetAttributeKeyed(itemsKey) is var items && items.IsSome) target.Items = items.Item;
                    if (curr.TryGetAttributeKeyed(c) is var clicked && clicked.IsSome) target.Clicked = clicked.Item;
                    if (curr.TryGetAttributeKeyed(Fabulous.Messenger.Effects.ContextMenuEffect.ContextMenuEffectExtension.ShowAfter) is var after && after.IsSome) target.ShowAfter = after.Item;
                    if (curr.TryGetAttributeKeyed(Fabulous.Messenger.Effects.ContextMenuEffect.ContextMenuEffectExtension.TextColor) is var color && color.IsSome) target.TextColor = color.Item;
                    if (curr.TryGetAttributeKeyed(Fabulous.Messenger.Effects.ContextMenuEffect.ContextMenuEffectExtension.IconFont) is var font && font.IsSome) target.IconFont = font.Item;
                    if (curr.TryGetAttributeKeyed(Fabulous.Messenger.Effects.ContextMenuEffect.ContextMenuEffectExtension.AttachedObject) is var o && o.IsSome) target.AttachedObject = o.Item;
                    return null;
                }
            }

            /// <summary>The menu's entries: title, icon, destructive.</summary>
            internal sealed class CallMenuItemsSource : IEnumerable<Tuple<string, FSharpOption<string>, bool>>
            {
                readonly string deleteTitle;
                internal CallMenuItemsSource(string deleteTitle, int pc, object current) { this.deleteTitle = deleteTitle; }

                public IEnumerator<Tuple<string, FSharpOption<string>, bool>> GetEnumerator()
                {
                    // The menu has exactly one entry: the delete title, no icon, and marked
                    // destructive.
                    yield return Tuple.Create(deleteTitle, (FSharpOption<string>)null, true);
                }

                System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => GetEnumerator();
            }

            internal sealed class CallMenuItemsMapper : OptimizedClosures.FSharpFunc<int, Tuple<string, FSharpOption<string>, bool>, MenuEntry>
            {
                /// <summary>
                /// The index is ignored. Every entry is built with true as its third argument and
                /// has no submenu.
                /// </summary>
                public override MenuEntry Invoke(int index, Tuple<string, FSharpOption<string>, bool> item) =>
                    Tuple.Create(new ContextMenuItem(item.Item1, item.Item2, true, item.Item3), (FSharpOption<FSharpList<ContextMenuItem>>)null);
            }

            internal sealed class CallMenuItemsProvider
            {
                readonly FSharpList<MenuEntry> items;
                internal CallMenuItemsProvider(FSharpList<MenuEntry> items) { this.items = items; }
                /// <summary>
                /// The same list is returned whatever object the menu is attached to.
                /// </summary>
                internal FSharpList<MenuEntry> Invoke(object attached) => items;
            }

            /// <summary>
            /// A chosen entry for the call whose id the menu carries: convert runs it (delete asks the
            /// server and alerts on failure); the call then leaves the store and the list is reloaded.
            /// </summary>
            internal sealed class CallMenuClickHandler
            {
                readonly FSharpFunc<Message, Unit> dispatch;
                internal CallMenuClickHandler(FSharpFunc<Message, Unit> dispatch) { this.dispatch = dispatch; }

                internal void Invoke(Tuple<ContextMenuItem, object> clicked)
                {
                    // The attached object must be a boxed int, the call id; any other type throws
                    // InvalidCastException.
                    int id = (int)clicked.Item2;
                    var builder = ExtraTopLevelOperators.DefaultAsyncBuilder;
                    // ConvertContextMenuItem runs first, and any message it gives is dispatched
                    // before the delete step.
                    var run = builder.Bind(new ConvertContextMenuItem(clicked.Item1, id).Invoke(null), FuncConvert.FromFunc((FSharpOption<Message> msg) =>
                    {
                        if (msg != null) dispatch.Invoke(msg.Value);
                        // Entries are recognised by their title text; any title other than the
                        // localized delete string stops here with no message.
                        if (clicked.Item1.Title != global::Localization.Resources.CallsPage_DeleteCall) return builder.Return<FSharpOption<Message>>(null);
                        // After the store deletes the call, the whole list is read again and sent
                        // as CallsChanged.
                        return builder.Bind(Messenger.Shared.Storage.Calls.deleteAsync(id), FuncConvert.FromFunc((Unit _) =>
                            global::Async.map(FuncConvert.FromFunc((FSharpList<Call> calls) => FSharpOption<Message>.Some(Message.NewCallsChanged(calls))),
                                Messenger.Shared.Storage.Calls.getAllAsync())));
                    }));
                    // The command is started here with dispatch, taking the first command of the
                    // list, because the menu callback does not pass through update.
                    Cmd.ofAsyncMsgOption(run).Head.Invoke(dispatch);
                }
            }

            /// <summary>The row's effects: its context menu.</summary>
            internal sealed class CallRowChildrenSource : IEnumerable<ViewElement>
            {
                readonly ViewElement contextMenu;
                internal CallRowChildrenSource(long participant, FSharpFunc<Message, Unit> dispatch, bool showable, ViewElement contextMenu, int pc, ViewElement current)
                {
                    this.contextMenu = contextMenu;
                }

                public IEnumerator<ViewElement> GetEnumerator()
                {
                    // The row's effects are only the context menu, yielded once.
                    yield return contextMenu;
                }

                System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => GetEnumerator();
            }

            /// <summary>A tap on a call calls the participant back (not oneself); a created call opens the call screen.</summary>
            internal sealed class CallTapCommand : FSharpFunc<Unit, Unit>
            {
                readonly long participant;
                readonly FSharpFunc<Message, Unit> dispatch;
                readonly bool showable;

                internal CallTapCommand(long participant, FSharpFunc<Message, Unit> dispatch, bool showable)
                {
                    this.participant = participant;
                    this.dispatch = dispatch;
                    this.showable = showable;
                }

                public override Unit Invoke(Unit unitVar)
                {
                    // When showable is false, a tap does nothing; otherwise the outgoing call is
                    // started with the participant's peer id and its message is dispatched.
                    if (showable)
                        Cmd.ofAsyncMsgOption(new StartOutgoingCall(Messenger.Shared.SystemTypes.Peer.getId(participant)).Invoke(null)).Head.Invoke(dispatch);
                    return null;
                }
            }
        }
    }
}

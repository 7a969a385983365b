/*
 * Builds the parts of a hover page, a panel drawn over the current page above a dimmed backdrop,
 * and drives the page's own loop, which is held in a shared reference. HoverItems yields two
 * children: a full-size black BoxView at 40% opacity whose tap runs CloseHoverPageHandler, then
 * the page view. The view is rendered from the loop's current model with a dispatcher over the
 * same loop and is anchored to the bottom at a share of the height. HoverPageView places both in a
 * keyed AbsoluteLayout shifted down by top. HoverStart, HoverStop and HoverClose restart the loop,
 * stop it, or hand its model to a close callback. The sealed classes bind these generics to
 * concrete pages.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Fabulous;
using Fabulous.XamarinForms;
using FabulousLoop;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Xamarin.Forms;
using PancakeView = Xamarin.Forms.PancakeView.PancakeView;
using SelectUsers = Messenger.CommunicationProfile.SelectUsersPage;

namespace Messenger
{
    /// <summary>
    /// The closures of the hover pages of AppPageCache.cs and AppPageCache.HoverPageClosures.cs: a dimmed backdrop (a tap closes
    /// the hover page) and, at the bottom, the page's own view in a panel the given share of the height high.
    /// </summary>
    public static partial class AppPageCache
    {
        internal class HoverItems<TModel, TMsg> : IEnumerable<ViewElement>
        {
            /// <summary>
            /// A proportion of the layout's height, because the panel uses proportional bounds. For
            /// example, 0.5 makes the panel half as tall as the layout.
            /// </summary>
            readonly double height;
            readonly string pageName;
            readonly FSharpRef<LoopProgram<TModel, TMsg>> loop;
            readonly Func<TModel, FSharpFunc<TMsg, Unit>, ViewElement> view;

            internal HoverItems(double height, string pageName, FSharpRef<LoopProgram<TModel, TMsg>> loop, Func<TModel, FSharpFunc<TMsg, Unit>, ViewElement> view)
            {
                this.height = height; this.pageName = pageName; this.loop = loop; this.view = view;
            }

            /// <summary>
            /// An iterator, so nothing is built until it is enumerated. Each enumeration reads the
            /// loop's model again.
            /// </summary>
            public IEnumerator<ViewElement> GetEnumerator()
            {
                // With LayoutFlags All every bound is proportional, so (0, 0, 1, 1) covers the
                // whole layout.
                yield return Fabulous.XamarinForms.View.BoxView().Color(Color.FromRgba(0, 0, 0, 0.4))
                    .GestureRecognizers(Fabulous.XamarinForms.View.TapGestureRecognizer(new CloseHoverPageHandler()))
                    .WithAttribute(ViewAttributes.LayoutFlagsAttribKey, AbsoluteLayoutFlags.All)
                    .WithAttribute(ViewAttributes.LayoutBoundsAttribKey, new Rectangle(0.0, 0.0, 1.0, 1.0));
                // Built over the same loop reference the model is read from below.
                FSharpFunc<TMsg, Unit> dispatch = new LoopDispatch<TModel, TMsg>(loop);
                // Proportional bounds (0, 1, 1, height) give x 0, full width and y 1, which aligns
                // the panel's bottom with the layout's bottom. With a height of 0.6, the panel
                // fills the lower 60%. The key is pageName followed by "/content".
                yield return Fabulous.XamarinForms.View.ContentView(content: view(loop.contents.state.contents, dispatch), backgroundColor: Color.White, key: pageName + "/content")
                    .WithAttribute(ViewAttributes.LayoutFlagsAttribKey, AbsoluteLayoutFlags.All)
                    .WithAttribute(ViewAttributes.LayoutBoundsAttribKey, new Rectangle(0.0, 1.0, 1.0, height));
            }

            IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
        }

        /// <summary>The hover page over the page: its backdrop and panel in an absolute layout keyed by its tag.</summary>
        internal class HoverPageView<TModel, TMsg> : FSharpFunc<Unit, ViewElement>
        {
            /// <summary>
            /// ratio becomes the panel's height share in HoverItems, and top becomes the layout's
            /// TranslationY, in device units rather than a proportion.
            /// </summary>
            readonly double ratio, top;
            readonly string tag;
            readonly FSharpRef<LoopProgram<TModel, TMsg>> loop;
            readonly Func<TModel, FSharpFunc<TMsg, Unit>, ViewElement> view;

            internal HoverPageView(FSharpOption<bool> flag, double ratio, double top, string tag, FSharpRef<LoopProgram<TModel, TMsg>> loop, Func<TModel, FSharpFunc<TMsg, Unit>, ViewElement> view)
            {
                this.ratio = ratio; this.top = top; this.tag = tag; this.loop = loop; this.view = view;
            }

            /// <summary>
            /// Each call builds a new element from the loop's model as it is at that moment.
            /// </summary>
            public override ViewElement Invoke(Unit unitVar)
            {
                // The capacity of 3 matches the three attributes added below.
                AttributesBuilder attributes = new AttributesBuilder(3);
                attributes.Add(ViewElement.KeyAttribKey, tag);
                attributes.Add(ViewAttributes.TranslationYAttribKey, top);
                // ToArray enumerates HoverItems once here, so the backdrop and panel both come
                // from this call's model.
                attributes.Add(ViewAttributes.ChildrenAttribKey, new HoverItems<TModel, TMsg>(ratio, tag, loop, view).ToArray());
                return ViewElement.Create<AbsoluteLayout>(new AbsoluteCreate(), new AbsoluteUpdate(), new AbsoluteLayoutAttachedUpdater(), attributes);
            }
        }

        /// <summary>(Re)starts the hover page's loop; commands (its loading) then run with dispatch.</summary>
        internal class HoverStart<TModel, TMsg> : FSharpFunc<Unit, Unit>
        {
            readonly FSharpRef<FSharpList<IDisposable>> subs;
            readonly FSharpRef<LoopProgram<TModel, TMsg>> loop;
            readonly FSharpFunc<TMsg, Unit> dispatch;
            readonly Func<FSharpList<FSharpFunc<FSharpFunc<TMsg, Unit>, Unit>>> commands;
            internal HoverStart(FSharpRef<FSharpList<IDisposable>> subs, FSharpRef<LoopProgram<TModel, TMsg>> loop,
                FSharpFunc<TMsg, Unit> dispatch = null, Func<FSharpList<FSharpFunc<FSharpFunc<TMsg, Unit>, Unit>>> commands = null)
            {
                this.subs = subs; this.loop = loop; this.dispatch = dispatch; this.commands = commands;
            }
            /// <summary>
            /// Old subscriptions are disposed and the list is emptied before anything else. stopped
            /// is cleared before the commands run, so they are issued with the loop already marked
            /// running.
            /// </summary>
            public override Unit Invoke(Unit unitVar)
            {
                foreach (IDisposable s in subs.contents) s.Dispose();
                subs.contents = FSharpList<IDisposable>.Empty;
                loop.contents.stopped = false;
                // Without a commands function, a start only resets the subscriptions and the flag.
                if (commands != null)
                    foreach (FSharpFunc<FSharpFunc<TMsg, Unit>, Unit> command in commands()) command.Invoke(dispatch);
                return null;
            }
        }

        /// <summary>
        /// The counterpart of HoverStart: disposes the current subscriptions and marks the loop
        /// stopped, but runs nothing.
        /// </summary>
        internal class HoverStop<TModel, TMsg> : FSharpFunc<Unit, Unit>
        {
            readonly FSharpRef<FSharpList<IDisposable>> subs;
            readonly FSharpRef<LoopProgram<TModel, TMsg>> loop;
            internal HoverStop(FSharpRef<FSharpList<IDisposable>> subs, FSharpRef<LoopProgram<TModel, TMsg>> loop) { this.subs = subs; this.loop = loop; }
            public override Unit Invoke(Unit unitVar)
            {
                foreach (IDisposable s in subs.contents) s.Dispose();
                loop.contents.stopped = true;
                return null;
            }
        }

        internal class HoverClose<TModel, TMsg> : OptimizedClosures.FSharpFunc<FSharpFunc<TModel, Unit>, Unit, Unit>
        {
            readonly FSharpRef<LoopProgram<TModel, TMsg>> loop;
            internal HoverClose(FSharpRef<LoopProgram<TModel, TMsg>> loop) { this.loop = loop; }
            /// <summary>
            /// Hands the model in the loop at the moment of closing to onClose and returns
            /// onClose's result.
            /// </summary>
            public override Unit Invoke(FSharpFunc<TModel, Unit> onClose, Unit unitVar) => onClose.Invoke(loop.contents.state.contents);
        }

        internal class RefLookup<T> : FSharpFunc<Unit, FSharpOption<VisualElement>> where T : VisualElement
        {
            readonly ViewRef<T> viewRef;
            internal RefLookup(ViewRef<T> viewRef) { this.viewRef = viewRef; }
            /// <summary>
            /// An unbound ViewRef gives None (null in F#); once bound, the referenced element is
            /// wrapped in Some as a VisualElement.
            /// </summary>
            public override FSharpOption<VisualElement> Invoke(Unit unitVar) => viewRef.TryValue == null ? null : FSharpOption<VisualElement>.Some(viewRef.TryValue.Value);
        }

        // The media viewer over a chat: its start loads the message's media.
        internal sealed class MediaBackgroundLookup : RefLookup<PancakeView> { internal MediaBackgroundLookup(ViewRef<PancakeView> r) : base(r) { } }
        /// <summary>
        /// These four classes bind LoopView, LoopUpdater, LoopDispatch and HoverPageView to
        /// MediaPage's view and update functions.
        /// </summary>
        internal sealed class MediaViewBuilder : LoopView<MediaPage.Model, MediaPage.Message> { internal MediaViewBuilder(FSharpFunc<Unit, FSharpOption<VisualElement>> background) : base(MediaPage.view) { } }
        internal sealed class MediaUpdater : LoopUpdater<MediaPage.Model, MediaPage.Message> { internal MediaUpdater() : base(MediaPage.update) { } }
        internal sealed class MediaDispatcher : LoopDispatch<MediaPage.Model, MediaPage.Message> { internal MediaDispatcher(FSharpRef<LoopProgram<MediaPage.Model, MediaPage.Message>> l) : base(l) { } }
        internal sealed class MediaDisappearingHandler : HoverPageView<MediaPage.Model, MediaPage.Message>
        {
            internal MediaDisappearingHandler(FSharpOption<bool> flag, double ratio, ViewRef<PancakeView> r, double top, string tag, FSharpRef<LoopProgram<MediaPage.Model, MediaPage.Message>> l)
                : base(flag, ratio, top, tag, l, MediaPage.view) { }
        }
        /// <summary>
        /// The lambda calls MediaPage.init afresh on every start, so each start issues its commands
        /// with d for this peer, media and message.
        /// </summary>
        internal sealed class MediaDisappearedHandler : HoverStart<MediaPage.Model, MediaPage.Message>
        {
            internal MediaDisappearedHandler(long peerId, FSharpOption<MtProto.Api.Scheme.Common.MessageMedia> media, long messageId, FSharpRef<FSharpList<IDisposable>> s,
                FSharpRef<LoopProgram<MediaPage.Model, MediaPage.Message>> l, FSharpFunc<MediaPage.Message, Unit> d) : base(s, l, d, () => MediaPage.init(peerId, media, messageId)) { }
        }
        internal sealed class MediaCleanup : HoverStop<MediaPage.Model, MediaPage.Message> { internal MediaCleanup(FSharpRef<FSharpList<IDisposable>> s, FSharpRef<LoopProgram<MediaPage.Model, MediaPage.Message>> l) : base(s, l) { } }
        internal sealed class MediaOutMessageSender : HoverClose<MediaPage.Model, MediaPage.Message> { internal MediaOutMessageSender(FSharpRef<LoopProgram<MediaPage.Model, MediaPage.Message>> l) : base(l) { } }

        // The select-users hover page.
        internal sealed class SelectUsersBackgroundLookup : RefLookup<PancakeView> { internal SelectUsersBackgroundLookup(ViewRef<PancakeView> r) : base(r) { } }
        /// <summary>
        /// The same bindings for the select-users page, using SelectUsers' view and update
        /// functions.
        /// </summary>
        internal sealed class SelectUsersHoverViewBuilder : LoopView<SelectUsers.Model, SelectUsers.Message> { internal SelectUsersHoverViewBuilder(FSharpFunc<Unit, FSharpOption<VisualElement>> background) : base(SelectUsers.view) { } }
        internal sealed class SelectUsersHoverUpdater : LoopUpdater<SelectUsers.Model, SelectUsers.Message> { internal SelectUsersHoverUpdater() : base(SelectUsers.update) { } }
        internal sealed class SelectUsersHoverDispatcher : LoopDispatch<SelectUsers.Model, SelectUsers.Message> { internal SelectUsersHoverDispatcher(FSharpRef<LoopProgram<SelectUsers.Model, SelectUsers.Message>> l) : base(l) { } }
        internal sealed class SelectUsersHoverDisappearingHandler : HoverPageView<SelectUsers.Model, SelectUsers.Message>
        {
            internal SelectUsersHoverDisappearingHandler(FSharpOption<bool> flag, double ratio, ViewRef<PancakeView> r, double top, string tag, FSharpRef<LoopProgram<SelectUsers.Model, SelectUsers.Message>> l)
                : base(flag, ratio, top, tag, l, SelectUsers.view) { }
        }
        internal sealed class SelectUsersHoverDisappearedHandler : HoverStart<SelectUsers.Model, SelectUsers.Message>
        {
            /// <summary>
            /// Passes no dispatch and no commands, so this start only disposes the old
            /// subscriptions and clears stopped.
            /// </summary>
            internal SelectUsersHoverDisappearedHandler(FSharpRef<FSharpList<IDisposable>> s, FSharpRef<LoopProgram<SelectUsers.Model, SelectUsers.Message>> l, FSharpFunc<SelectUsers.Message, Unit> d) : base(s, l) { }
        }
        internal sealed class SelectUsersHoverCleanup : HoverStop<SelectUsers.Model, SelectUsers.Message> { internal SelectUsersHoverCleanup(FSharpRef<FSharpList<IDisposable>> s, FSharpRef<LoopProgram<SelectUsers.Model, SelectUsers.Message>> l) : base(s, l) { } }
        internal sealed class SelectUsersHoverOutMessageSender : HoverClose<SelectUsers.Model, SelectUsers.Message> { internal SelectUsersHoverOutMessageSender(FSharpRef<LoopProgram<SelectUsers.Model, SelectUsers.Message>> l) : base(l) { } }

        // The send-contact hover page.
        internal sealed class PancakeViewGetter : RefLookup<PancakeView> { internal PancakeViewGetter(ViewRef<PancakeView> r) : base(r) { } }
        /// <summary>
        /// The same bindings for the send-contact page.
        /// </summary>
        internal sealed class SendContactViewBuilder : LoopView<SendContactPage.Model, SendContactPage.Message> { internal SendContactViewBuilder(FSharpFunc<Unit, FSharpOption<VisualElement>> background) : base(SendContactPage.view) { } }
        internal sealed class SendContactUpdater : LoopUpdater<SendContactPage.Model, SendContactPage.Message> { internal SendContactUpdater() : base(SendContactPage.update) { } }
        internal sealed class SendContactDispatcher : LoopDispatch<SendContactPage.Model, SendContactPage.Message> { internal SendContactDispatcher(FSharpRef<LoopProgram<SendContactPage.Model, SendContactPage.Message>> l) : base(l) { } }
        internal sealed class SendContactDisappearingHandler : HoverPageView<SendContactPage.Model, SendContactPage.Message>
        {
            internal SendContactDisappearingHandler(FSharpOption<bool> flag, double ratio, ViewRef<PancakeView> r, double top, string tag, FSharpRef<LoopProgram<SendContactPage.Model, SendContactPage.Message>> l)
                : base(flag, ratio, top, tag, l, SendContactPage.view) { }
        }
        internal sealed class SendContactDisappearedHandler : HoverStart<SendContactPage.Model, SendContactPage.Message>
        {
            /// <summary>
            /// Also a start without commands: it only resets the subscriptions and the stopped
            /// flag.
            /// </summary>
            internal SendContactDisappearedHandler(FSharpRef<FSharpList<IDisposable>> s, FSharpRef<LoopProgram<SendContactPage.Model, SendContactPage.Message>> l, FSharpFunc<SendContactPage.Message, Unit> d) : base(s, l) { }
        }
        internal sealed class SendContactCleanup : HoverStop<SendContactPage.Model, SendContactPage.Message> { internal SendContactCleanup(FSharpRef<FSharpList<IDisposable>> s, FSharpRef<LoopProgram<SendContactPage.Model, SendContactPage.Message>> l) : base(s, l) { } }
        internal sealed class SendContactOutMessageSender : HoverClose<SendContactPage.Model, SendContactPage.Message> { internal SendContactOutMessageSender(FSharpRef<LoopProgram<SendContactPage.Model, SendContactPage.Message>> l) : base(l) { } }

        // The add-contact hover page (its view looks up its own content layout).
        internal sealed class PageViewBuilder3 : HoverPageView<AddContactPage.Model, AddContactPage.Message>
        {
            /// <summary>
            /// Wraps AddContactPage.view so that each render also gets a StackViewLookup over the
            /// content StackLayout ref.
            /// </summary>
            internal PageViewBuilder3(FSharpOption<bool> flag, double ratio, ViewRef<StackLayout> content, double top, string tag, FSharpRef<LoopProgram<AddContactPage.Model, AddContactPage.Message>> l)
                : base(flag, ratio, top, tag, l, (m, d) => AddContactPage.view(new StackViewLookup(content), m, d)) { }
        }
        internal sealed class ResubscribeAction : HoverStart<AddContactPage.Model, AddContactPage.Message>
        {
            /// <summary>
            /// Like the other command-less starts, this only resets the subscriptions and the
            /// stopped flag.
            /// </summary>
            internal ResubscribeAction(int userId, FSharpRef<FSharpList<IDisposable>> s, FSharpRef<LoopProgram<AddContactPage.Model, AddContactPage.Message>> l, FSharpFunc<AddContactPage.Message, Unit> d) : base(s, l) { }
        }
        internal sealed class DisposeAllSubscriptions : HoverStop<AddContactPage.Model, AddContactPage.Message> { internal DisposeAllSubscriptions(FSharpRef<FSharpList<IDisposable>> s, FSharpRef<LoopProgram<AddContactPage.Model, AddContactPage.Message>> l) : base(s, l) { } }
        internal sealed class CloseHandler2 : HoverClose<AddContactPage.Model, AddContactPage.Message> { internal CloseHandler2(FSharpRef<LoopProgram<AddContactPage.Model, AddContactPage.Message>> l) : base(l) { } }

        internal sealed partial class ChildrenSequence
        {
            /// <summary>
            /// Created on the first GenerateNext and then reused, so one ChildrenSequence walks one
            /// HoverItems enumeration.
            /// </summary>
            IEnumerator<ViewElement> items;
            /// <summary>
            /// A hand-written sequence step over HoverItems. StepIndex 2 means finished. The first
            /// call yields the backdrop and returns 1, the second yields the panel and returns 1,
            /// and the third finds no more items, sets StepIndex to 2, clears current and returns
            /// 0.
            /// </summary>
            public override int GenerateNext(ref IEnumerable<ViewElement> next)
            {
                items ??= new HoverItems<AddContactPage.Model, AddContactPage.Message>(height, pageName, loop, (m, d) => AddContactPage.view(new StackViewLookup(stackRef), m, d)).GetEnumerator();
                // Once StepIndex is 2 the check stops short of MoveNext, so later calls keep
                // returning 0 without touching the enumerator.
                bool more = StepIndex != 2 && items.MoveNext();
                StepIndex = more ? 1 : 2;
                current = more ? items.Current : null;
                return more ? 1 : 0;
            }
            /// <summary>
            /// Marks the sequence finished, so the next GenerateNext returns 0.
            /// </summary>
            public override void Close() { StepIndex = 2; }
            public override bool CheckClose => false;
            public override ViewElement LastGenerated => current;
            /// <summary>
            /// A new instance with its step at 0 and no current item, so every enumeration builds
            /// its own HoverItems and reads the model anew.
            /// </summary>
            public override IEnumerator<ViewElement> GetFreshEnumerator() => new ChildrenSequence(height, stackRef, pageName, loop, 0, null);
        }

        // The join-channel hover page (AppPageCache.HoverPageClosures.cs builds its layout).
        internal sealed class JoinChannelBackgroundLookup : RefLookup<PancakeView> { internal JoinChannelBackgroundLookup(ViewRef<PancakeView> r) : base(r) { } }
        /// <summary>
        /// The join-channel page's bindings for view, update and dispatch.
        /// </summary>
        internal sealed class JoinChannelViewBuilder : LoopView<JoinChannelPage.Model, JoinChannelPage.Message> { internal JoinChannelViewBuilder(FSharpFunc<Unit, FSharpOption<VisualElement>> background) : base(JoinChannelPage.view) { } }
        internal sealed class JoinChannelUpdater : LoopUpdater<JoinChannelPage.Model, JoinChannelPage.Message> { internal JoinChannelUpdater() : base(JoinChannelPage.update) { } }
        internal sealed class JoinChannelDispatcher : LoopDispatch<JoinChannelPage.Model, JoinChannelPage.Message> { internal JoinChannelDispatcher(FSharpRef<LoopProgram<JoinChannelPage.Model, JoinChannelPage.Message>> l) : base(l) { } }
        /// <summary>
        /// These two empty subclasses behave exactly like AbsoluteCreate and AbsoluteUpdate.
        /// </summary>
        internal sealed class HoverLayoutFactory : AbsoluteCreate { }
        internal sealed class HoverLayoutUpdater : AbsoluteUpdate { }
        internal sealed class HoverChildrenSequence : HoverItems<JoinChannelPage.Model, JoinChannelPage.Message>
        {
            /// <summary>
            /// A HoverItems over JoinChannelPage.view with the given height, page name and loop,
            /// yielding the same backdrop and bottom panel as the other hover pages.
            /// </summary>
            internal HoverChildrenSequence(double height, ViewRef<PancakeView> pancakeRef, string pageName, FSharpRef<LoopProgram<JoinChannelPage.Model, JoinChannelPage.Message>> loop,
                CornerRadius cornerRadius, int pc, ViewElement current) : base(height, pageName, loop, JoinChannelPage.view) { }
        }
    }
}

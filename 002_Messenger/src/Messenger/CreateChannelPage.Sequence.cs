/*
 * Builds pieces of the create-channel page: lazy sequences that yield its view elements, helpers
 * for the public-link entry and the type choices, and small function objects handed to the view
 * builders for a back label and a grid. Each sequence class keeps the values it was built from in
 * fields, plus a state counter and the last yielded element. GetFreshEnumerator copies those
 * values into a new instance with the counter at 0, so each enumeration starts from the beginning.
 * ChannelPageSequence also holds an inner enumerator that Close disposes. ChannelInfoItemsSequence
 * hands over to two nested sections in a fixed order.
 */
using System;
using System.Collections.Generic;
using Fabulous;
using Fabulous.XamarinForms;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Core.CompilerServices;
using Xamarin.Forms;
using View = Fabulous.XamarinForms.View;

namespace Messenger
{
    /// <summary>The state and closures of ChannelPageSequence (CreateChannelPage.ChannelPageSequence) and the rows it names.</summary>
    public static partial class CreateChannelPage
    {
        internal sealed partial class ChannelPageSequence
        {
            /// <summary>
            /// Captured page inputs: the model, the dispatch function, the margin callback and the
            /// prebuilt row elements, all reused unchanged by GetFreshEnumerator.
            /// </summary>
            public Model model;
            public FSharpFunc<Message, Unit> dispatch;
            public FSharpFunc<Unit, Thickness> getMargin;
            public ViewElement bottomView;
            public ViewElement channelName;
            public ViewElement channelDescription;
            public ViewElement channelType;
            public ViewElement channelLink;
            public Link link;
            /// <summary>
            /// Inner enumerator that is live only while ProgramCounter is 1 or 2; Close disposes it
            /// only in those states.
            /// </summary>
            public IEnumerator<ViewElement> @enum;
            /// <summary>
            /// State counter: 0 for a fresh instance and 10 after Close.
            /// </summary>
            public int ProgramCounter;
            public ViewElement current;

            public ChannelPageSequence(Model model, FSharpFunc<Message, Unit> dispatch, FSharpFunc<Unit, Thickness> getMargin, ViewElement bottomView,
                ViewElement channelName, ViewElement channelDescription, ViewElement channelType, ViewElement channelLink, Link link,
                IEnumerator<ViewElement> @enum, int pc, ViewElement current)
            {
                this.model = model; this.dispatch = dispatch; this.getMargin = getMargin; this.bottomView = bottomView;
                this.channelName = channelName; this.channelDescription = channelDescription; this.channelType = channelType; this.channelLink = channelLink;
                this.link = link; this.@enum = @enum; ProgramCounter = pc; this.current = current;
            }

            public override void Close()
            {
                // Disposing and then nulling the field means a second Close, or a Close from
                // another state, never disposes it twice.
                if (ProgramCounter == 1 || ProgramCounter == 2) { @enum?.Dispose(); @enum = null; }
                // 10 marks the sequence finished, whatever state it was in before.
                ProgramCounter = 10;
                current = null;
            }

            /// <summary>
            /// True only in the states that hold an inner enumerator, which tells the caller that
            /// Close has work to do.
            /// </summary>
            public override bool CheckClose => ProgramCounter == 1 || ProgramCounter == 2;
            public override ViewElement LastGenerated => current;
            /// <summary>
            /// Passes a null enumerator, counter 0 and no current element, so a new enumeration
            /// ignores how far this instance got.
            /// </summary>
            public override IEnumerator<ViewElement> GetFreshEnumerator() =>
                new ChannelPageSequence(model, dispatch, getMargin, bottomView, channelName, channelDescription, channelType, channelLink, link, null, 0, null);
        }

        /// <summary>The create step's content: the view below the header, at the page's margin.</summary>
        internal static IEnumerable<ViewElement> createStepContent(FSharpFunc<Unit, Thickness> getMargin, ViewElement bottomView, Unit unitVar)
        {
            // With a null bottomView the sequence yields nothing; otherwise it yields that one
            // element, with its margin set to whatever getMargin returns when invoked.
            if (bottomView != null)
                yield return bottomView.WithAttribute(ViewAttributes.MarginAttribKey, getMargin.Invoke(null));
        }

        /// <summary>The public link's entry: the prefix and the username.</summary>
        internal static ViewElement linkEntry(Model model, FSharpFunc<Message, Unit> dispatch, Unit unitVar) =>
            View.StackLayout(orientation: StackOrientation.Horizontal, children: new[]
            {
                View.Label(text: model.LinkPrefix, verticalOptions: LayoutOptions.Center),
                PageRequests.entry(model.Username, Localization.Resources.CreateChannelPage_PlaceLink, t => dispatch.Invoke(new Message.SetUsername(t))),
            });

        /// <summary>One choice of the channel type: a check mark when chosen; a tap chooses it.</summary>
        internal static ViewElement typeChoice(Model model, FSharpFunc<Message, Unit> dispatch, string title, Type type) =>
            View.Label(text: (model.ChannelType.Equals(type) ? "\u2713 " : "   ") + title, fontSize: Fonts.size(16d), padding: new Thickness(0d, 8d),
                gestureRecognizers: new[] { View.TapGestureRecognizer(() => dispatch.Invoke(new Message.SetType(type))) });

        /// <summary>The step grid's two rows: name and description, then type and link.</summary>
        internal sealed class ChannelInfoItemsSequence : GeneratedSequenceBase<ViewElement>
        {
            /// <summary>
            /// Values captured for the two sections; GetFreshEnumerator copies them unchanged into
            /// each new instance.
            /// </summary>
            public Model model; public ViewElement channelName, channelDescription, channelType, channelLink;
            public IEnumerator<ViewElement> @enum; public int pc; public ViewElement current;

            public ChannelInfoItemsSequence(Model model, ViewElement channelName, ViewElement channelDescription, ViewElement channelType, ViewElement channelLink,
                IEnumerator<ViewElement> @enum, int pc, ViewElement current)
            {
                this.model = model; this.channelName = channelName; this.channelDescription = channelDescription; this.channelType = channelType;
                this.channelLink = channelLink; this.@enum = @enum; this.pc = pc; this.current = current;
            }

            /// <summary>
            /// Returning 2 with next set hands enumeration over to a nested sequence, and returning
            /// 0 ends the sequence; this method never yields an element of its own.
            /// </summary>
            public override int GenerateNext(ref IEnumerable<ViewElement> next)
            {
                switch (pc)
                {
                    // Trace: the first call moves pc 0→1 and goes to the name-and-description
                    // section, the second moves 1→2 and goes to the type-and-link section, and any
                    // later call sets pc to 3 and ends.
                    case 0: pc = 1; next = BuildChannelNameAndDescriptionSection(channelName, channelDescription, null); return 2;
                    case 1: pc = 2; next = BuildChannelTypeAndLinkSection(channelType, channelLink, null); return 2;
                    default: pc = 3; current = null; return 0;
                }
            }

            /// <summary>
            /// Holds no inner enumerator, so closing only marks it finished, and CheckClose reports
            /// false.
            /// </summary>
            public override void Close() { pc = 3; }
            public override bool CheckClose => false;
            public override ViewElement LastGenerated => current;
            public override IEnumerator<ViewElement> GetFreshEnumerator() =>
                new ChannelInfoItemsSequence(model, channelName, channelDescription, channelType, channelLink, null, 0, null);
        }

        /// <summary>
        /// Back command: invoking it with unit dispatches Message.Return and returns the result of
        /// dispatch.
        /// </summary>
        internal sealed class BackCommandHandler : FSharpFunc<Unit, Unit>
        {
            public FSharpFunc<Message, Unit> dispatch;
            internal BackCommandHandler(FSharpFunc<Message, Unit> dispatch) { this.dispatch = dispatch; }
            public override Unit Invoke(Unit unitVar) => dispatch.Invoke(Message.Return);
        }

        /// <summary>
        /// Each invocation makes a new recognizer, so no instance is shared between views.
        /// </summary>
        internal sealed class BackTapRecognizerFactory : FSharpFunc<Unit, TapGestureRecognizer> { public override TapGestureRecognizer Invoke(Unit u) => new TapGestureRecognizer(); }
        internal sealed class BackTapRecognizerUpdater : OptimizedClosures.FSharpFunc<FSharpValueOption<ViewElement>, ViewElement, TapGestureRecognizer, Unit>
        {
            /// <summary>
            /// Forwards the previous element, the new element and the target to the tap-recognizer
            /// update, and returns null as the unit value.
            /// </summary>
            public override Unit Invoke(FSharpValueOption<ViewElement> prev, ViewElement curr, TapGestureRecognizer target) { ViewBuilders.UpdateTapGestureRecognizer(prev, curr, target); return null; }
        }
        internal sealed class BackTapRecognizerCreatedHandler : NoKeyed { }
        /// <summary>
        /// Wraps a plain double as a FontSize size value.
        /// </summary>
        internal sealed class BackFontSizeMapper : FSharpFunc<double, InputTypes.FontSize.Value>
        {
            public override InputTypes.FontSize.Value Invoke(double value) => InputTypes.FontSize.Value.NewSize(value);
        }
        internal sealed class BackLabelFactory : NewLabel { }
        internal sealed class BackLabelUpdater : LabelUpdate { }
        internal sealed class BackLabelCreatedHandler : NoKeyed { }
        internal sealed class BackLabelCreatedCallback : FSharpFunc<object, Unit>
        {
            public override Unit Invoke(object target)
            {
                // The cast throws if the created target isn't a ContentView; on success it sets
                // the iOS CanBecomeFirstResponder flag to true.
                global::Xamarin.Forms.PlatformConfiguration.iOSSpecific.VisualElement.SetCanBecomeFirstResponder((ContentView)target, true);
                return null;
            }
        }
        internal sealed class ContentViewFactory : FSharpFunc<Unit, ContentView> { public override ContentView Invoke(Unit u) => new ContentView(); }
        internal sealed class GridViewFactory : FSharpFunc<Unit, Grid> { public override Grid Invoke(Unit u) => new Grid(); }
        internal sealed class GridViewUpdater : OptimizedClosures.FSharpFunc<FSharpValueOption<ViewElement>, ViewElement, Grid, Unit>
        {
            public override Unit Invoke(FSharpValueOption<ViewElement> prev, ViewElement curr, Grid target) { ViewBuilders.UpdateGrid(prev, curr, target); return null; }
        }
        internal sealed class GridViewCreatedHandler : OptimizedClosures.FSharpFunc<int, FSharpValueOption<ViewElement>, ViewElement, object, Unit>
        {
            /// <summary>
            /// Passes the attached-property key along with the elements and the target, so grid
            /// cell properties are updated for that key.
            /// </summary>
            public override Unit Invoke(int key, FSharpValueOption<ViewElement> prev, ViewElement curr, object target) { ViewBuilders.UpdateGridAttachedProperties(key, prev, curr, target); return null; }
        }
    }
}

/*
 * These function objects build and drive the hover pages that Fabulous renders with Xamarin.Forms.
 * CornerPageViewFactory builds an AbsoluteLayout view element keyed by the page name, whose
 * children come from HoverChildrenSequence. The subscription closures dispose the IDisposable
 * handles and flip the stopped flag of a JoinChannelPage loop. The add-contact closures connect
 * AddContactPage's view, update and dispatch to a loop. The factory and updater pairs create and
 * refresh the controls that ViewElement.Create asks for. State is shared through FSharpRef cells,
 * so a change made through one closure's loop or subs is seen by every other holder of the same
 * cell.
 */
using System;
using Fabulous;
using Fabulous.XamarinForms;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Xamarin.Forms;
using Xamarin.Forms.PancakeView;

namespace Messenger
{
    // Organises sub pages and their children: hover pages and pages
    public static partial class AppPageCache
    {
        internal sealed partial class AbsoluteLayoutAttachedUpdater : OptimizedClosures.FSharpFunc<int, FSharpValueOption<ViewElement>, ViewElement, object, Unit>
        {
            /// <summary>
            /// Hands the key, the previous and current elements and the target control to
            /// ViewBuilders, which applies the AbsoluteLayout attached properties of the child
            /// being updated.
            /// </summary>
            public override Unit Invoke(int key, FSharpValueOption<ViewElement> prev, ViewElement curr, object target)
            {
                ViewBuilders.UpdateAbsoluteLayoutAttachedProperties(key, prev, curr, target);
                // F# represents the Unit value as null, so returning null is the normal way for
                // these closures to return unit.
                return null;
            }
        }

        /// <summary>
        /// Builds the view for a corner-style hover page on demand; it captures everything the
        /// children need, so each call produces a fresh element tree.
        /// </summary>
        [Serializable]
        internal sealed class CornerPageViewFactory : FSharpFunc<Unit, ViewElement>
        {
            /// <summary>
            /// None is treated as true by Invoke, so corners are rounded unless the caller passes
            /// Some false.
            /// </summary>
            public FSharpOption<bool> useCornerRadius;
            public double height;
            public ViewRef<PancakeView> pancakeRef;
            public double safeArea;
            public string pageName;
            /// <summary>
            /// A shared cell, so the children see whichever loop program it holds when they run,
            /// not the one held at construction.
            /// </summary>
            public FSharpRef<FabulousLoop.LoopProgram<JoinChannelPage.Model, JoinChannelPage.Message>> loop;

            internal CornerPageViewFactory(
                FSharpOption<bool> useCornerRadius,
                double height,
                ViewRef<PancakeView> pancakeRef,
                double safeArea,
                string pageName,
                FSharpRef<FabulousLoop.LoopProgram<JoinChannelPage.Model, JoinChannelPage.Message>> loop)
            {
                this.useCornerRadius = useCornerRadius;
                this.height = height;
                this.pancakeRef = pancakeRef;
                this.safeArea = safeArea;
                this.pageName = pageName;
                this.loop = loop;
            }

            public override ViewElement Invoke(Unit _)
            {
                // For None or Some true the radius is (20, 20, 0, 0): only the two top corners are
                // rounded. For Some false every corner is 0 and the page is square.
                CornerRadius cornerRadius = OptionModule.DefaultValue(true, useCornerRadius)
                    ? new CornerRadius(20.0, 20.0, 0.0, 0.0)
                    : new CornerRadius(0.0);

                // The sequence starts with step 0 and no current element, which means it is
                // enumerated from the start. It is turned into a list so every child is built now,
                // before the layout is created.
                FSharpList<ViewElement> children = SeqModule.ToList<ViewElement>(
                    new HoverChildrenSequence(height, pancakeRef, pageName, loop, cornerRadius, 0, null));

                // The capacity of 3 matches the three attributes added below.
                AttributesBuilder attributes = new AttributesBuilder(3);
                // Keying the layout by pageName lets Fabulous match this element to the same page
                // across view updates.
                attributes.Add<string>(ViewElement.KeyAttribKey, pageName);
                // Moves the whole layout down by the safe-area inset instead of padding each
                // child.
                attributes.Add<double>(ViewAttributes.TranslationYAttribKey, safeArea);
                // ChildrenAttribKey holds an array, so the list is converted here.
                attributes.Add<ViewElement[]>(ViewAttributes.ChildrenAttribKey, ArrayModule.OfList(children));

                // The factory makes the AbsoluteLayout, the updater applies attribute changes, and
                // the attached updater positions each child within the layout.
                return ViewElement.Create<AbsoluteLayout>(
                    new HoverLayoutFactory(),
                    new HoverLayoutUpdater(),
                    new AbsoluteLayoutAttachedUpdater(),
                    attributes);
            }
        }

        /// <summary>
        /// Restarts a JoinChannelPage loop: it tears down the current subscriptions and marks the
        /// loop as running again.
        /// </summary>
        [Serializable]
        internal sealed class ResetSubscriptions : FSharpFunc<Unit, Unit>
        {
            public FSharpRef<FSharpList<IDisposable>> subs;
            public FSharpRef<FabulousLoop.LoopProgram<JoinChannelPage.Model, JoinChannelPage.Message>> loop;
            public FSharpFunc<JoinChannelPage.Message, Unit> dispatch;

            internal ResetSubscriptions(
                FSharpRef<FSharpList<IDisposable>> subs,
                FSharpRef<FabulousLoop.LoopProgram<JoinChannelPage.Model, JoinChannelPage.Message>> loop,
                FSharpFunc<JoinChannelPage.Message, Unit> dispatch)
            {
                this.subs = subs;
                this.loop = loop;
                this.dispatch = dispatch;
            }

            public override Unit Invoke(Unit _)
            {
                // Each handle is disposed before the list is replaced, so no earlier subscription
                // keeps firing once the reset is done.
                foreach (IDisposable subscription in subs.contents)
                {
                    subscription.Dispose();
                }
                // Set only after every disposal has finished. If a Dispose call throws, the loop
                // keeps its stopped flag and the list is left as it was.
                loop.contents.stopped = false;
                // An emptied list means a later reset or stop does not dispose the same handles
                // again.
                subs.contents = FSharpList<IDisposable>.Empty;
                return null;
            }
        }

        /// <summary>
        /// Wraps IDisposable.Dispose as an F# function so it can be passed to SeqModule.Iterate.
        /// </summary>
        [Serializable]
        internal sealed class DisposeAction : FSharpFunc<IDisposable, Unit>
        {
            internal DisposeAction()
            {
            }

            public override Unit Invoke(IDisposable x)
            {
                x.Dispose();
                return null;
            }
        }

        /// <summary>
        /// Pauses a JoinChannelPage loop by disposing its subscriptions and setting its stopped
        /// flag.
        /// </summary>
        [Serializable]
        internal sealed class StopSubscriptions : FSharpFunc<Unit, Unit>
        {
            public FSharpRef<FSharpList<IDisposable>> subs;
            public FSharpRef<FabulousLoop.LoopProgram<JoinChannelPage.Model, JoinChannelPage.Message>> loop;

            internal StopSubscriptions(
                FSharpRef<FSharpList<IDisposable>> subs,
                FSharpRef<FabulousLoop.LoopProgram<JoinChannelPage.Model, JoinChannelPage.Message>> loop)
            {
                this.subs = subs;
                this.loop = loop;
            }

            public override Unit Invoke(Unit _)
            {
                // Disposes every handle in order. The list itself is left in subs.contents.
                SeqModule.Iterate<IDisposable>(new DisposeAction(), subs.contents);
                // Reached only if every Dispose call returned normally.
                loop.contents.stopped = true;
                return null;
            }
        }

        /// <summary>
        /// A curried handler: its first argument is an onClose callback and its second is unit.
        /// </summary>
        [Serializable]
        internal sealed class CloseHandler : OptimizedClosures.FSharpFunc<FSharpFunc<JoinChannelPage.Model, Unit>, Unit, Unit>
        {
            public FSharpRef<FabulousLoop.LoopProgram<JoinChannelPage.Model, JoinChannelPage.Message>> loop;

            internal CloseHandler(FSharpRef<FabulousLoop.LoopProgram<JoinChannelPage.Model, JoinChannelPage.Message>> loop)
            {
                this.loop = loop;
            }

            public override Unit Invoke(FSharpFunc<JoinChannelPage.Model, Unit> onClose, Unit _)
            {
                // There are two dereferences: the loop cell, then the loop's state cell. So
                // onClose receives the model as it is when the handler runs, not as it was when
                // the handler was created.
                return onClose.Invoke(loop.contents.state.contents);
            }
        }

        /// <summary>
        /// Upcasts the stack layout so OptionModule.Map can return an option of the general
        /// VisualElement type.
        /// </summary>
        [Serializable]
        internal sealed class StackLayoutToVisualElement : FSharpFunc<StackLayout, VisualElement>
        {
            internal StackLayoutToVisualElement()
            {
            }

            public override VisualElement Invoke(StackLayout v)
            {
                return v;
            }
        }

        /// <summary>
        /// Gives the add-contact view a lazy way to reach its realized StackLayout.
        /// </summary>
        [Serializable]
        internal sealed class StackViewLookup : FSharpFunc<Unit, FSharpOption<VisualElement>>
        {
            public ViewRef<StackLayout> stackRef;

            internal StackViewLookup(ViewRef<StackLayout> stackRef)
            {
                this.stackRef = stackRef;
            }

            public override FSharpOption<VisualElement> Invoke(Unit _)
            {
                // TryValue is None until the referenced StackLayout exists, and the result is then
                // None too. Otherwise the layout is returned upcast inside Some.
                return OptionModule.Map<StackLayout, VisualElement>(new StackLayoutToVisualElement(), stackRef.TryValue);
            }
        }

        /// <summary>
        /// Adapts AddContactPage.view to a two-argument closure, with the stack lookup already
        /// bound as its first argument.
        /// </summary>
        [Serializable]
        internal sealed class AddContactViewFactory : OptimizedClosures.FSharpFunc<AddContactPage.Model, FSharpFunc<AddContactPage.Message, Unit>, ViewElement>
        {
            public FSharpFunc<Unit, FSharpOption<VisualElement>> getView;

            internal AddContactViewFactory(FSharpFunc<Unit, FSharpOption<VisualElement>> getView)
            {
                this.getView = getView;
            }

            public override ViewElement Invoke(AddContactPage.Model model, FSharpFunc<AddContactPage.Message, Unit> dispatch)
            {
                // getView is passed through unchanged, so the page can ask for its StackLayout
                // each time it needs it.
                return AddContactPage.view(getView, model, dispatch);
            }
        }

        /// <summary>
        /// Wraps AddContactPage.update. The result is the new model, a list of commands that each
        /// take a dispatch function, and a navigation message for the caller.
        /// </summary>
        [Serializable]
        internal sealed class AddContactUpdate : OptimizedClosures.FSharpFunc<AddContactPage.Message, AddContactPage.Model, Tuple<AddContactPage.Model, FSharpList<FSharpFunc<FSharpFunc<AddContactPage.Message, Unit>, Unit>>, NavigationMessage>>
        {
            internal AddContactUpdate()
            {
            }

            public override Tuple<AddContactPage.Model, FSharpList<FSharpFunc<FSharpFunc<AddContactPage.Message, Unit>, Unit>>, NavigationMessage> Invoke(AddContactPage.Message msg, AddContactPage.Model model)
            {
                return AddContactPage.update(msg, model);
            }
        }

        /// <summary>
        /// Sends AddContactPage messages into the loop program held in the shared cell.
        /// </summary>
        [Serializable]
        internal sealed class LoopDispatcher4 : FSharpFunc<AddContactPage.Message, Unit>
        {
            public FSharpRef<FabulousLoop.LoopProgram<AddContactPage.Model, AddContactPage.Message>> loop;

            internal LoopDispatcher4(FSharpRef<FabulousLoop.LoopProgram<AddContactPage.Model, AddContactPage.Message>> loop)
            {
                this.loop = loop;
            }

            public override Unit Invoke(AddContactPage.Message msg)
            {
                // The cell is read on every call, so if its contents are replaced, later messages
                // go to the new loop.
                loop.contents.dispatch(msg);
                return null;
            }
        }

        /// <summary>
        /// Closes the current hover page without referring to any page itself.
        /// </summary>
        [Serializable]
        internal sealed class CloseHoverPageHandler : FSharpFunc<Unit, Unit>
        {
            internal CloseHoverPageHandler()
            {
            }

            public override Unit Invoke(Unit _)
            {
                // Publishes a CloseHoverPage navigation message on the app-wide event stream.
                // Whoever subscribes to that stream handles the close.
                AppEvents.stream.Pub(AppMessage.NewNavigation(NavigationMessage.CloseHoverPage));
                return null;
            }
        }

        [Serializable]
        internal sealed class TapGestureRecognizerFactory : FSharpFunc<Unit, TapGestureRecognizer>
        {
            internal TapGestureRecognizerFactory()
            {
            }

            /// <summary>
            /// Returns a new recognizer on each call, so no two controls share one.
            /// </summary>
            public override TapGestureRecognizer Invoke(Unit _)
            {
                return new TapGestureRecognizer();
            }
        }

        [Serializable]
        internal sealed class TapGestureRecognizerUpdater : OptimizedClosures.FSharpFunc<FSharpValueOption<ViewElement>, ViewElement, TapGestureRecognizer, Unit>
        {
            internal TapGestureRecognizerUpdater()
            {
            }

            public override Unit Invoke(FSharpValueOption<ViewElement> prev, ViewElement curr, TapGestureRecognizer target)
            {
                // Copies any tap settings that differ between the previous and current elements
                // onto the recognizer.
                ViewBuilders.UpdateTapGestureRecognizer(prev, curr, target);
                return null;
            }
        }

        [Serializable]
        internal sealed class NoOpKeyedUpdater : OptimizedClosures.FSharpFunc<int, FSharpValueOption<ViewElement>, ViewElement, object, Unit>
        {
            internal NoOpKeyedUpdater()
            {
            }

            /// <summary>
            /// Ignores all of its arguments, so elements created with this updater get no
            /// attached-property updates.
            /// </summary>
            public override Unit Invoke(int key, FSharpValueOption<ViewElement> prev, ViewElement curr, object target)
            {
                return null;
            }
        }

        [Serializable]
        internal sealed class BoxViewFactory : FSharpFunc<Unit, BoxView>
        {
            internal BoxViewFactory()
            {
            }

            public override BoxView Invoke(Unit _)
            {
                // Returns a new BoxView on each call; Fabulous then fills in its properties
                // through BoxViewUpdater.
                return new BoxView();
            }
        }

        [Serializable]
        internal sealed class BoxViewUpdater : OptimizedClosures.FSharpFunc<FSharpValueOption<ViewElement>, ViewElement, BoxView, Unit>
        {
            internal BoxViewUpdater()
            {
            }

            public override Unit Invoke(FSharpValueOption<ViewElement> prev, ViewElement curr, BoxView target)
            {
                // Applies the BoxView attributes that differ between the previous and current
                // elements to the target.
                ViewBuilders.UpdateBoxView(prev, curr, target);
                return null;
            }
        }

        [Serializable]
        internal sealed class BoxViewAttachedUpdater : OptimizedClosures.FSharpFunc<int, FSharpValueOption<ViewElement>, ViewElement, object, Unit>
        {
            internal BoxViewAttachedUpdater()
            {
            }

            /// <summary>
            /// Does nothing; a BoxView given this updater has none of its attached properties
            /// applied.
            /// </summary>
            public override Unit Invoke(int key, FSharpValueOption<ViewElement> prev, ViewElement curr, object target)
            {
                return null;
            }
        }

        [Serializable]
        internal sealed class StackLayoutFactory : FSharpFunc<Unit, StackLayout>
        {
            internal StackLayoutFactory()
            {
            }

            public override StackLayout Invoke(Unit _)
            {
                // Returns an empty StackLayout; its children and properties are added afterwards
                // by StackLayoutUpdater.
                return new StackLayout();
            }
        }

        [Serializable]
        internal sealed class StackLayoutUpdater : OptimizedClosures.FSharpFunc<FSharpValueOption<ViewElement>, ViewElement, StackLayout, Unit>
        {
            internal StackLayoutUpdater()
            {
            }

            public override Unit Invoke(FSharpValueOption<ViewElement> prev, ViewElement curr, StackLayout target)
            {
                // Brings the stack layout's properties and children in line with the current
                // element, compared against the previous one when there is one.
                ViewBuilders.UpdateStackLayout(prev, curr, target);
                return null;
            }
        }

        [Serializable]
        internal sealed class NoOpKeyedUpdaterThree : OptimizedClosures.FSharpFunc<int, FSharpValueOption<ViewElement>, ViewElement, object, Unit>
        {
            internal NoOpKeyedUpdaterThree()
            {
            }

            public override Unit Invoke(int key, FSharpValueOption<ViewElement> prev, ViewElement curr, object target)
            {
                // Does nothing, in the same way as NoOpKeyedUpdater.
                return null;
            }
        }

        [Serializable]
        internal sealed partial class ChildrenSequence : Microsoft.FSharp.Core.CompilerServices.GeneratedSequenceBase<ViewElement>
        {
            /// <summary>
            /// This and the next three fields are the captured inputs that the sequence uses when
            /// it yields its children.
            /// </summary>
            public double height;
            public ViewRef<StackLayout> stackRef;
            public string pageName;
            public FSharpRef<FabulousLoop.LoopProgram<AddContactPage.Model, AddContactPage.Message>> loop;
            /// <summary>
            /// Records where enumeration has reached. A value of 0 together with a null current
            /// means the sequence starts from the beginning.
            /// </summary>
            public int StepIndex;
            /// <summary>
            /// Holds the element most recently yielded, which is what enumeration reads as its
            /// current item.
            /// </summary>
            public ViewElement current;

            public ChildrenSequence(
                double height,
                ViewRef<StackLayout> stackRef,
                string pageName,
                FSharpRef<FabulousLoop.LoopProgram<AddContactPage.Model, AddContactPage.Message>> loop,
                int stepIndex,
                ViewElement current)
            {
                this.height = height;
                this.stackRef = stackRef;
                this.pageName = pageName;
                this.loop = loop;
                this.StepIndex = stepIndex;
                this.current = current;
            }
        }
    }
}

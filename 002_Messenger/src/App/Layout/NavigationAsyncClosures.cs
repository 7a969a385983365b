/*
 * Implements the closures behind an asynchronous page push and page removal on a navigation
 * container, written as F# function objects over Xamarin.Forms pages. The file also holds shared
 * bindable-property definitions and module accessors for custom controls. PushPageAsync updates
 * the container's children list at once, picks the page the transition starts from, and asks the
 * container's animator for a transition async. It then chains a step that sets currentPage once
 * that transition has run, using SequenceAsyncComputation and BindAsyncComputation, which both
 * pass AsyncPrimitives.Bind a first computation and a continuation. The BindableProperty fields
 * are created once, in static initializers, and the nested module properties return those same
 * instances.
 */
using System;
using System.Diagnostics;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Collections;
using Xamarin.Forms;
using Messenger.Xamarin;
using NavigationContainer = Messenger.Xamarin.NavigationContainer;
using static Microsoft.FSharp.Core.ExtraTopLevelOperators;
#nullable enable
namespace App.Layout {
    /// <summary>
    /// Holds every closure type used by the push and remove paths. Each closure captures the
    /// container and page it needs as public fields, set only by its constructor.
    /// </summary>
    static class AsyncClosures {
        /// <summary>
        /// A page callback that ignores its argument. It returns null because F# represents the
        /// unit value as null at runtime.
        /// </summary>
        [Serializable]
        internal sealed class NoOpPageAction : FSharpFunc<Page, Unit> {
            [DebuggerNonUserCode]
            internal NoOpPageAction() {
            }
            public override Unit Invoke(Page _arg1) {
                return null!;
            }
        }
        /// <summary>
        /// Behaves exactly like NoOpPageAction: it takes a page, does nothing and returns unit.
        /// </summary>
        [Serializable]
        internal sealed class NoOpPageCallback : FSharpFunc<Page, Unit> {
            [DebuggerNonUserCode]
            internal NoOpPageCallback() {
            }
            public override Unit Invoke(Page _arg2) {
                return null!;
            }
        }
        /// <summary>
        /// Behaves exactly like NoOpPageAction and NoOpPageCallback.
        /// </summary>
        [Serializable]
        internal sealed class NoOpPageHandler : FSharpFunc<Page, Unit> {
            [DebuggerNonUserCode]
            internal NoOpPageHandler() {
            }
            public override Unit Invoke(Page _arg3) {
                return null!;
            }
        }
        /// <summary>
        /// A three-argument animator that performs no animation. It takes the page and optional
        /// animation pair plus two pages, ignores all of them, and yields an async that completes
        /// at once with unit.
        /// </summary>
        [Serializable]
        internal sealed class PageAnimationAsyncStep : OptimizedClosures.FSharpFunc<Tuple<Page, FSharpOption<NavigationContainer.PageAnimation>>, Page, Page, FSharpAsync<Unit>> {
            [DebuggerNonUserCode]
            internal PageAnimationAsyncStep() {
            }
            /// <summary>
            /// The OptimizedClosures base lets callers pass all three arguments in one call instead
            /// of applying them one at a time.
            /// </summary>
            public override FSharpAsync<Unit> Invoke(Tuple<Page, FSharpOption<NavigationContainer.PageAnimation>> _arg6, Page _arg5, Page _arg4) {
                return Async.retn<Unit>((Unit) null!);
            }
        }
        /// <summary>
        /// A unit predicate that returns false on every call.
        /// </summary>
        [Serializable]
        internal sealed class AlwaysFalseUnitPredicate : FSharpFunc<Unit, bool> {
            [DebuggerNonUserCode]
            internal AlwaysFalseUnitPredicate() {
            }
            public override bool Invoke(Unit _arg7) {
                return false;
            }
        }
        /// <summary>
        /// Removes one page from the container when the returned async is built. If the page is not
        /// among the children, nothing changes and an empty completed async comes back, so removing
        /// the same page twice is harmless.
        /// </summary>
        [Serializable]
        internal sealed class RemoveChildPageAsync : FSharpFunc<Unit, FSharpAsync<Unit>> {
            public NavigationContainer.NavigationContainer x;
            public Page page;
            [DebuggerNonUserCode]
            internal RemoveChildPageAsync(NavigationContainer.NavigationContainer x, Page page)
            {
                this.x = x;
                this.page = page;
            }
            public override FSharpAsync<Unit> Invoke(Unit unitVar) {
                if (x.children.Contains(page))
                {
                    // The page leaves the children list before removeChild is called, so the
                    // callback sees the list without it.
                    bool a = x.children.Remove(page);
                    x.removeChild.Invoke(page);
                    return DefaultAsyncBuilder.Zero();
                }
                return DefaultAsyncBuilder.Zero();
            }
        }
        /// <summary>
        /// Activation body that reports success with unit straight away, without waiting on
        /// anything.
        /// </summary>
        [Serializable]
        internal sealed class CompleteAsyncActivation : FSharpFunc<AsyncActivation<Unit>, AsyncReturn> {
            [DebuggerNonUserCode]
            internal CompleteAsyncActivation() {
            }
            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt) {
                return ctxt.OnSuccess((Unit) null!);
            }
        }
        /// <summary>
        /// Continuation used after a transition. It ignores the transition's unit result and
        /// returns an async that completes immediately.
        /// </summary>
        [Serializable]
        internal sealed class StartAsyncCompletion : FSharpFunc<Unit, FSharpAsync<Unit>> {
            [DebuggerNonUserCode]
            internal StartAsyncCompletion() {
            }
            public override FSharpAsync<Unit> Invoke(Unit _arg1) {
                return AsyncPrimitives.MakeAsync<Unit>(new CompleteAsyncActivation());
            }
        }
        /// <summary>
        /// Runs computation first, then passes its unit result to binder and continues with the
        /// async that binder returns.
        /// </summary>
        [Serializable]
        internal sealed class BindAsyncComputation : FSharpFunc<AsyncActivation<Unit>, AsyncReturn> {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpAsync<Unit> computation;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<Unit, FSharpAsync<Unit>> binder;
            [DebuggerNonUserCode]
            internal BindAsyncComputation(FSharpAsync<Unit> computation, FSharpFunc<Unit, FSharpAsync<Unit>> binder) {
                this.computation = computation;
                this.binder = binder;
            }
            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt) {
                // Bind threads ctxt through, so cancellation and exceptions from either stage go
                // to the same activation.
                return AsyncPrimitives.Bind<Unit, Unit>(ctxt, this.computation, binder);
            }
        }
        /// <summary>
        /// Records page as the container's current page when the returned async is built, which
        /// happens only when the delayed step runs.
        /// </summary>
        [Serializable]
        internal sealed class SetCurrentPageAsync : FSharpFunc<Unit, FSharpAsync<Unit>> {
            public NavigationContainer.NavigationContainer x;
            public Page page;
            [DebuggerNonUserCode]
            internal SetCurrentPageAsync(NavigationContainer.NavigationContainer x, Page page)
            {
                this.x = x;
                this.page = page;
            }
            public override FSharpAsync<Unit> Invoke(Unit unitVar) {
                x.currentPage = page;
                return DefaultAsyncBuilder.Zero();
            }
        }
        /// <summary>
        /// Continuation that ignores its unit input and hands back the stored computation
        /// unchanged. It is used to attach an already built async as the second stage of a
        /// sequence.
        /// </summary>
        [Serializable]
        internal sealed class ReturnComputationAsync : FSharpFunc<Unit, FSharpAsync<Unit>> {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpAsync<Unit> computation2;
            [DebuggerNonUserCode]
            internal ReturnComputationAsync(FSharpAsync<Unit> computation2)
            {
                this.computation2 = computation2;
            }
            public override FSharpAsync<Unit> Invoke(Unit unitVar0) {
                return computation2;
            }
        }
        /// <summary>
        /// Has the same shape as BindAsyncComputation: computation1 runs first, then part2 produces
        /// the second stage.
        /// </summary>
        [Serializable]
        internal sealed class SequenceAsyncComputation : FSharpFunc<AsyncActivation<Unit>, AsyncReturn> {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpAsync<Unit> computation1;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<Unit, FSharpAsync<Unit>> part2;
            [DebuggerNonUserCode]
            internal SequenceAsyncComputation(FSharpAsync<Unit> computation1, FSharpFunc<Unit, FSharpAsync<Unit>> part2)
            {
                this.computation1 = computation1;
                this.part2 = part2;
            }
            public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt) {
                return AsyncPrimitives.Bind<Unit, Unit>(ctxt, computation1, part2);
            }
        }
        /// <summary>
        /// Pushes a page onto a container that holds at most two children: the page being shown and
        /// the new page. The children list and view callbacks change synchronously inside Invoke.
        /// Only the transition and the currentPage update are deferred into the returned async.
        /// </summary>
        [Serializable]
        internal sealed class PushPageAsync : FSharpFunc<Unit, FSharpAsync<Unit>> {
            public NavigationContainer.NavigationContainer x;
            public Page page;
            public FSharpOption<NavigationContainer.PageAnimation> animation;
            [DebuggerNonUserCode]
            internal PushPageAsync(NavigationContainer.NavigationContainer x, Page page, FSharpOption<NavigationContainer.PageAnimation> animation) {
                this.x = x;
                this.page = page;
                this.animation = animation;
            }
            public override FSharpAsync<Unit> Invoke(Unit unitVar) {
                Page a = x.currentPage;
                // Pushing the page that is already current does nothing. The check compares
                // against currentPage, which changes only after the transition finishes, so a second push
                // during a transition is compared with the older page.
                if (!(LanguagePrimitives.HashCompare.GenericEqualityIntrinsic<Page>(page, a))) {
                    bool b;
                    FSharpOption<NavigationContainer.PageAnimation> c;
                    bool o;
                    // b ends up true when no animation option is given or its tag is not 1. Only
                    // tag 1 turns on the branches that call bringToFront.
                    if ((object) animation != null)
                    {
                        c = animation;
                        o = !(c.Value.Tag == 1);
                    }
                    else
                    {
                        o = true;
                    }
                    b = o;
                    // The animator is chosen per push from the new page and its animation. It
                    // returns a curried function that is later given the page to move from and the
                    // page to move to.
                    FSharpFunc<Page, FSharpFunc<Page, FSharpAsync<Unit>>> e = x.getAnimator.Invoke(new Tuple<Page, FSharpOption<NavigationContainer.PageAnimation>>(page, animation));
                    FSharpOption<Page>? f;
                    // f is the page the transition starts from. When it stays null, no transition
                    // runs.
                    switch (x.children.Count)
                    {
                        // With one child and b false, the new page is added and the old page is
                        // then brought to front, so it stays on top while the transition runs from
                        // it.
                        case 1 when !b:
                            a = x.children[0];
                            x.putChild.Invoke(page);
                            x.children.Add(page);
                            x.bringToFront.Invoke(a);
                            f = FSharpOption<Page>.Some(a);
                            break;
                        // With no children, TryHead gives None and the page is simply added
                        // without a transition. With one child and b true, the existing child
                        // becomes the start page.
                        case 0:
                        case 1:
                            f = SeqModule.TryHead<Page>(x.children);
                            x.putChild.Invoke(page);
                            x.children.Add(page);
                            break;
                        // With two children, the older one at index 0 is removed from the view and
                        // the list. The list then holds two pages again. Example: children [A, B],
                        // push C gives [B, C] with a transition from B to C.
                        case 2:
                            if (b)
                            {
                                a = x.children[1];
                                x.removeChild.Invoke(x.children[0]);
                                x.children.RemoveAt(0);
                                x.putChild.Invoke(page);
                                x.children.Add(page);
                                f = FSharpOption<Page>.Some(a);
                            }
                            else
                            {
                                // Matches the branch above, except that the page kept from index 1
                                // is brought to front after the new page is put in, so it covers
                                // the new page during the transition.
                                a = x.children[1];
                                Page i = x.children[0];
                                x.removeChild.Invoke(i);
                                x.children.RemoveAt(0);
                                x.putChild.Invoke(page);
                                x.children.Add(page);
                                x.bringToFront.Invoke(a);
                                f = FSharpOption<Page>.Some(a);
                            }
                            break;
                        // Any other child count is only logged at trace level, and no page is
                        // added or animated.
                        default:
                            Log.kprintf<Unit>("Messenger/NavigationContainer", new PrintfFormat<Unit, Unit, string, Unit, Unit>("Unknown case!"), Log.LogType.Trace);
                            f = null;
                            break;
                    }
                    FSharpAsync<Unit> r;
                    if ((object?) f != null)
                    {
                        a = f.Value;
                        // InvokeFast applies the curried animator to both pages in one call, with
                        // the previous page first and the new page second.
                        FSharpAsync<Unit> m = FSharpFunc<Page, Page>.InvokeFast<FSharpAsync<Unit>>(e, a, page);
                        // The transition's result is bound to an immediately completing step, so r
                        // completes exactly when the animation completes.
                        FSharpFunc<Unit, FSharpAsync<Unit>> n = new StartAsyncCompletion();
                        r = AsyncPrimitives.MakeAsync<Unit>(new BindAsyncComputation(m, n));
                    }
                    else
                    {
                        // Without a start page, r completes at once and only the currentPage
                        // update below takes effect.
                        r = DefaultAsyncBuilder.Zero();
                    }
                    FSharpAsync<Unit> k = r;
                    // This is wrapped in Delay so that currentPage is set only after the transition above
                    // has finished, not when this async is built.
                    FSharpAsync<Unit> setCurrent = DefaultAsyncBuilder.Delay<Unit>(new SetCurrentPageAsync(x, page));
                    FSharpFunc<Unit, FSharpAsync<Unit>> next = new ReturnComputationAsync(setCurrent);
                    // Sequence: k runs first (the transition, or nothing), then the delayed step
                    // sets currentPage to the pushed page.
                    return AsyncPrimitives.MakeAsync<Unit>(new SequenceAsyncComputation(k, next));
                }
                // Reached when page already equals currentPage. Nothing is touched and the async
                // completes immediately.
                return DefaultAsyncBuilder.Zero();
            }
        }
    }
}
namespace Messenger.Xamarin.BindableProperties {
    /// <summary>
    /// Bindable properties owned by the Lottie animation view. All of them use OneWay binding and
    /// have no validation or change callbacks.
    /// </summary>
    static class LottieView {
        /// <summary>
        /// Defaults to NoSource, so a view with no bound source starts without an animation.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly BindableProperty LottieViewSourceProperty = BindableProperty.Create("LottieViewSource", typeof(Messenger.Xamarin.LottieView.LottieViewSource), typeof(Messenger.Xamarin.LottieView.LottieAnimationView), Messenger.Xamarin.LottieView.LottieViewSource.NoSource, BindingMode.OneWay, null, null, null, null, null);
        /// <summary>
        /// Defaults to Once, so the animation plays a single time unless a binding says otherwise.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly BindableProperty LottieViewRepeatProperty = BindableProperty.Create("LottieViewRepeat", typeof(Messenger.Xamarin.LottieView.LottieViewRepeat), typeof(Messenger.Xamarin.LottieView.LottieAnimationView), Messenger.Xamarin.LottieView.LottieViewRepeat.Once, BindingMode.OneWay, null, null, null, null, null);
        /// <summary>
        /// Defaults to false, so the animation is not stopped unless a binding sets it.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly BindableProperty StopAnimationProperty = BindableProperty.Create("StopAnimation", typeof(bool), typeof(Messenger.Xamarin.LottieView.LottieAnimationView), false, BindingMode.OneWay, null, null, null, null, null);
        /// <summary>
        /// The registered name keeps its Property suffix, so bindings by name must use that exact
        /// string. The nullable double default of null means no scale is set.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly BindableProperty AnimationScaleProperty = BindableProperty.Create("AnimationScaleProperty", typeof(Nullable<double>), typeof(Messenger.Xamarin.LottieView.LottieAnimationView), null, BindingMode.OneWay, null, null, null, null, null);
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static int ViewInstanceCount;
    }
    /// <summary>
    /// Bindable properties for the copy-aware label control, registered on CopyAwareLabelControl
    /// with OneWay binding.
    /// </summary>
    static class CopyAwareLabel {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly BindableProperty TextBindable = BindableProperty.Create("Text", typeof(string), typeof(Messenger.Xamarin.CopyAwareLabel.CopyAwareLabelControl), "", BindingMode.OneWay, null, null, null, null, null);
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly BindableProperty TextColorBindable = BindableProperty.Create("TextColor", typeof(Color), typeof(Messenger.Xamarin.CopyAwareLabel.CopyAwareLabelControl), null, BindingMode.OneWay, null, null, null, null, null);
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly BindableProperty FontSizeBindable = BindableProperty.Create("FontSize", typeof(double), typeof(Messenger.Xamarin.CopyAwareLabel.CopyAwareLabelControl), null, BindingMode.OneWay, null, null, null, null, null);
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly BindableProperty FontAttributesBindable = BindableProperty.Create("FontAttributes", typeof(FontAttributes), typeof(Messenger.Xamarin.CopyAwareLabel.CopyAwareLabelControl), null, BindingMode.OneWay, null, null, null, null, null);
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly BindableProperty FontFamilyBindable = BindableProperty.Create("FontFamily", typeof(string), typeof(Messenger.Xamarin.CopyAwareLabel.CopyAwareLabelControl), null, BindingMode.OneWay, null, null, null, null, null);
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static int ViewInstanceCount;
    }
    static class ProgressLabel {
        /// <summary>
        /// Holds an IObservable of strings rather than a plain value, so the progress label view
        /// receives a stream of text updates.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly BindableProperty ValueChangedBindable = BindableProperty.Create("ValueChanged", typeof(IObservable<string>), typeof(Messenger.Xamarin.ProgressLabel.ProgressLabelView), null, BindingMode.OneWay, null, null, null, null, null);
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static int ViewInstanceCount;
    }
}
namespace Messenger.Xamarin {
    [CompilationMapping(SourceConstructFlags.Module)]
    public static partial class CopyAwareLabel {
        /// <summary>
        /// RequireQualifiedAccess makes F# callers write the module name before these properties.
        /// Each getter returns the single shared instance created in
        /// BindableProperties.CopyAwareLabel.
        /// </summary>
        [RequireQualifiedAccess]
        [CompilationMapping(SourceConstructFlags.Module)]
        public static class CopyAwareLabelModule {
            [CompilationMapping(SourceConstructFlags.Value)]
            public static BindableProperty TextProperty {
                get
                {
                    return global::Messenger.Xamarin.BindableProperties.CopyAwareLabel.TextBindable;
                }
            }
            [CompilationMapping(SourceConstructFlags.Value)]
            public static BindableProperty TextColorProp {
                get
                {
                    return global::Messenger.Xamarin.BindableProperties.CopyAwareLabel.TextColorBindable;
                }
            }
            [CompilationMapping(SourceConstructFlags.Value)]
            public static BindableProperty FontSizeProp {
                get
                {
                    return global::Messenger.Xamarin.BindableProperties.CopyAwareLabel.FontSizeBindable;
                }
            }
            [CompilationMapping(SourceConstructFlags.Value)]
            public static BindableProperty FontAttributesProp {
                get
                {
                    return global::Messenger.Xamarin.BindableProperties.CopyAwareLabel.FontAttributesBindable;
                }
            }
            [CompilationMapping(SourceConstructFlags.Value)]
            public static BindableProperty FontFamilyProp {
                get
                {
                    return global::Messenger.Xamarin.BindableProperties.CopyAwareLabel.FontFamilyBindable;
                }
            }
        }
    }
    [CompilationMapping(SourceConstructFlags.Module)]
    public static partial class ProgressLabel {
        /// <summary>
        /// Exposes the progress label's ValueChanged property under the module name. It returns the
        /// same static instance on every access.
        /// </summary>
        [RequireQualifiedAccess]
        [CompilationMapping(SourceConstructFlags.Module)]
        public static class ProgressLabelModule {
            [CompilationMapping(SourceConstructFlags.Value)]
            public static BindableProperty ValueChangedProperty {
                get
                {
                    return global::Messenger.Xamarin.BindableProperties.ProgressLabel.ValueChangedBindable;
                }
            }
        }
    }
    /// <summary>
    /// Exposes the media player's Source bindable property through a module that F# callers must
    /// qualify by name.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.Module)]
    public static class ExtendedMediaPlayer {
        [RequireQualifiedAccess]
        [CompilationMapping(SourceConstructFlags.Module)]
        public static class ExtendedMediaPlayerModule {
            [CompilationMapping(SourceConstructFlags.Value)]
            public static BindableProperty Source {
                get
                {
                    return global::Messenger.Xamarin.BindableProperties.ExtendedMediaPlayer.SourceProperty;
                }
            }
        }
    }
}

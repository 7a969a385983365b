/*
 * Assembles a settings page view tree with Fabulous for Xamarin.Forms, working on notification
 * settings and notification-and-sound messages. PageLayoutSequence is a lazy sequence. Its first
 * step builds every child view and yields one full-screen grid holding them. Each later step
 * yields the view of the next page extension that passes NotificationAndSoundExtensionFilter. The
 * absolute-layout closures create and update the hosting AbsoluteLayout. ContentPageUpdater5
 * carries back-button, safe-area and safe-area-adjustment attributes over to a ContentPageSettings
 * page, writing only what changed. Several closures share FSharpRef cells for the hover page, the
 * padding flag and the loop program, so each read sees the cell's content at that moment rather
 * than at construction.
 */
using Fabulous;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
namespace Messenger
{
    public static partial class AppPageCache
    {
        /// <summary>
        /// A resumable state machine over GeneratedSequenceBase. Each GenerateNext call either
        /// places one element in current and returns 1, or returns 0 when finished. State 0 yields
        /// the grid, state 1 opens the filtered extension enumerator, state 3 advances it, and
        /// states 2 and 4 wind down. With no passing extensions, the sequence yields only the grid.
        /// </summary>
        [global::System.Serializable]
        [global::System.Runtime.InteropServices.StructLayout(global::System.Runtime.InteropServices.LayoutKind.Auto, CharSet = global::System.Runtime.InteropServices.CharSet.Auto)]
        [global::System.Runtime.CompilerServices.SpecialName]
        [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Closure)]
        internal sealed class PageLayoutSequence : global::Microsoft.FSharp.Core.CompilerServices.GeneratedSequenceBase<global::Fabulous.ViewElement>
        {
            /// <summary>
            /// Not read by this class itself; it is handed unchanged to the children sequence and
            /// to fresh enumerators.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public global::Messenger.StickerPanelPageContainer stickerPanelPage;
            /// <summary>
            /// The FSharpRef cell itself is handed on, not its content, so writes made to the cell
            /// later stay visible to every holder of it.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public global::Microsoft.FSharp.Core.FSharpRef<global::Microsoft.FSharp.Core.FSharpOption<global::Messenger.HoverPageModel>> hoverPage;
            /// <summary>
            /// Shared cell like hoverPage; the children sequence receives the cell, so it reads
            /// whatever flag value the cell holds when it looks.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public global::Microsoft.FSharp.Core.FSharpRef<bool> addContentSafeAreaPadding;
            /// <summary>
            /// Optional pair of a navigation panel page and a unit callback, passed on as is; None
            /// simply flows through to the children sequence.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public global::Microsoft.FSharp.Core.FSharpOption<global::System.Tuple<global::Messenger.NavigationPanelPage, global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Core.Unit>>> navigationPanelPage;
            /// <summary>
            /// Shared cell holding the loop program; replacing its content affects every closure
            /// that holds the same cell.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public global::Microsoft.FSharp.Core.FSharpRef<global::FabulousLoop.LoopProgram<global::Messenger.Shared.Storage.Types.Notification.Settings, global::Messenger.SettingsPage.Notification.NotificationAndSound.Message>> loop;
            /// <summary>
            /// Message sink handed to the children sequence so the views it builds can send
            /// messages.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public global::Microsoft.FSharp.Core.FSharpFunc<global::Messenger.SettingsPage.Notification.NotificationAndSound.Message, global::Microsoft.FSharp.Core.Unit> dispatch;
            /// <summary>
            /// Enumerator over the filtered extensions. It is created in state 1, and GenerateNext
            /// disposes it and sets it to null once it is exhausted, or Close disposes it when
            /// enumeration stops early.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public System.Collections.Generic.IEnumerator<global::Messenger.MainPageExtension> @enum;
            /// <summary>
            /// Resume point: 0 not started, 1 grid yielded, 2 enumerator just opened, 3 an
            /// extension view yielded, 4 finished. CheckClose and Close rely on exactly these
            /// values.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public int State;
            /// <summary>
            /// Element produced by the latest step, exposed through LastGenerated; null before the
            /// first step and after the end.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public global::Fabulous.ViewElement current;
            
            /// <summary>
            /// State, enumerator and current are parameters so that GetFreshEnumerator can start a
            /// new instance at state 0 with no enumerator and no element.
            /// </summary>
            public PageLayoutSequence(global::Messenger.StickerPanelPageContainer stickerPanelPage, global::Microsoft.FSharp.Core.FSharpRef<global::Microsoft.FSharp.Core.FSharpOption<global::Messenger.HoverPageModel>> hoverPage, global::Microsoft.FSharp.Core.FSharpRef<bool> addContentSafeAreaPadding, global::Microsoft.FSharp.Core.FSharpOption<global::System.Tuple<global::Messenger.NavigationPanelPage, global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Core.Unit>>> navigationPanelPage, global::Microsoft.FSharp.Core.FSharpRef<global::FabulousLoop.LoopProgram<global::Messenger.Shared.Storage.Types.Notification.Settings, global::Messenger.SettingsPage.Notification.NotificationAndSound.Message>> loop, global::Microsoft.FSharp.Core.FSharpFunc<global::Messenger.SettingsPage.Notification.NotificationAndSound.Message, global::Microsoft.FSharp.Core.Unit> dispatch, System.Collections.Generic.IEnumerator<global::Messenger.MainPageExtension> @enum, int state, global::Fabulous.ViewElement current)
            {
                this.stickerPanelPage = stickerPanelPage;
                this.hoverPage = hoverPage;
                this.addContentSafeAreaPadding = addContentSafeAreaPadding;
                this.navigationPanelPage = navigationPanelPage;
                this.loop = loop;
                this.dispatch = dispatch;
                this.@enum = @enum;
                this.State = state;
                this.current = current;
            }

            /// <summary>
            /// Advances one step and reports whether an element was produced. Example with two
            /// passing extensions: successive calls return 1 (grid), 1 (first extension), 1 (second
            /// extension), then 0, and every call after that keeps returning 0. The next parameter
            /// is never assigned, so this sequence never hands over to another sequence.
            /// </summary>
            public override int GenerateNext(ref System.Collections.Generic.IEnumerable<global::Fabulous.ViewElement> next)
            {
                bool hasNext;
                switch (this.State)
                {
                    case 1:
                        // Seq.filter is lazy, so NotificationAndSoundExtensionFilter is applied to each extension only when
                        // MoveNext reaches it. extensions is enumerated anew for every enumeration
                        // of this sequence.
                        this.@enum = global::Microsoft.FSharp.Collections.SeqModule.Filter<global::Messenger.MainPageExtension>(new global::Messenger.AppPageCache.NotificationAndSoundExtensionFilter(), global::Messenger.PageExtensions.extensions).GetEnumerator();
                        // State becomes 2 before MoveNext, so from here on CheckClose reports an
                        // open enumerator and Close disposes it, even if MoveNext throws.
                        this.State = 2;
                        hasNext = this.@enum.MoveNext();
                        break;
                    case 2:
                        // Treated as exhausted: control falls through to the cleanup below, which
                        // disposes the enumerator and finishes.
                        hasNext = false;
                        break;
                    case 3:
                        // Resumes after an extension view was yielded and moves to the next
                        // passing extension.
                        hasNext = this.@enum.MoveNext();
                        break;
                    case 4:
                        // Already finished, so repeated calls stay finished without touching the
                        // disposed enumerator.
                        this.current = null;
                        return 0;
                    default:
                        // State 0, and any value not listed above, lands here. State becomes 1
                        // first, so the next call opens the extension enumerator instead of
                        // rebuilding the grid.
                        this.State = 1;
                        // ToList runs the NotificationAndSoundChildrenSequence sequence to its end here, so every child is built
                        // before the grid. Any exception from building the children surfaces on
                        // this first step.
                        var children = global::Microsoft.FSharp.Collections.SeqModule.ToList<global::Fabulous.ViewElement>(new global::Messenger.AppPageCache.NotificationAndSoundChildrenSequence(this.stickerPanelPage, this.hoverPage, this.addContentSafeAreaPadding, this.navigationPanelPage, this.loop, this.dispatch, null, 0, null));
                        // Rows top to bottom: an Auto row sized to its content, then two star rows
                        // sharing the remaining height 2:1. Example: with 800 high in total and a
                        // 100 high auto row, 700 is left, giving about 466.7 and 233.3. The list
                        // is built by nesting Cons from the last row outward, ending in Empty.
                        var rows = global::Microsoft.FSharp.Collections.FSharpList<global::Fabulous.XamarinForms.InputTypes.Dimension>.Cons(
                            global::Fabulous.XamarinForms.InputTypes.Dimension.Auto,
                            global::Microsoft.FSharp.Collections.FSharpList<global::Fabulous.XamarinForms.InputTypes.Dimension>.Cons(
                                global::Fabulous.XamarinForms.InputTypes.Dimension.NewStars(2.0),
                                global::Microsoft.FSharp.Collections.FSharpList<global::Fabulous.XamarinForms.InputTypes.Dimension>.Cons(
                                    global::Fabulous.XamarinForms.InputTypes.Dimension.NewStars(1.0),
                                    global::Microsoft.FSharp.Collections.FSharpList<global::Fabulous.XamarinForms.InputTypes.Dimension>.Empty)));
						
                        // Capacity matches the three attributes added just below.
                        var builder = new global::Fabulous.AttributesBuilder(3);
                        builder.Add(global::Fabulous.XamarinForms.ViewAttributes.RowDefinitionsAttribKey, global::Microsoft.FSharp.Collections.ArrayModule.OfList<global::Fabulous.XamarinForms.InputTypes.Dimension>(rows));
                        // Zero spacing keeps the rows touching, so the star rows divide all of the
                        // height left after the auto row.
                        builder.Add(global::Fabulous.XamarinForms.ViewAttributes.RowSpacingAttribKey, 0.0);
                        // Children keep the order in which the children sequence produced them.
                        builder.Add(global::Fabulous.XamarinForms.ViewAttributes.ChildrenAttribKey, global::Microsoft.FSharp.Collections.ArrayModule.OfList<global::Fabulous.ViewElement>(children));
                        // Creating, updating and attached-property updating of the grid are
                        // delegated to the three NotificationAndSoundGrid closures.
                        var value = global::Fabulous.ViewElement.Create<global::Xamarin.Forms.Grid>(new global::Messenger.AppPageCache.NotificationAndSoundGridFactory(), new global::Messenger.AppPageCache.NotificationAndSoundGridUpdater(), new global::Messenger.AppPageCache.NotificationAndSoundGridAttachedUpdater(), builder);
                        // AbsoluteLayoutFlags.All makes every bounds value proportional. Inside an
                        // AbsoluteLayout, the rectangle (0, 0, 1, 1) therefore puts the grid at
                        // the parent's origin with the parent's full size; in a 400 by 800 layout
                        // it covers all 400 by 800.
                        this.current = value
                            .WithAttribute<global::Xamarin.Forms.AbsoluteLayoutFlags>(global::Fabulous.XamarinForms.ViewAttributes.LayoutFlagsAttribKey, global::Xamarin.Forms.AbsoluteLayoutFlags.All)
                            .WithAttribute<global::Xamarin.Forms.Rectangle>(global::Fabulous.XamarinForms.ViewAttributes.LayoutBoundsAttribKey, new global::Xamarin.Forms.Rectangle(0.0, 0.0, 1.0, 1.0))
                        ;
                        // Only the grid is yielded on this step; the extension enumerator is not
                        // created until the following call.
                        return 1;
                }

                if (hasNext)
                {
                    var ext = this.@enum.Current;
                    // State 3 is set before createView runs, so if createView throws, the
                    // enumerator still counts as open and Close disposes it.
                    this.State = 3;
                    // Each extension view is built only when its turn comes, with one createView call per
                    // yielded element.
                    this.current = ext.createView.Invoke(null);
                    return 1;
                }

                // State 4 is set before Dispose, so even if Dispose throws the sequence counts as
                // finished and Close will not dispose the enumerator a second time.
                this.State = 4;
                global::Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.Dispose<System.Collections.Generic.IEnumerator<global::Messenger.MainPageExtension>>(this.@enum);
                // Clearing both fields releases the enumerator and the last view and keeps
                // LastGenerated null after the end.
                this.@enum = null;
                this.current = null;
                return 0;
            }

            /// <summary>
            /// Stops enumeration and releases the extension enumerator if one is open. Every path
            /// through the try sets State to 4 before the only call that can throw, so the loop
            /// ends after one pass. An exception from Dispose is kept and rethrown only after the
            /// state is final.
            /// </summary>
            public override void Close()
            {
                System.Exception error = null;
                while (this.State != 4)
                {
                    try
                    {
                        // Only states 2 and 3 can hold an open enumerator; states 0 and 1 have not
                        // created one yet.
                        if (this.State != 0 && this.State != 1)
                        {
                            this.State = 4;
                            global::Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.Dispose<System.Collections.Generic.IEnumerator<global::Messenger.MainPageExtension>>(this.@enum);
                        }
                        this.State = 4;
                        this.current = null;
                    }
                    catch (System.Exception exn)
                    {
                        // A thrown value that is not an Exception arrives inside
                        // RuntimeWrappedException; the wrapped object is taken out and kept as the
                        // error.
                        var matchValue = exn is global::System.Runtime.CompilerServices.RuntimeWrappedException ? ((global::System.Runtime.CompilerServices.RuntimeWrappedException)exn).WrappedException : exn;
                        error = (System.Exception)matchValue;
                    }
                }
                // By now State is 4, so a second Close call skips the loop and does nothing.
                if (error != null)
                {
                    throw error;
                }
            }

            /// <summary>
            /// True only while an extension enumerator may be open (states 2 and 3), which tells
            /// the base class that Close has cleanup to do. Not started, grid-only and finished
            /// states have nothing to release.
            /// </summary>
            public override bool CheckClose
            {
                get
                {
                    switch (this.State)
                    {
                        case 0:
                        case 1:
                        case 4:
                            return false;
                        default:
                            return true;
                    }
                }
            }

            /// <summary>
            /// Returns the element stored by the latest GenerateNext call without advancing.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode]
            public override global::Fabulous.ViewElement LastGenerated
            {
                get
                {
                    return this.current;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCode]
            public override System.Collections.Generic.IEnumerator<global::Fabulous.ViewElement> GetFreshEnumerator()
            {
                // A fresh enumeration restarts at state 0 but shares the same FSharpRef cells. It
                // therefore rebuilds the grid from their contents at that moment and invokes each
                // extension's createView again.
                return new global::Messenger.AppPageCache.PageLayoutSequence(this.stickerPanelPage, this.hoverPage, this.addContentSafeAreaPadding, this.navigationPanelPage, this.loop, this.dispatch, null, 0, null);
            }
        }

        /// <summary>
        /// Creates the empty AbsoluteLayout that hosts the page content. It keeps no state, so one
        /// instance behaves the same on every call.
        /// </summary>
        [global::System.Serializable]
        internal sealed class AbsoluteLayoutFactory5 : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Xamarin.Forms.AbsoluteLayout>
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal AbsoluteLayoutFactory5()
            {
                
            }

            public override global::Xamarin.Forms.AbsoluteLayout Invoke(global::Microsoft.FSharp.Core.Unit unitVar)
            {
                return new global::Xamarin.Forms.AbsoluteLayout();
            }
        }

        /// <summary>
        /// Updates an AbsoluteLayout through the general layout updater; prev carries the earlier
        /// element when there is one, and curr carries the new one.
        /// </summary>
        [global::System.Serializable]
        internal sealed class AbsoluteLayoutUpdater6 : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::Microsoft.FSharp.Core.FSharpValueOption<global::Fabulous.ViewElement>, global::Fabulous.ViewElement, global::Xamarin.Forms.AbsoluteLayout, global::Microsoft.FSharp.Core.Unit>
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal AbsoluteLayoutUpdater6()
            {
                
            }

            public override global::Microsoft.FSharp.Core.Unit Invoke(global::Microsoft.FSharp.Core.FSharpValueOption<global::Fabulous.ViewElement> prev, global::Fabulous.ViewElement curr, global::Xamarin.Forms.AbsoluteLayout target)
            {
                // The cast to Layout<View> holds because the Xamarin.Forms AbsoluteLayout derives
                // from Layout<View>; the returned null stands for unit.
                global::Fabulous.XamarinForms.ViewBuilders.UpdateLayoutOfT<global::Xamarin.Forms.View>(prev, curr, (global::Xamarin.Forms.Layout<global::Xamarin.Forms.View>)target);
                return null;
            }
        }

        /// <summary>
        /// Forwards every attached-property update unchanged to
        /// UpdateAbsoluteLayoutAttachedProperties; target arrives as object and is passed on
        /// without any check here.
        /// </summary>
        [global::System.Serializable]
        internal sealed class AbsoluteLayoutAttachedPropertyUpdater : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<int, global::Microsoft.FSharp.Core.FSharpValueOption<global::Fabulous.ViewElement>, global::Fabulous.ViewElement, object, global::Microsoft.FSharp.Core.Unit>
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal AbsoluteLayoutAttachedPropertyUpdater()
            {
                
            }

            public override global::Microsoft.FSharp.Core.Unit Invoke(int key, global::Microsoft.FSharp.Core.FSharpValueOption<global::Fabulous.ViewElement> prev, global::Fabulous.ViewElement curr, object target)
            {
                global::Fabulous.XamarinForms.ViewBuilders.UpdateAbsoluteLayoutAttachedProperties(key, prev, curr, target);
                return null;
            }
        }

        /// <summary>
        /// Captures what the back-press handling needs and forwards it to
        /// HandleNotificationAndSoundBack each time Invoke runs. hoverPage is a shared cell, so the
        /// handler sees its content at call time; pageId, backPressed and stackLength stay as they
        /// were at construction.
        /// </summary>
        [global::System.Serializable]
        [global::System.Runtime.InteropServices.StructLayout(global::System.Runtime.InteropServices.LayoutKind.Auto, CharSet = global::System.Runtime.InteropServices.CharSet.Auto)]
        [global::System.Runtime.CompilerServices.SpecialName]
        [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Closure)]
        internal sealed class PageActivator
        {
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public global::Messenger.StickerPanelPageContainer stickerPanelPage;
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public global::Microsoft.FSharp.Core.FSharpRef<global::Microsoft.FSharp.Core.FSharpOption<global::Messenger.HoverPageModel>> hoverPage;
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public string pageId;
            /// <summary>
            /// Optional unit-to-bool callback, handed to the handler as is; None means no callback
            /// was supplied.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public global::Microsoft.FSharp.Core.FSharpOption<global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, bool>> backPressed;
            /// <summary>
            /// Stack length taken when this object was built; it does not follow later pushes or
            /// pops.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public int stackLength;
            
            public PageActivator(global::Messenger.StickerPanelPageContainer stickerPanelPage, global::Microsoft.FSharp.Core.FSharpRef<global::Microsoft.FSharp.Core.FSharpOption<global::Messenger.HoverPageModel>> hoverPage, string pageId, global::Microsoft.FSharp.Core.FSharpOption<global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, bool>> backPressed, int stackLength)
            {
                this.stickerPanelPage = stickerPanelPage;
                this.hoverPage = hoverPage;
                this.pageId = pageId;
                this.backPressed = backPressed;
                this.stackLength = stackLength;
            }

            internal bool Invoke()
            {
                // The trailing null stands for the unit argument, and the handler's bool result is
                // returned unchanged.
                return global::Messenger.AppPageCache.HandleNotificationAndSoundBack(this.stickerPanelPage, this.hoverPage, this.pageId, this.backPressed, this.stackLength, null);
            }
        }

        /// <summary>
        /// Creates the ContentPageSettings page instance; an adjustBottomInset of None becomes
        /// false, while Some(true) and Some(false) pass through.
        /// </summary>
        [global::System.Serializable]
        internal sealed class ContentPageSettingsFactory : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Messenger.Xamarin.ExtendedContentPage.ContentPageSettings>
        {
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public global::Microsoft.FSharp.Core.FSharpOption<bool> adjustBottomInset;
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal ContentPageSettingsFactory(global::Microsoft.FSharp.Core.FSharpOption<bool> adjustBottomInset)
            {
                this.adjustBottomInset = adjustBottomInset;
            }

            public override global::Messenger.Xamarin.ExtendedContentPage.ContentPageSettings Invoke(global::Microsoft.FSharp.Core.Unit unitVar0)
            {
                // OptionModule.DefaultValue picks false only when the option is None.
                return new global::Messenger.Xamarin.ExtendedContentPage.ContentPageSettings(global::Microsoft.FSharp.Core.OptionModule.DefaultValue<bool>(false, this.adjustBottomInset));
            }
        }

        /// <summary>
        /// Runs the standard content-page update, then handles three extra attributes with one
        /// rule. If the value is present on both sides and equal, nothing is written. If it is
        /// present now, the new value is written. If it was present before but is gone now, it is
        /// reset to a default. If it is absent on both sides, the page is left untouched.
        /// </summary>
        [global::System.Serializable]
        internal sealed class ContentPageUpdater5 : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::Microsoft.FSharp.Core.FSharpValueOption<global::Fabulous.ViewElement>, global::Fabulous.ViewElement, global::Messenger.Xamarin.ExtendedContentPage.ContentPageSettings, global::Microsoft.FSharp.Core.Unit>
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal ContentPageUpdater5()
            {
                
            }

            public override global::Microsoft.FSharp.Core.Unit Invoke(global::Microsoft.FSharp.Core.FSharpValueOption<global::Fabulous.ViewElement> prev, global::Fabulous.ViewElement source, global::Messenger.Xamarin.ExtendedContentPage.ContentPageSettings target)
            {
                // ContentPageSettings is cast to ContentPage through object, so the target must be
                // a ContentPage at runtime or this cast throws.
                global::Fabulous.XamarinForms.ViewBuilders.UpdateContentPage(prev, source, (global::Xamarin.Forms.ContentPage)((object)target));

                // Some(null) makes the reset value for a removed callback a null delegate.
                var defaultCallback = global::Microsoft.FSharp.Core.FSharpOption<global::System.Func<bool>>.Some(null);
                var previousCallback = prev.IsSome ? prev.Value.TryGetAttributeKeyed<global::System.Func<bool>>(global::Fabulous.Messenger.ExtendedContentPage.ExtendedContentPageExtensions.OnBackButtonPressed) : global::Microsoft.FSharp.Core.FSharpValueOption<global::System.Func<bool>>.ValueNone;
                var currentCallback = source.TryGetAttributeKeyed<global::System.Func<bool>>(global::Fabulous.Messenger.ExtendedContentPage.ExtendedContentPageExtensions.OnBackButtonPressed);
                // Callbacks are compared with F# generic equality, which for delegates uses
                // Equals; a delegate that is not Equals to the previous one is treated as a change
                // and assigned.
                if (!(previousCallback.IsSome && currentCallback.IsSome && global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityIntrinsic<global::System.Func<bool>>(previousCallback.Value, currentCallback.Value)))
                {
                    if (currentCallback.IsSome)
                    {
                        target.OnBackButtonPressedCallback = currentCallback.Value;
                    }
                    else if (previousCallback.IsSome)
                    {
                        // The callback was set before and is absent now, so it is cleared to the
                        // null default.
                        target.OnBackButtonPressedCallback = global::Microsoft.FSharp.Core.Operators.DefaultArg<global::System.Func<bool>>(defaultCallback, null);
                    }
                }

                var defaultUseSafeArea = global::Microsoft.FSharp.Core.FSharpOption<bool>.Some(false);
                var previousUseSafeArea = prev.IsSome ? prev.Value.TryGetAttributeKeyed<bool>(global::Fabulous.Messenger.ExtendedContentPage.ExtendedContentPageExtensions.UseSafeArea) : global::Microsoft.FSharp.Core.FSharpValueOption<bool>.ValueNone;
                var currentUseSafeArea = source.TryGetAttributeKeyed<bool>(global::Fabulous.Messenger.ExtendedContentPage.ExtendedContentPageExtensions.UseSafeArea);
                // Example: previous true and current absent resets UseSafeArea to false; previous
                // absent and current true sets it to true; both true leaves it untouched.
                if (!(previousUseSafeArea.IsSome && currentUseSafeArea.IsSome && previousUseSafeArea.Value == currentUseSafeArea.Value))
                {
                    if (currentUseSafeArea.IsSome)
                    {
                        target.UseSafeArea = currentUseSafeArea.Value;
                    }
                    else if (previousUseSafeArea.IsSome)
                    {
                        // DefaultArg unwraps Some(false), so a removed UseSafeArea always resets
                        // to false.
                        target.UseSafeArea = global::Microsoft.FSharp.Core.Operators.DefaultArg<bool>(defaultUseSafeArea, false);
                    }
                }

                // The None of an FSharpOption is represented by null, so the reset value for a
                // removed adjustment is no adjustment at all.
                global::Microsoft.FSharp.Core.FSharpOption<global::Xamarin.Forms.Thickness> noAdjustment = null;
                var defaultAdjustment = global::Microsoft.FSharp.Core.FSharpOption<global::Microsoft.FSharp.Core.FSharpOption<global::Xamarin.Forms.Thickness>>.Some(noAdjustment);
                var previousAdjustment = prev.IsSome ? prev.Value.TryGetAttributeKeyed<global::Microsoft.FSharp.Core.FSharpOption<global::Xamarin.Forms.Thickness>>(global::Fabulous.Messenger.ExtendedContentPage.ExtendedContentPageExtensions.SafeAreaAdjustment) : global::Microsoft.FSharp.Core.FSharpValueOption<global::Microsoft.FSharp.Core.FSharpOption<global::Xamarin.Forms.Thickness>>.ValueNone;
                var currentAdjustment = source.TryGetAttributeKeyed<global::Microsoft.FSharp.Core.FSharpOption<global::Xamarin.Forms.Thickness>>(global::Fabulous.Messenger.ExtendedContentPage.ExtendedContentPageExtensions.SafeAreaAdjustment);
                // Two None values compare equal, so an adjustment that stays None causes no write.
                if (previousAdjustment.IsSome && currentAdjustment.IsSome && global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityIntrinsic<global::Microsoft.FSharp.Core.FSharpOption<global::Xamarin.Forms.Thickness>>(previousAdjustment.Value, currentAdjustment.Value))
                {
                    // Nothing changed, so the page keeps its current adjustment.
                    return null;
                }
                if (currentAdjustment.IsSome)
                {
                    target.SafeAreaAdjustment = currentAdjustment.Value;
                }
                else if (previousAdjustment.IsSome)
                {
                    // The attribute was set before and is gone now, so the adjustment is reset to
                    // None.
                    target.SafeAreaAdjustment = global::Microsoft.FSharp.Core.Operators.DefaultArg<global::Microsoft.FSharp.Core.FSharpOption<global::Xamarin.Forms.Thickness>>(defaultAdjustment, null);
                }
                return null;
            }
        }

        [global::System.Serializable]
        internal sealed partial class NotificationAndSoundView : global::Microsoft.FSharp.Core.FSharpFunc<int, global::Fabulous.ViewElement>
        {
            /// <summary>
            /// Captured inputs for building the page view. The FSharpRef fields are shared cells
            /// whose contents can change after capture, while the plain fields keep the values they
            /// had at construction.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public global::Messenger.StickerPanelPageContainer stickerPanelPage;
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public global::Microsoft.FSharp.Core.FSharpRef<global::Microsoft.FSharp.Core.FSharpOption<global::Messenger.HoverPageModel>> hoverPage;
            /// <summary>
            /// Plain bool copied at construction; later changes elsewhere do not reach this
            /// instance.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public bool useSafeArea;
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public global::Microsoft.FSharp.Core.FSharpRef<bool> addContentSafeAreaPadding;
            /// <summary>
            /// Plain bool copied at construction, like useSafeArea.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public bool adjustBottomInset;
            /// <summary>
            /// None means no safe-area adjustment; Some carries the Thickness to apply.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public global::Microsoft.FSharp.Core.FSharpOption<global::Xamarin.Forms.Thickness> safeAreaAdjustment;
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public global::Microsoft.FSharp.Core.FSharpOption<global::System.Tuple<global::Messenger.NavigationPanelPage, global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Core.Unit>>> navigationPanelPage;
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public string pageId;
            /// <summary>
            /// Same loop cell that LoopDispatcher3 holds when both are given the same reference, so
            /// replacing the program is seen through either.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public global::Microsoft.FSharp.Core.FSharpRef<global::FabulousLoop.LoopProgram<global::Messenger.Shared.Storage.Types.Notification.Settings, global::Messenger.SettingsPage.Notification.NotificationAndSound.Message>> loop;
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public global::Microsoft.FSharp.Core.FSharpFunc<global::Messenger.SettingsPage.Notification.NotificationAndSound.Message, global::Microsoft.FSharp.Core.Unit> dispatch;
            /// <summary>
            /// Optional unit-to-bool callback; None when no back-press callback was supplied.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public global::Microsoft.FSharp.Core.FSharpOption<global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, bool>> backPressed;
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal NotificationAndSoundView(global::Messenger.StickerPanelPageContainer stickerPanelPage, global::Microsoft.FSharp.Core.FSharpRef<global::Microsoft.FSharp.Core.FSharpOption<global::Messenger.HoverPageModel>> hoverPage, bool useSafeArea, global::Microsoft.FSharp.Core.FSharpRef<bool> addContentSafeAreaPadding, bool adjustBottomInset, global::Microsoft.FSharp.Core.FSharpOption<global::Xamarin.Forms.Thickness> safeAreaAdjustment, global::Microsoft.FSharp.Core.FSharpOption<global::System.Tuple<global::Messenger.NavigationPanelPage, global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Core.Unit>>> navigationPanelPage, string pageId, global::Microsoft.FSharp.Core.FSharpRef<global::FabulousLoop.LoopProgram<global::Messenger.Shared.Storage.Types.Notification.Settings, global::Messenger.SettingsPage.Notification.NotificationAndSound.Message>> loop, global::Microsoft.FSharp.Core.FSharpFunc<global::Messenger.SettingsPage.Notification.NotificationAndSound.Message, global::Microsoft.FSharp.Core.Unit> dispatch, global::Microsoft.FSharp.Core.FSharpOption<global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, bool>> backPressed)
            {
                this.stickerPanelPage = stickerPanelPage;
                this.hoverPage = hoverPage;
                this.useSafeArea = useSafeArea;
                this.addContentSafeAreaPadding = addContentSafeAreaPadding;
                this.adjustBottomInset = adjustBottomInset;
                this.safeAreaAdjustment = safeAreaAdjustment;
                this.navigationPanelPage = navigationPanelPage;
                this.pageId = pageId;
                this.loop = loop;
                this.dispatch = dispatch;
                this.backPressed = backPressed;
            }
        }

        /// <summary>
        /// Sends each message to the loop program held in the cell at call time, not at
        /// construction, so replacing the program in the cell redirects later messages without
        /// rebuilding this dispatcher.
        /// </summary>
        [global::System.Serializable]
        internal sealed class LoopDispatcher3 : global::Microsoft.FSharp.Core.FSharpFunc<global::Messenger.SettingsPage.Notification.NotificationAndSound.Message, global::Microsoft.FSharp.Core.Unit>
        {
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public global::Microsoft.FSharp.Core.FSharpRef<global::FabulousLoop.LoopProgram<global::Messenger.Shared.Storage.Types.Notification.Settings, global::Messenger.SettingsPage.Notification.NotificationAndSound.Message>> loop;
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal LoopDispatcher3(global::Microsoft.FSharp.Core.FSharpRef<global::FabulousLoop.LoopProgram<global::Messenger.Shared.Storage.Types.Notification.Settings, global::Messenger.SettingsPage.Notification.NotificationAndSound.Message>> loop)
            {
                this.loop = loop;
            }

            public override global::Microsoft.FSharp.Core.Unit Invoke(global::Messenger.SettingsPage.Notification.NotificationAndSound.Message msg)
            {
                // op_Dereference reads the cell's current content, and the message goes to that
                // program's dispatch.
                global::Microsoft.FSharp.Core.Operators.op_Dereference(loop).dispatch(msg);
                return null;
            }
        }

        /// <summary>
        /// Applies a unit-to-unit function to unit and returns its result; it keeps no state, so
        /// every instance behaves the same.
        /// </summary>
        [global::System.Serializable]
        internal sealed class UnitFunctionInvoker6 : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Core.Unit>, global::Microsoft.FSharp.Core.Unit>
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal UnitFunctionInvoker6()
            {
                
            }

            public override global::Microsoft.FSharp.Core.Unit Invoke(global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Core.Unit> x)
            {
                // Passing null supplies the unit argument, and the function's unit result is
                // returned as is.
                return x.Invoke(null);
            }
        }
    }
}

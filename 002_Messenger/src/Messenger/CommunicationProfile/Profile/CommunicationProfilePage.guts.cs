/*
 * Supplies the function objects and lazy child sequences that the communication profile page's
 * Fabulous view uses. The factory closures create blank Xamarin.Forms controls. The updater
 * closures pass the previous and current view elements to the matching Fabulous update routine,
 * and the keyed no-op closures ignore their input. MoreButtonChildren and ProfileChildren are
 * resumable sequences that carry the page model and the dispatch function, so their child elements
 * are produced only when they are enumerated.
 */
namespace Messenger.CommunicationProfile.Profile {
    public static partial class CommunicationProfilePage {
        /// <summary>
        /// Takes the unit argument only to fit the F# function type. It returns a new recognizer on
        /// each call, so no two views share one instance.
        /// </summary>
        internal sealed class SendTapRecognizerFactory : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, global::Xamarin.Forms.TapGestureRecognizer> {
            internal SendTapRecognizerFactory() {
            }
            public override global::Xamarin.Forms.TapGestureRecognizer Invoke(Microsoft.FSharp.Core.Unit unitVar) {
                return new global::Xamarin.Forms.TapGestureRecognizer();
            }
        }

        /// <summary>
        /// Fabulous calls this with the prior element (none on the first build), the new element
        /// and the live recognizer. The shared updater then applies the differences to that
        /// recognizer.
        /// </summary>
        internal sealed class SendTapRecognizerUpdater : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<Microsoft.FSharp.Core.FSharpValueOption<Fabulous.ViewElement>, Fabulous.ViewElement, global::Xamarin.Forms.TapGestureRecognizer, Microsoft.FSharp.Core.Unit> {
            internal SendTapRecognizerUpdater() {
            }
            public override Microsoft.FSharp.Core.Unit Invoke(Microsoft.FSharp.Core.FSharpValueOption<Fabulous.ViewElement> prev, Fabulous.ViewElement curr, global::Xamarin.Forms.TapGestureRecognizer target) {
                Fabulous.XamarinForms.ViewBuilders.UpdateTapGestureRecognizer(prev, curr, target);
                // Null is how F# represents the unit result.
                return null;
            }
        }

        /// <summary>
        /// Takes an integer key plus previous, current and target values and does nothing, for
        /// places where a keyed update hook is required but no work is needed.
        /// </summary>
        internal sealed class NoOpIntKeyedUpdater : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<int, Microsoft.FSharp.Core.FSharpValueOption<Fabulous.ViewElement>, Fabulous.ViewElement, object, Microsoft.FSharp.Core.Unit> {
            internal NoOpIntKeyedUpdater() {
            }
            public override Microsoft.FSharp.Core.Unit Invoke(int key, Microsoft.FSharp.Core.FSharpValueOption<Fabulous.ViewElement> prev, Fabulous.ViewElement curr, object target) {
                return null;
            }
        }

        /// <summary>
        /// Yields the more button as a spliced sub-sequence only when the profile is not the user's
        /// own. For the user's own profile it yields nothing.
        /// </summary>
        internal sealed class MoreButtonChildren : Microsoft.FSharp.Core.CompilerServices.GeneratedSequenceBase<Fabulous.ViewElement> {
            public Model model;
            public Microsoft.FSharp.Core.FSharpFunc<Message, Microsoft.FSharp.Core.Unit> dispatch;
            /// <summary>
            /// Resume point: 0 before anything is produced, 1 after the button has been handed out,
            /// and 2 when finished.
            /// </summary>
            public int pc;
            public Fabulous.ViewElement current;

            public MoreButtonChildren(Model model, Microsoft.FSharp.Core.FSharpFunc<Message, Microsoft.FSharp.Core.Unit> dispatch, int pc, Fabulous.ViewElement current) {
                this.model = model;
                this.dispatch = dispatch;
                this.pc = pc;
                this.current = current;
            }

            /// <summary>
            /// Return codes follow the F# sequence protocol: 2 means next holds a sequence to
            /// splice in, and 0 means the sequence is finished. Example: for another user's
            /// profile, the first call sets pc to 1 and returns 2 with the button. The second call
            /// sees pc 1, sets pc to 2 and returns 0.
            /// </summary>
            public override int GenerateNext(ref System.Collections.Generic.IEnumerable<Fabulous.ViewElement> next) {
                if (pc == 0 && !model.Flags.IsSelf) {
                    pc = 1;
                    next = CommunicationProfilePage.MoreButton(dispatch, null);
                    return 2;
                }
                pc = 2;
                // Nothing is yielded directly here, so current is cleared on the way out.
                current = null;
                return 0;
            }

            public override void Close() {
                // Marking the state as done makes any later GenerateNext call end at once.
                pc = 2;
            }

            public override bool CheckClose => false;

            /// <summary>
            /// Stays null because the button is spliced in through next, not yielded through
            /// current.
            /// </summary>
            public override Fabulous.ViewElement LastGenerated => current;

            public override System.Collections.Generic.IEnumerator<Fabulous.ViewElement> GetFreshEnumerator() {
                // Each new enumeration gets its own instance at state 0. Enumerating twice
                // therefore produces the button twice, instead of resuming a finished state.
                return new CommunicationProfilePage.MoreButtonChildren(model, dispatch, 0, null);
            }
        }

        /// <summary>
        /// Same pattern as the tap factory: a new empty label per call, configured later by the
        /// label updater.
        /// </summary>
        internal sealed class LabelFactory : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, global::Xamarin.Forms.Label> {
            internal LabelFactory() {
            }
            public override global::Xamarin.Forms.Label Invoke(Microsoft.FSharp.Core.Unit unitVar) {
                return new global::Xamarin.Forms.Label();
            }
        }

        internal sealed class LabelUpdater2 : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<Microsoft.FSharp.Core.FSharpValueOption<Fabulous.ViewElement>, Fabulous.ViewElement, global::Xamarin.Forms.Label, Microsoft.FSharp.Core.Unit> {
            internal LabelUpdater2() {
            }
            public override Microsoft.FSharp.Core.Unit Invoke(Microsoft.FSharp.Core.FSharpValueOption<Fabulous.ViewElement> prev, Fabulous.ViewElement curr, global::Xamarin.Forms.Label target) {
                // Applies the differences between prev and curr to the existing label rather than
                // rebuilding it.
                Fabulous.XamarinForms.ViewBuilders.UpdateLabel(prev, curr, target);
                return null;
            }
        }

        /// <summary>
        /// Has the same shape as NoOpIntKeyedUpdater: the key is an int and the call does nothing.
        /// </summary>
        internal sealed class NoOpObjectKeyedUpdater : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<int, Microsoft.FSharp.Core.FSharpValueOption<Fabulous.ViewElement>, Fabulous.ViewElement, object, Microsoft.FSharp.Core.Unit> {
            internal NoOpObjectKeyedUpdater() {
            }
            public override Microsoft.FSharp.Core.Unit Invoke(int key, Microsoft.FSharp.Core.FSharpValueOption<Fabulous.ViewElement> prev, Fabulous.ViewElement curr, object target) {
                return null;
            }
        }

        internal sealed partial class ProfileChildren : Microsoft.FSharp.Core.CompilerServices.GeneratedSequenceBase<Fabulous.ViewElement> {
            /// <summary>
            /// Values captured for building the profile's children: the model, the dispatcher, a
            /// scale factor, whether notifications are off, the prebuilt header and not-found
            /// elements, and the user record.
            /// </summary>
            public Model model;
            public Microsoft.FSharp.Core.FSharpFunc<Message, Microsoft.FSharp.Core.Unit> dispatch;
            public double scale;
            public bool notificationsDisabled;
            public Fabulous.ViewElement header;
            public Fabulous.ViewElement notFoundAnimation;
            public UserInfo user;
            public int state;
            public Fabulous.ViewElement current;

            public ProfileChildren(Model model, Microsoft.FSharp.Core.FSharpFunc<Message, Microsoft.FSharp.Core.Unit> dispatch, double scale, bool notificationsDisabled, Fabulous.ViewElement header, Fabulous.ViewElement notFoundAnimation, UserInfo user, int state, Fabulous.ViewElement current) {
                this.model = model;
                this.dispatch = dispatch;
                this.scale = scale;
                this.notificationsDisabled = notificationsDisabled;
                this.header = header;
                this.notFoundAnimation = notFoundAnimation;
                this.user = user;
                this.state = state;
                this.current = current;
            }
        }
    }
}

/*
 * Builds one contact row of the group-creation screen as Fabulous view elements and keeps the live
 * Xamarin.Forms controls in step with them. ContactRowSequence lazily yields the row's grid
 * children in a fixed order: avatar, name label, status label, then an optional checkmark label,
 * each tagged with its grid row and column. The small function objects plug into
 * ViewElement.Create. Factories make a fresh Grid or Label, updaters hand the previous and current
 * elements to ViewBuilders to patch the target control, and the keyed no-op updaters ignore
 * attached-property changes on labels. CheckboxSequence splices in the checkbox elements only when
 * showCheckbox is set.
 */
using System.Collections.Generic;
using System.IO;
using Fabulous;
using Fabulous.XamarinForms;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Core.CompilerServices;
using MtProto.Api.Scheme.Common;
using Xamarin.Forms;

namespace Messenger
{
    public static partial class CreateGroupPage
    {
        internal sealed partial class GridUpdater : OptimizedClosures.FSharpFunc<FSharpValueOption<ViewElement>, ViewElement, Grid, Unit>
        {
            /// <summary>
            /// Passes the optional earlier element and the current one to ViewBuilders.UpdateGrid,
            /// which patches target in place; the null result is how F# represents its unit value.
            /// </summary>
            public override Unit Invoke(FSharpValueOption<ViewElement> prev, ViewElement curr, Grid target)
            {
                ViewBuilders.UpdateGrid(prev, curr, target);
                return null;
            }
        }

        internal sealed class GridAttachedPropertiesUpdater : OptimizedClosures.FSharpFunc<int, FSharpValueOption<ViewElement>, ViewElement, object, Unit>
        {
            /// <summary>
            /// Forwards the attached-property key to the grid-specific builder, so the row, column
            /// and span keys that ContactRowSequence attaches to each child reach that child.
            /// </summary>
            public override Unit Invoke(int key, FSharpValueOption<ViewElement> prev, ViewElement curr, object target)
            {
                ViewBuilders.UpdateGridAttachedProperties(key, prev, curr, target);
                return null;
            }
        }

        internal sealed class ContactLabelFactory : FSharpFunc<Unit, Label>
        {
            /// <summary>
            /// Only constructs an empty Label; every visible setting arrives afterwards through the
            /// paired updater.
            /// </summary>
            public override Label Invoke(Unit unitVar)
            {
                return new Label();
            }
        }

        internal sealed class PlainLabelUpdater : OptimizedClosures.FSharpFunc<FSharpValueOption<ViewElement>, ViewElement, Label, Unit>
        {
            public override Unit Invoke(FSharpValueOption<ViewElement> prev, ViewElement curr, Label target)
            {
                ViewBuilders.UpdateLabel(prev, curr, target);
                return null;
            }
        }

        internal sealed class NoOpKeyedUpdater : OptimizedClosures.FSharpFunc<int, FSharpValueOption<ViewElement>, ViewElement, object, Unit>
        {
            /// <summary>
            /// Ignores every keyed attached-property update, leaving target unchanged and returning
            /// unit.
            /// </summary>
            public override Unit Invoke(int key, FSharpValueOption<ViewElement> prev, ViewElement curr, object target)
            {
                return null;
            }
        }

        internal sealed class UserStatusToString : FSharpFunc<UserStatus, string>
        {
            /// <summary>
            /// Adapts UserStatusManager.toStringOrig to an F# function value, so a UserStatus can
            /// be turned into display text wherever a function is expected.
            /// </summary>
            public override string Invoke(UserStatus status)
            {
                return UserStatusManager.toStringOrig(status);
            }
        }

        internal sealed class TitleLabelFactory : FSharpFunc<Unit, Label>
        {
            public override Label Invoke(Unit unitVar)
            {
                return new Label();
            }
        }

        internal sealed class TitleLabelUpdater : OptimizedClosures.FSharpFunc<FSharpValueOption<ViewElement>, ViewElement, Label, Unit>
        {
            public override Unit Invoke(FSharpValueOption<ViewElement> prev, ViewElement curr, Label target)
            {
                ViewBuilders.UpdateLabel(prev, curr, target);
                return null;
            }
        }

        internal sealed class NoOpKeyedUpdaterB : OptimizedClosures.FSharpFunc<int, FSharpValueOption<ViewElement>, ViewElement, object, Unit>
        {
            public override Unit Invoke(int key, FSharpValueOption<ViewElement> prev, ViewElement curr, object target)
            {
                return null;
            }
        }

        internal sealed class StatusLabelFactory : FSharpFunc<Unit, Label>
        {
            public override Label Invoke(Unit unitVar)
            {
                return new Label();
            }
        }

        internal sealed class StatusLabelUpdater : OptimizedClosures.FSharpFunc<FSharpValueOption<ViewElement>, ViewElement, Label, Unit>
        {
            public override Unit Invoke(FSharpValueOption<ViewElement> prev, ViewElement curr, Label target)
            {
                ViewBuilders.UpdateLabel(prev, curr, target);
                return null;
            }
        }

        internal sealed class NoOpKeyedUpdaterC : OptimizedClosures.FSharpFunc<int, FSharpValueOption<ViewElement>, ViewElement, object, Unit>
        {
            public override Unit Invoke(int key, FSharpValueOption<ViewElement> prev, ViewElement curr, object target)
            {
                return null;
            }
        }

        internal sealed class CheckmarkLabelFactory : FSharpFunc<Unit, Label>
        {
            public override Label Invoke(Unit unitVar)
            {
                return new Label();
            }
        }

        internal sealed class CheckboxLabelUpdater : OptimizedClosures.FSharpFunc<FSharpValueOption<ViewElement>, ViewElement, Label, Unit>
        {
            public override Unit Invoke(FSharpValueOption<ViewElement> prev, ViewElement curr, Label target)
            {
                ViewBuilders.UpdateLabel(prev, curr, target);
                return null;
            }
        }

        internal sealed class NoOpKeyedUpdaterD : OptimizedClosures.FSharpFunc<int, FSharpValueOption<ViewElement>, ViewElement, object, Unit>
        {
            public override Unit Invoke(int key, FSharpValueOption<ViewElement> prev, ViewElement curr, object target)
            {
                return null;
            }
        }

        /// <summary>
        /// Lazy sequence of the row's grid children, written as a resumable state machine:
        /// resumePoint records which child comes next, and each GenerateNext call builds that one
        /// element into current.
        /// </summary>
        internal sealed class ContactRowSequence : GeneratedSequenceBase<ViewElement>
        {
            /// <summary>
            /// Inputs captured when the sequence is created; GetFreshEnumerator copies them into
            /// each new enumeration.
            /// </summary>
            public CreateGroupUserItem contact;
            public bool showCheckbox;
            public double scale;
            public string statusText;
            public string txt;
            public string font;
            /// <summary>
            /// Values 0 to 3 name the next child to build; 5 is the finished state, which matches
            /// no case and falls through to the stop branch.
            /// </summary>
            public int resumePoint;
            /// <summary>
            /// Element returned by LastGenerated after a call that returns 1; null once finished.
            /// </summary>
            public ViewElement current;

            public ContactRowSequence(CreateGroupUserItem contact, bool showCheckbox, double scale, string statusText, string txt, string font, int resumePoint, ViewElement current)
            {
                this.contact = contact;
                this.showCheckbox = showCheckbox;
                this.scale = scale;
                this.statusText = statusText;
                this.txt = txt;
                this.font = font;
                this.resumePoint = resumePoint;
                this.current = current;
            }

            /// <summary>
            /// Follows the GeneratedSequenceBase protocol: 1 means current holds a new element, 2
            /// means next holds a sequence to splice in, and 0 means the sequence has ended. With
            /// showCheckbox false the row yields three children; with it true, four.
            /// </summary>
            public override int GenerateNext(ref IEnumerable<ViewElement> next)
            {
                switch (resumePoint)
                {
                    case 0:
                    {
                        // resumePoint advances before the element is built, so the following call
                        // continues with the next child.
                        resumePoint = 1;
                        // The avatar is 52 units scaled, so scale 1.5 gives 78. Its key joins a
                        // fixed prefix to the peer id, so peer 42 gets create_group_user_42. With
                        // no Row or Column key it sits in row 0, column 0, and spans both text
                        // rows.
                        current = Avatars.drawAvatar(52.0 * scale, contact.Peer.Id, contact.Peer.PeerAvatar, "create_group_user_" + contact.Peer.Id)
                            .WithAttribute(ViewAttributes.RowSpanAttribKey, 2);
                        return 1;
                    }
                    case 1:
                    {
                        resumePoint = 2;
                        // The capacity matches the six attributes added below.
                        var attribs = new AttributesBuilder(6);
                        attribs.Add(ViewAttributes.MarginAttribKey, new Thickness(5.0, 2.0));
                        attribs.Add(ViewAttributes.VerticalOptionsAttribKey, LayoutOptions.End);
                        attribs.Add(ViewAttributes.FontSizeAttribKey, Fonts.size(17.0));
                        attribs.Add(ViewAttributes.LineBreakModeAttribKey, LineBreakMode.TailTruncation);
                        attribs.Add(ViewAttributes.TextAttribKey, contact.Peer.Title.Fullname);
                        attribs.Add(ViewAttributes.TextColorAttribKey, Color.FromHex("#263341"));
                        // The name label sits in column 1, row 0, and is aligned to the bottom of
                        // its row so that it meets the status label beneath it.
                        current = ViewElement.Create<Label>(new TitleLabelFactory(), new TitleLabelUpdater(), new NoOpKeyedUpdaterB(), attribs)
                            .WithAttribute(ViewAttributes.ColumnAttribKey, 1);
                        return 1;
                    }
                    case 2:
                    {
                        resumePoint = 3;
                        var attribs = new AttributesBuilder(6);
                        attribs.Add(ViewAttributes.MarginAttribKey, new Thickness(5.0, 1.0));
                        attribs.Add(ViewAttributes.VerticalOptionsAttribKey, LayoutOptions.Start);
                        attribs.Add(ViewAttributes.FontSizeAttribKey, Fonts.size(15.0));
                        attribs.Add(ViewAttributes.LineBreakModeAttribKey, LineBreakMode.TailTruncation);
                        // statusText is supplied by the caller rather than derived from contact
                        // here.
                        attribs.Add(ViewAttributes.TextAttribKey, statusText);
                        attribs.Add(ViewAttributes.TextColorAttribKey, Color.FromHex("#656565"));
                        // The status label sits in column 1, row 1, and is top-aligned, so the
                        // name and status lines hug the boundary between the two rows.
                        current = ViewElement.Create<Label>(new StatusLabelFactory(), new StatusLabelUpdater(), new NoOpKeyedUpdaterC(), attribs)
                            .WithAttribute(ViewAttributes.ColumnAttribKey, 1)
                            .WithAttribute(ViewAttributes.RowAttribKey, 1);
                        return 1;
                    }
                    case 3:
                    {
                        // When showCheckbox is false, resumePoint stays at 3 and control breaks to
                        // the end state, so no fourth child is produced.
                        if (showCheckbox)
                        {
                            resumePoint = 4;
                            // The capacity matches the seven attributes added below.
                            var attribs = new AttributesBuilder(7);
                            attribs.Add(ViewAttributes.HorizontalOptionsAttribKey, LayoutOptions.Center);
                            attribs.Add(ViewAttributes.MarginAttribKey, new Thickness(0.0));
                            attribs.Add(ViewAttributes.VerticalOptionsAttribKey, LayoutOptions.Center);
                            // font and txt both come from the caller, so the checkmark glyph and
                            // its font family are decided outside this sequence.
                            attribs.Add(ViewAttributes.FontFamilyAttribKey, font);
                            attribs.Add(ViewAttributes.FontSizeAttribKey, Fonts.size(28.0));
                            attribs.Add(ViewAttributes.TextAttribKey, txt);
                            attribs.Add(ViewAttributes.TextColorAttribKey, Colors.selveliaGreen);
                            // Column 2 with a row span of 2, plus centered alignment, places the
                            // checkmark vertically centered across both text rows.
                            current = ViewElement.Create<Label>(new CheckmarkLabelFactory(), new CheckboxLabelUpdater(), new NoOpKeyedUpdaterD(), attribs)
                                .WithAttribute(ViewAttributes.ColumnAttribKey, 2)
                                .WithAttribute(ViewAttributes.RowSpanAttribKey, 2);
                            return 1;
                        }
                        break;
                    }
                }

                // Reached after the last child or through the false branch. Setting 5 makes every
                // later call land here again and keep returning 0.
                resumePoint = 5;
                current = null;
                return 0;
            }

            public override void Close()
            {
                // Jumps straight to the finished state, so an enumerator closed early yields
                // nothing more.
                resumePoint = 5;
            }

            public override bool CheckClose
            {
                // No step holds resources, so there is nothing for disposal to clean up.
                get { return false; }
            }

            public override ViewElement LastGenerated
            {
                get { return current; }
            }

            public override IEnumerator<ViewElement> GetFreshEnumerator()
            {
                // A new instance reset to resumePoint 0 with no current element means each
                // enumeration restarts from the avatar without disturbing another enumerator over
                // the same row.
                return new ContactRowSequence(contact, showCheckbox, scale, statusText, txt, font, 0, null);
            }
        }

        /// <summary>
        /// Optional wrapper around the checkbox view elements. When showCheckbox is set it yields
        /// checkbox(dispatch, contact, null) as a whole sub-sequence; otherwise it yields nothing.
        /// </summary>
        internal sealed class CheckboxSequence : GeneratedSequenceBase<ViewElement>
        {
            public FSharpFunc<Message, Unit> dispatch;
            public CreateGroupUserItem contact;
            public bool showCheckbox;
            public int resumePoint;
            public ViewElement current;

            public CheckboxSequence(FSharpFunc<Message, Unit> dispatch, CreateGroupUserItem contact, bool showCheckbox, int resumePoint, ViewElement current)
            {
                this.dispatch = dispatch;
                this.contact = contact;
                this.showCheckbox = showCheckbox;
                this.resumePoint = resumePoint;
                this.current = current;
            }

            public override int GenerateNext(ref IEnumerable<ViewElement> next)
            {
                // On the first call with showCheckbox set, it returns 2 so the consumer enumerates
                // next in place of this sequence. resumePoint 1 then fails this test on any later
                // call, which ends the sequence.
                if (resumePoint == 0 && showCheckbox)
                {
                    resumePoint = 1;
                    next = checkbox(dispatch, contact, null);
                    return 2;
                }

                // This is also the only path when showCheckbox is false, where the first call
                // returns 0 at once.
                resumePoint = 2;
                current = null;
                return 0;
            }

            public override void Close()
            {
                // Moves to the finished state, so any later GenerateNext call skips the checkbox
                // and returns 0.
                resumePoint = 2;
            }

            public override bool CheckClose
            {
                get { return false; }
            }

            public override ViewElement LastGenerated
            {
                get { return current; }
            }

            public override IEnumerator<ViewElement> GetFreshEnumerator()
            {
                // Restarts at resumePoint 0 with the same dispatch, contact and flag, so a fresh
                // enumeration can emit the checkbox again.
                return new CheckboxSequence(dispatch, contact, showCheckbox, 0, null);
            }
        }

        internal sealed class GridFactory : FSharpFunc<Unit, Grid>
        {
            /// <summary>
            /// Creates the empty Grid that hosts the row; its children and their positions are
            /// applied afterwards by the grid updaters.
            /// </summary>
            public override Grid Invoke(Unit unitVar)
            {
                return new Grid();
            }
        }

        internal sealed class GridLayoutUpdater : OptimizedClosures.FSharpFunc<FSharpValueOption<ViewElement>, ViewElement, Grid, Unit>
        {
            /// <summary>
            /// Same as GridUpdater: it delegates to ViewBuilders.UpdateGrid with the earlier
            /// element and the current one, and returns unit as null.
            /// </summary>
            public override Unit Invoke(FSharpValueOption<ViewElement> prev, ViewElement curr, Grid target)
            {
                ViewBuilders.UpdateGrid(prev, curr, target);
                return null;
            }
        }

        internal sealed class GridAttachedUpdater : OptimizedClosures.FSharpFunc<int, FSharpValueOption<ViewElement>, ViewElement, object, Unit>
        {
            /// <summary>
            /// Passes each child's attached-property key through to the grid builder, so Row,
            /// Column and RowSpan values on children take effect.
            /// </summary>
            public override Unit Invoke(int key, FSharpValueOption<ViewElement> prev, ViewElement curr, object target)
            {
                ViewBuilders.UpdateGridAttachedProperties(key, prev, curr, target);
                return null;
            }
        }

        internal sealed class ContactLabelFactoryB : FSharpFunc<Unit, Label>
        {
            public override Label Invoke(Unit unitVar)
            {
                return new Label();
            }
        }

        internal sealed class ContactLabelUpdater : OptimizedClosures.FSharpFunc<FSharpValueOption<ViewElement>, ViewElement, Label, Unit>
        {
            /// <summary>
            /// Delegates the label diff to ViewBuilders.UpdateLabel, which changes only target and
            /// returns unit.
            /// </summary>
            public override Unit Invoke(FSharpValueOption<ViewElement> prev, ViewElement curr, Label target)
            {
                ViewBuilders.UpdateLabel(prev, curr, target);
                return null;
            }
        }

        internal sealed class NoOpKeyedUpdaterE : OptimizedClosures.FSharpFunc<int, FSharpValueOption<ViewElement>, ViewElement, object, Unit>
        {
            /// <summary>
            /// Like the other keyed no-op updaters, it drops attached-property updates without
            /// touching target.
            /// </summary>
            public override Unit Invoke(int key, FSharpValueOption<ViewElement> prev, ViewElement curr, object target)
            {
                return null;
            }
        }

        /// <summary>
        /// Defers opening the photo until Invoke runs, so merely holding a PhotoStreamOpener opens
        /// no stream.
        /// </summary>
        internal sealed class PhotoStreamOpener
        {
            public UI.MediaPath photo;

            public PhotoStreamOpener(UI.MediaPath photo)
            {
                this.photo = photo;
            }

            internal Stream Invoke()
            {
                // Calls the media path's OpenStream function on every Invoke, passing null as the
                // F# unit argument, so repeated calls each request a stream anew.
                return photo.OpenStream.Invoke(null);
            }
        }

        internal sealed partial class TransformationListHandler : FSharpFunc<FSharpList<Messenger.Xamarin.ExtendedImage.Transformation>, Unit>
        {
            /// <summary>
            /// This is a reference to the builder the constructor received, not a copy, so anything
            /// this handler records is visible to the code that built it.
            /// </summary>
            public AttributesBuilder attribBuilder;

            internal TransformationListHandler(AttributesBuilder attribBuilder)
            {
                this.attribBuilder = attribBuilder;
            }
        }
    }
}

/*
 * Builds Fabulous view elements for two tabs of the profile menu panel: a grid of media thumbnails
 * and a list of chat contacts. MediaRowSequence splits the media entries into rows of three and,
 * with the mediaFiles dictionary, turns each row into (index, optional file) pairs. It then runs
 * MediaCellSequence over those pairs to get the row's cells and wraps them in a horizontal
 * StackLayout. Both sequences are resumable state machines: GenerateNext advances StateIndex and
 * sets current, Close disposes any enumerator still open, and GetFreshEnumerator restarts from the
 * captured inputs. ContactPage.view turns a chat model into contact cells and returns None when
 * there are none, while the small FSharpFunc classes give Fabulous the create and update functions
 * for StackLayout, ContentView and Label controls.
 */
using System;
using System.Collections.Generic;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Core.CompilerServices;
using Fabulous;
using Fabulous.XamarinForms;
using Fabulous.Messenger.FastList;
using MtProto.Api.Scheme.Common;
using Messenger.Models.Media;
using Xamarin.Forms;

namespace Messenger.CommunicationProfile.Profile
{
    public static partial class CommunicationProfilePage
    {
        public static partial class View
        {
            public static partial class MenuPanel
            {
                public static partial class MediaPage
                {
                    internal sealed partial class MediaCellSequence : GeneratedSequenceBase<ViewElement>
                    {
                        /// <summary>
                        /// Yields one cell per call, returning 1 when current holds a new element
                        /// and 0 when the sequence is done; next is never assigned, so no nested
                        /// sequence is handed back. The states are 0 for not started, 2 for just
                        /// after an image cell, 3 or 4 while placeholder cells are being drained,
                        /// and 5 for finished. The states decide where the file loop below resumes.
                        /// </summary>
                        public override int GenerateNext(ref IEnumerable<ViewElement> next)
                        {
                            switch (StateIndex)
                            {
                                // First call: open the enumerator over the (index, optional file)
                                // pairs and fall through to the loop in this same call, so the
                                // first cell is produced at once.
                                case 0:
                                    @enum = ((IEnumerable<Tuple<int, FSharpOption<MediaFile>>>)files).GetEnumerator();
                                    StateIndex = 1;
                                    break;
                                // State 1 is only set while the loop is running, so entering here
                                // ends the sequence and releases the file enumerator.
                                case 1:
                                    return FinishFiles();
                                // Resuming after an image cell needs no cleanup; the loop simply
                                // moves on to the next file pair.
                                case 2:
                                    break;
                                // Entering with a placeholder enumerator still open: dispose it
                                // before taking the next file pair.
                                case 3:
                                    ClosePlaceholders();
                                    break;
                                // Keep draining the placeholder cells for the current empty slot;
                                // once they run out, dispose them and continue with the files.
                                case 4:
                                    if (MoveNextPlaceholder())
                                    {
                                        return 1;
                                    }
                                    ClosePlaceholders();
                                    break;
                                // Any other state, including 5, means the sequence has finished
                                // and yields nothing more.
                                default:
                                    current = null;
                                    return 0;
                            }
                            while (@enum.MoveNext())
                            {
                                Tuple<int, FSharpOption<MediaFile>> entry = @enum.Current;
                                int index = entry.Item1;
                                FSharpOption<MediaFile> file = entry.Item2;
                                // An F# option is null when it is None, so a non-null value means
                                // this slot has a downloaded file and gets a real image cell.
                                if (file != null)
                                {
                                    // State 2 is set before returning, so the next call resumes
                                    // the loop here rather than restarting it.
                                    StateIndex = 2;
                                    current = getImageCell(file.Value, peerId, index, dispatch);
                                    return 1;
                                }
                                // An empty slot is filled by the whole placeholder cell sequence,
                                // which may yield several elements for one index; null is passed
                                // as the unit argument.
                                enum0 = placeholderCells(null).GetEnumerator();
                                StateIndex = 3;
                                // Yield the first placeholder at once; if the placeholder sequence
                                // is empty, dispose it and move on to the next file without
                                // yielding.
                                if (MoveNextPlaceholder())
                                {
                                    return 1;
                                }
                                ClosePlaceholders();
                            }
                            // All file pairs have been used, so the sequence ends and the outer
                            // enumerator is disposed.
                            return FinishFiles();
                        }

                        /// <summary>
                        /// Advances the placeholder enumerator; on success it sets state 4 so the
                        /// next GenerateNext call keeps draining it, and on failure it leaves the
                        /// state unchanged for the caller to close.
                        /// </summary>
                        private bool MoveNextPlaceholder()
                        {
                            if (!enum0.MoveNext())
                            {
                                return false;
                            }
                            StateIndex = 4;
                            current = enum0.Current;
                            return true;
                        }

                        /// <summary>
                        /// Resets to state 1 and drops the placeholder enumerator, so the caller
                        /// can go on with the outer loop and Close has nothing left to dispose at
                        /// this level.
                        /// </summary>
                        private void ClosePlaceholders()
                        {
                            StateIndex = 1;
                            enum0?.Dispose();
                            enum0 = null;
                        }

                        /// <summary>
                        /// Moves to the terminal state 5, disposes the file enumerator and clears
                        /// current, so later calls and Close do no more work.
                        /// </summary>
                        private int FinishFiles()
                        {
                            StateIndex = 5;
                            @enum?.Dispose();
                            @enum = null;
                            current = null;
                            return 0;
                        }

                        /// <summary>
                        /// Runs when enumeration stops early, releasing the inner enumerator and
                        /// then the outer one. Each step sets the next state before disposing, so a
                        /// throwing Dispose still moves the loop forward. The last exception raised
                        /// is rethrown only after both are released.
                        /// </summary>
                        public override void Close()
                        {
                            Exception error = null;
                            while (StateIndex != 5)
                            {
                                try
                                {
                                    // States 3 and 4 own the placeholder enumerator, which has to
                                    // be released before the file enumerator it is nested in.
                                    if (StateIndex == 3 || StateIndex == 4)
                                    {
                                        StateIndex = 1;
                                        enum0?.Dispose();
                                    }
                                    // States 1 and 2 still hold the file enumerator; moving to 5
                                    // first means a throwing Dispose cannot cause a second dispose
                                    // attempt.
                                    if (StateIndex == 1 || StateIndex == 2)
                                    {
                                        StateIndex = 5;
                                        @enum?.Dispose();
                                    }
                                    StateIndex = 5;
                                    current = null;
                                }
                                catch (Exception e)
                                {
                                    error = e;
                                }
                            }
                            if (error != null)
                            {
                                throw error;
                            }
                        }

                        /// <summary>
                        /// Cleanup is only needed once enumeration has started and has not yet
                        /// reached the terminal state.
                        /// </summary>
                        public override bool CheckClose => StateIndex != 0 && StateIndex != 5;

                        public override ViewElement LastGenerated => current;

                        /// <summary>
                        /// Each new enumeration starts in state 0 with no open enumerators, so the
                        /// same captured files can be walked more than once.
                        /// </summary>
                        public override IEnumerator<ViewElement> GetFreshEnumerator()
                        {
                            return new MediaCellSequence(peerId, dispatch, files, null, null, 0, null);
                        }
                    }

                    /// <summary>
                    /// Create function for the row container: Fabulous calls it when it needs a new
                    /// StackLayout control.
                    /// </summary>
                    [Serializable]
                    internal sealed class StackLayoutFactory : FSharpFunc<Unit, StackLayout>
                    {
                        internal StackLayoutFactory()
                        {
                        }

                        public override StackLayout Invoke(Unit unitVar)
                        {
                            return new StackLayout();
                        }
                    }

                    /// <summary>
                    /// Update function that copies the StackLayout attributes of the current
                    /// element onto the control, comparing them with the previous element when
                    /// there is one.
                    /// </summary>
                    [Serializable]
                    internal sealed class StackLayoutUpdater : OptimizedClosures.FSharpFunc<FSharpValueOption<ViewElement>, ViewElement, StackLayout, Unit>
                    {
                        internal StackLayoutUpdater()
                        {
                        }

                        public override Unit Invoke(FSharpValueOption<ViewElement> prev, ViewElement curr, StackLayout target)
                        {
                            ViewBuilders.UpdateStackLayout(prev, curr, target);
                            return null;
                        }
                    }

                    /// <summary>
                    /// Attached-property updater for stack layout children; it does nothing, so
                    /// children get no per-key attached updates.
                    /// </summary>
                    [Serializable]
                    internal sealed class NoOpKeyedStackLayoutUpdater : OptimizedClosures.FSharpFunc<int, FSharpValueOption<ViewElement>, ViewElement, object, Unit>
                    {
                        internal NoOpKeyedStackLayoutUpdater()
                        {
                        }

                        public override Unit Invoke(int key, FSharpValueOption<ViewElement> prev, ViewElement curr, object target)
                        {
                            return null;
                        }
                    }

                    /// <summary>
                    /// Lazily yields one horizontal StackLayout per group of three media entries,
                    /// each holding that row's image or placeholder cells. The fields hold the
                    /// captured inputs plus the resumable state: 0 for not started, 1 for the row
                    /// enumerator open, 2 for after a row, 3 for finished.
                    /// </summary>
                    [Serializable]
                    internal sealed class MediaRowSequence : GeneratedSequenceBase<ViewElement>
                    {
                        public long peerId;
                        public List<Tuple<int, int, PhotoEntry>> media;
                        public Dictionary<string, MediaFile> mediaFiles;
                        public FSharpFunc<Message, Unit> dispatch;
                        public IEnumerator<Tuple<int, int, PhotoEntry>[]> @enum;
                        public int StateIndex;
                        public ViewElement current;

                        public MediaRowSequence(long peerId, List<Tuple<int, int, PhotoEntry>> media, Dictionary<string, MediaFile> mediaFiles, FSharpFunc<Message, Unit> dispatch, IEnumerator<Tuple<int, int, PhotoEntry>[]> @enum, int stateIndex, ViewElement current)
                        {
                            this.peerId = peerId;
                            this.media = media;
                            this.mediaFiles = mediaFiles;
                            this.dispatch = dispatch;
                            this.@enum = @enum;
                            this.StateIndex = stateIndex;
                            this.current = current;
                        }

                        /// <summary>
                        /// Returns 1 with current set to the next row element, or 0 once all rows
                        /// are produced; each call builds exactly one row.
                        /// </summary>
                        public override int GenerateNext(ref IEnumerable<ViewElement> next)
                        {
                            switch (StateIndex)
                            {
                                case 0:
                                    // Rows of three: for example, 7 media entries give chunks of
                                    // 3, 3 and 1, so the last row has a single slot.
                                    @enum = SeqModule.ChunkBySize(3, media).GetEnumerator();
                                    StateIndex = 1;
                                    break;
                                // State 1 is only set during the first call, before a row is
                                // built, so entering in it ends the sequence.
                                case 1:
                                    return FinishRows();
                                case 2:
                                    break;
                                default:
                                    current = null;
                                    return 0;
                            }
                            if (@enum.MoveNext())
                            {
                                Tuple<int, int, PhotoEntry>[] row = @enum.Current;
                                // Turns the row's entries into (index, optional file) pairs with
                                // the mediaFiles dictionary; MediaCellSequence then turns these
                                // pairs into image or placeholder cells.
                                FSharpList<Tuple<int, FSharpOption<MediaFile>>> files =
                                    SeqModule.ToList(new MediaChunkSequence(mediaFiles, row, null, 0, null));
                                // State 2 marks that a row is in progress, so an early Close while
                                // the cells are built still disposes the row enumerator.
                                StateIndex = 2;
                                FSharpList<ViewElement> cells =
                                    SeqModule.ToList(new MediaCellSequence(peerId, dispatch, files, null, null, 0, null));
                                // Every row takes the shared cell size as its height, so the grid
                                // stays square-celled whatever the row length.
                                double size = cellSize.Value;
                                PhotoEntry[] photos = Array.ConvertAll(row, item => item.Item3);
                                // The key is a structural hash of the row's photo entries, so rows
                                // with the same photos keep the same key across renders and
                                // Fabulous can match and reuse them when diffing.
                                string rowKey = LanguagePrimitives.GenericHash(photos).ToString();

                                // Capacity 6 matches the six attributes added below.
                                AttributesBuilder attribs = new AttributesBuilder(6);
                                attribs.Add(ViewElement.KeyAttribKey, rowKey);
                                attribs.Add(ViewAttributes.HeightRequestAttribKey, size);
                                // A 2-unit bottom margin together with 2-unit spacing between
                                // cells gives the same gap horizontally and vertically.
                                attribs.Add(ViewAttributes.MarginAttribKey, new Thickness(0.0, 0.0, 0.0, 2.0));
                                attribs.Add(ViewAttributes.ChildrenAttribKey, ArrayModule.OfList(cells));
                                attribs.Add(ViewAttributes.StackLayoutOrientationAttribKey, StackOrientation.Horizontal);
                                attribs.Add(ViewAttributes.SpacingAttribKey, 2.0);

                                // Ties the attributes to the StackLayout create and update
                                // functions, so Fabulous can both create the row and patch an
                                // existing one.
                                ViewElement rowView = ViewElement.Create<StackLayout>(
                                    new StackLayoutFactory(),
                                    new StackLayoutUpdater(),
                                    new NoOpKeyedStackLayoutUpdater(),
                                    attribs);
                                // Attaches the row's file pairs as the item value used by
                                // FastList, so the list item carries the data behind the row and
                                // not only its visuals.
                                current = rowView.WithAttribute<object>(FastListExtensions.ItemValueAttribute, files);
                                return 1;
                            }
                            return FinishRows();
                        }

                        /// <summary>
                        /// Moves to terminal state 3, disposes the chunk enumerator and clears
                        /// current.
                        /// </summary>
                        private int FinishRows()
                        {
                            StateIndex = 3;
                            @enum?.Dispose();
                            @enum = null;
                            current = null;
                            return 0;
                        }

                        /// <summary>
                        /// Releases the row enumerator when enumeration is cut short; the state is
                        /// set to 3 before Dispose so the loop ends even if Dispose throws, and the
                        /// last exception is rethrown afterwards.
                        /// </summary>
                        public override void Close()
                        {
                            Exception error = null;
                            while (StateIndex != 3)
                            {
                                try
                                {
                                    // Any started state (1 or 2) still holds the row enumerator.
                                    if (StateIndex != 0)
                                    {
                                        StateIndex = 3;
                                        @enum?.Dispose();
                                    }
                                    StateIndex = 3;
                                    current = null;
                                }
                                catch (Exception e)
                                {
                                    error = e;
                                }
                            }
                            if (error != null)
                            {
                                throw error;
                            }
                        }

                        /// <summary>
                        /// Close has work to do only between the first GenerateNext call and the
                        /// terminal state 3.
                        /// </summary>
                        public override bool CheckClose => StateIndex != 0 && StateIndex != 3;

                        public override ViewElement LastGenerated => current;

                        /// <summary>
                        /// Restarts from state 0 with the same peer, media, files and dispatch, so
                        /// the rows are rebuilt on each enumeration.
                        /// </summary>
                        public override IEnumerator<ViewElement> GetFreshEnumerator()
                        {
                            return new MediaRowSequence(peerId, media, mediaFiles, dispatch, null, 0, null);
                        }
                    }

                    /// <summary>
                    /// Create function that gives Fabulous a new ContentView control.
                    /// </summary>
                    [Serializable]
                    internal sealed class ContentViewFactory : FSharpFunc<Unit, ContentView>
                    {
                        internal ContentViewFactory()
                        {
                        }

                        public override ContentView Invoke(Unit unitVar)
                        {
                            return new ContentView();
                        }
                    }

                    /// <summary>
                    /// Update function that applies a ContentView element's attributes to its
                    /// control, diffed against the previous element when present.
                    /// </summary>
                    [Serializable]
                    internal sealed class ContentViewUpdater : OptimizedClosures.FSharpFunc<FSharpValueOption<ViewElement>, ViewElement, ContentView, Unit>
                    {
                        internal ContentViewUpdater()
                        {
                        }

                        public override Unit Invoke(FSharpValueOption<ViewElement> prev, ViewElement curr, ContentView target)
                        {
                            ViewBuilders.UpdateContentView(prev, curr, target);
                            return null;
                        }
                    }

                    /// <summary>
                    /// Attached-property updater for ContentView that does nothing.
                    /// </summary>
                    [Serializable]
                    internal sealed class NoOpKeyedContentViewUpdater : OptimizedClosures.FSharpFunc<int, FSharpValueOption<ViewElement>, ViewElement, object, Unit>
                    {
                        internal NoOpKeyedContentViewUpdater()
                        {
                        }

                        public override Unit Invoke(int key, FSharpValueOption<ViewElement> prev, ViewElement curr, object target)
                        {
                            return null;
                        }
                    }
                }

                public static partial class ContactPage
                {
                    /// <summary>
                    /// Shared function value mapping a user to the display name built from first
                    /// and last name.
                    /// </summary>
                    internal static FSharpFunc<UserEntry, string> fullName { get; } = new UserFullNameFunc();

                    /// <summary>
                    /// Builds the contacts tab for the profile. Only chat communications produce
                    /// contact cells; any other kind gives an empty set. An empty set yields None,
                    /// so no contacts panel is shown at all.
                    /// </summary>
                    public static FSharpOption<ViewElement> view(Model model, FSharpFunc<Message, Unit> dispatch)
                    {
                        Log.kprintf<Unit>(
                            Tag,
                            new PrintfFormat<Unit, Unit, string, Unit, Unit>("ChatProfilePage - shown contacts page"),
                            Log.LogType.Trace);
                        // Scales sizes against a 12-point base: a configured font size of 18 gives
                        // 1.5, and 12 gives 1.0.
                        double fontScale = Messenger.Shared.Config.Current.FontSize / 12.0;
                        ViewElement[] communications;
                        CommunicationInfo info = model.communicationInfo;
                        // Only the chat case carries a ChatInfo, so the cast below is valid only
                        // inside this branch.
                        if (info.IsChat)
                        {
                            ChatInfo chat = ((CommunicationInfo.Chat)info).Item;
                            communications = SeqModule.ToArray(new ContactCellSequence(model, dispatch, fontScale, chat, null, 0, null));
                        }
                        else
                        {
                            communications = new ViewElement[0];
                        }
                        // Returning null here is None for the F# option result, which tells the
                        // caller to leave out the page.
                        if (communications != null && communications.Length == 0)
                        {
                            return null;
                        }
                        // Non-empty cells are wrapped in the contacts panel; null is passed as the
                        // unit argument.
                        return contactsPanel(communications, null);
                    }

                    /// <summary>
                    /// Adapts UserHelpers.fullname to an F# function of a user entry, reading
                    /// FirstName and LastName.
                    /// </summary>
                    [Serializable]
                    internal sealed class UserFullNameFunc : FSharpFunc<UserEntry, string>
                    {
                        internal UserFullNameFunc()
                        {
                        }

                        public override string Invoke(UserEntry user)
                        {
                            return Messenger.UserHelpers.fullname(user.FirstName, user.LastName);
                        }
                    }

                    /// <summary>
                    /// Two-argument comparer that hands both users to getOrder, for sorting
                    /// contacts.
                    /// </summary>
                    [Serializable]
                    internal sealed class UserOrderComparer : OptimizedClosures.FSharpFunc<UserEntry, UserEntry, int>
                    {
                        internal UserOrderComparer()
                        {
                        }

                        public override int Invoke(UserEntry user1, UserEntry user2)
                        {
                            return getOrder(user1, user2);
                        }
                    }

                    /// <summary>
                    /// Create function for a plain Label control.
                    /// </summary>
                    [Serializable]
                    internal sealed class LabelFactory : FSharpFunc<Unit, Label>
                    {
                        internal LabelFactory()
                        {
                        }

                        public override Label Invoke(Unit unitVar)
                        {
                            return new Label();
                        }
                    }

                    /// <summary>
                    /// Update function that applies Label attributes from the current element,
                    /// diffed against the previous one.
                    /// </summary>
                    [Serializable]
                    internal sealed class LabelUpdater : OptimizedClosures.FSharpFunc<FSharpValueOption<ViewElement>, ViewElement, Label, Unit>
                    {
                        internal LabelUpdater()
                        {
                        }

                        public override Unit Invoke(FSharpValueOption<ViewElement> prev, ViewElement curr, Label target)
                        {
                            ViewBuilders.UpdateLabel(prev, curr, target);
                            return null;
                        }
                    }

                    /// <summary>
                    /// Attached-property updater for Label that does nothing.
                    /// </summary>
                    [Serializable]
                    internal sealed class NoOpKeyedLabelUpdater : OptimizedClosures.FSharpFunc<int, FSharpValueOption<ViewElement>, ViewElement, object, Unit>
                    {
                        internal NoOpKeyedLabelUpdater()
                        {
                        }

                        public override Unit Invoke(int key, FSharpValueOption<ViewElement> prev, ViewElement curr, object target)
                        {
                            return null;
                        }
                    }

                    /// <summary>
                    /// Create function for a contact Label; it builds the same empty Label as
                    /// LabelFactory.
                    /// </summary>
                    [Serializable]
                    internal sealed class ContactLabelFactory : FSharpFunc<Unit, Label>
                    {
                        internal ContactLabelFactory()
                        {
                        }

                        public override Label Invoke(Unit unitVar)
                        {
                            return new Label();
                        }
                    }

                    /// <summary>
                    /// Label update function with the same UpdateLabel diff as LabelUpdater.
                    /// </summary>
                    [Serializable]
                    internal sealed class LabelPropertyUpdater : OptimizedClosures.FSharpFunc<FSharpValueOption<ViewElement>, ViewElement, Label, Unit>
                    {
                        internal LabelPropertyUpdater()
                        {
                        }

                        public override Unit Invoke(FSharpValueOption<ViewElement> prev, ViewElement curr, Label target)
                        {
                            ViewBuilders.UpdateLabel(prev, curr, target);
                            return null;
                        }
                    }

                    /// <summary>
                    /// Attached-property updater that does nothing, paired with
                    /// LabelPropertyUpdater.
                    /// </summary>
                    [Serializable]
                    internal sealed class NoOpKeyedLabelPropertyUpdater : OptimizedClosures.FSharpFunc<int, FSharpValueOption<ViewElement>, ViewElement, object, Unit>
                    {
                        internal NoOpKeyedLabelPropertyUpdater()
                        {
                        }

                        public override Unit Invoke(int key, FSharpValueOption<ViewElement> prev, ViewElement curr, object target)
                        {
                            return null;
                        }
                    }

                    /// <summary>
                    /// Create function for the contact name Label; it returns a new empty Label.
                    /// </summary>
                    [Serializable]
                    internal sealed class ContactNameLabelFactory : FSharpFunc<Unit, Label>
                    {
                        internal ContactNameLabelFactory()
                        {
                        }

                        public override Label Invoke(Unit unitVar)
                        {
                            return new Label();
                        }
                    }

                    /// <summary>
                    /// Label update function that delegates to UpdateLabel, like the other Label
                    /// updaters.
                    /// </summary>
                    [Serializable]
                    internal sealed class LabelAttributeUpdater : OptimizedClosures.FSharpFunc<FSharpValueOption<ViewElement>, ViewElement, Label, Unit>
                    {
                        internal LabelAttributeUpdater()
                        {
                        }

                        public override Unit Invoke(FSharpValueOption<ViewElement> prev, ViewElement curr, Label target)
                        {
                            ViewBuilders.UpdateLabel(prev, curr, target);
                            return null;
                        }
                    }

                    /// <summary>
                    /// Attached-property updater that does nothing, paired with
                    /// LabelAttributeUpdater.
                    /// </summary>
                    [Serializable]
                    internal sealed class NoOpKeyedLabelAttributeUpdater : OptimizedClosures.FSharpFunc<int, FSharpValueOption<ViewElement>, ViewElement, object, Unit>
                    {
                        internal NoOpKeyedLabelAttributeUpdater()
                        {
                        }

                        public override Unit Invoke(int key, FSharpValueOption<ViewElement> prev, ViewElement curr, object target)
                        {
                            return null;
                        }
                    }
                }
            }
        }
    }
}

/*
 * Supplies the function objects and handlers that the create-group page's Fabulous view uses to
 * build and update its controls. Factories create a blank control, and updaters then copy
 * attributes from the new view element onto it, comparing against the previous element, which is
 * ValueNone on the first render. Event handlers hold the page's dispatch function and turn focus,
 * text and tap events into Message values. A hand-written sequence yields one frame per selected
 * user, reading the model's selected ids and filtered users each time it is enumerated. Every
 * Invoke that returns Unit returns null, which is how F# represents unit.
 */
using System;
using System.Collections.Generic;
using Fabulous;
using Fabulous.XamarinForms;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Core.CompilerServices;
using Xamarin.Forms;
using TransformationList = Microsoft.FSharp.Collections.FSharpList<Messenger.Xamarin.ExtendedImage.Transformation>;
using FetchFullImageFunc = System.Func<int, Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.FSharpOption<string>>>;
using ExtendedImageView = Messenger.Xamarin.ExtendedImage.ExtendedImageView;
using ExtendedImageModule = Messenger.Xamarin.ExtendedImage.ExtendedImageModule;
using ImageAttributeKeys = Fabulous.Messenger.ExtendedImage.ExtendedImageExtensions.AttributeKeys;
using SearchBarExtensions = Fabulous.Messenger.ExtendedSearchBar.SearchBarExtensions;
using SearchBarMessage = Messenger.Xamarin.ExtendedSearchBar.SearchBarMessage;
using Dimension = Fabulous.XamarinForms.InputTypes.Dimension;

namespace Messenger
{
    public static partial class CreateGroupPage
    {
        internal sealed partial class TransformationListHandler : FSharpFunc<TransformationList, Unit>
        {
            /// <summary>
            /// Records the transformation list in the captured attributes builder under the image's
            /// Transformations key, so the view element carries it for ImageUpdater to apply later.
            /// </summary>
            public override Unit Invoke(TransformationList value)
            {
                attribBuilder.Add<TransformationList>(ImageAttributeKeys.Transformations, value);
                return null;
            }
        }

        /// <summary>
        /// Creates an ExtendedImageView with no attributes set; ImageUpdater fills it in
        /// afterwards.
        /// </summary>
        internal sealed class ImageFactory : FSharpFunc<Unit, ExtendedImageView>
        {
            internal ImageFactory()
            {
            }

            public override ExtendedImageView Invoke(Unit unitVar)
            {
                return new ExtendedImageView();
            }
        }

        internal sealed class ImageUpdater : OptimizedClosures.FSharpFunc<FSharpValueOption<ViewElement>, ViewElement, ExtendedImageView, Unit>
        {
            internal ImageUpdater()
            {
            }

            /// <summary>
            /// Runs the standard image update first, then the four extended attributes. Each
            /// default (empty list, null fetch function, empty path, null signature) is written
            /// only when an attribute present on the previous element is gone from the new one.
            /// </summary>
            public override Unit Invoke(FSharpValueOption<ViewElement> prev, ViewElement source, ExtendedImageView target)
            {
                ViewBuilders.UpdateImage(prev, source, target);
                UpdateAttribute(prev, source, target, ImageAttributeKeys.Transformations, ExtendedImageModule.Transformations, TransformationList.Empty);
                UpdateAttribute(prev, source, target, ImageAttributeKeys.FetchFullImage, ExtendedImageModule.FetchFullImage, (FetchFullImageFunc)null);
                UpdateAttribute(prev, source, target, ImageAttributeKeys.LocalFilePath, ExtendedImageModule.LocalFilePath, string.Empty);
                UpdateAttribute(prev, source, target, ImageAttributeKeys.Signature, ExtendedImageModule.Signature, (string)null);
                return null;
            }

            /// <summary>
            /// Diffs one keyed attribute between the previous and current elements and writes the
            /// bindable property only when needed. Example: previous signature "a", current "a"
            /// means nothing is written; previous "a", current "b" sets "b"; previous "a", current
            /// absent resets to defaultValue; both absent leaves the control untouched.
            /// </summary>
            private static void UpdateAttribute<T>(FSharpValueOption<ViewElement> prev, ViewElement source, BindableObject target, AttributeKey<T> key, BindableProperty property, T defaultValue)
            {
                FSharpValueOption<T> previous = prev.IsSome
                    ? prev.Item.TryGetAttributeKeyed<T>(key)
                    : FSharpValueOption<T>.ValueNone;
                FSharpValueOption<T> current = source.TryGetAttributeKeyed<T>(key);

                // Equal values skip SetValue, so unchanged attributes cause no property write on
                // re-render. F# generic equality is used, so lists are compared by content rather
                // than by reference.
                if (previous.IsSome && current.IsSome && LanguagePrimitives.HashCompare.GenericEqualityIntrinsic<T>(previous.Item, current.Item))
                {
                    return;
                }

                if (current.IsSome)
                {
                    target.SetValue(property, current.Item);
                }
                else if (previous.IsSome)
                {
                    // The attribute was removed since the last render, so the default is written
                    // back; otherwise the control would keep the old value.
                    target.SetValue(property, defaultValue);
                }
            }
        }

        internal sealed class PickFromGalleryAction : FSharpFunc<Unit, Unit>
        {
            internal PickFromGalleryAction()
            {
            }

            public override Unit Invoke(Unit unitVar)
            {
                // Starts the gallery picker and returns at once without waiting for it. The null
                // cancellation token argument is F# None, so the default token applies.
                FSharpAsync.Start(MediaPicker.fromGallery, null);
                return null;
            }
        }

        internal sealed class TapRecognizerFactory : FSharpFunc<Unit, TapGestureRecognizer>
        {
            internal TapRecognizerFactory()
            {
            }

            public override TapGestureRecognizer Invoke(Unit unitVar)
            {
                return new TapGestureRecognizer();
            }
        }

        internal sealed class TapRecognizerUpdater : OptimizedClosures.FSharpFunc<FSharpValueOption<ViewElement>, ViewElement, TapGestureRecognizer, Unit>
        {
            internal TapRecognizerUpdater()
            {
            }

            /// <summary>
            /// Delegates entirely to the standard tap-recognizer update; no extra attributes are
            /// handled here.
            /// </summary>
            public override Unit Invoke(FSharpValueOption<ViewElement> prev, ViewElement curr, TapGestureRecognizer target)
            {
                ViewBuilders.UpdateTapGestureRecognizer(prev, curr, target);
                return null;
            }
        }

        internal sealed class EmptyChildUpdater : OptimizedClosures.FSharpFunc<int, FSharpValueOption<ViewElement>, ViewElement, object, Unit>
        {
            internal EmptyChildUpdater()
            {
            }

            /// <summary>
            /// Ignores every argument; it fills an updater slot where no per-child work is wanted.
            /// </summary>
            public override Unit Invoke(int key, FSharpValueOption<ViewElement> prev, ViewElement curr, object target)
            {
                return null;
            }
        }

        /// <summary>
        /// Same do-nothing body as EmptyChildUpdater, made generic over the target type;
        /// GenericTargetNoOpTwo and GenericTargetNoOpThree behave identically.
        /// </summary>
        internal sealed class GenericTargetNoOp<TTarget> : OptimizedClosures.FSharpFunc<int, FSharpValueOption<ViewElement>, ViewElement, TTarget, Unit>
        {
            internal GenericTargetNoOp()
            {
            }

            public override Unit Invoke(int key, FSharpValueOption<ViewElement> prev, ViewElement curr, TTarget target)
            {
                return null;
            }
        }

        internal sealed class GenericTargetNoOpTwo<TTarget> : OptimizedClosures.FSharpFunc<int, FSharpValueOption<ViewElement>, ViewElement, TTarget, Unit>
        {
            internal GenericTargetNoOpTwo()
            {
            }

            public override Unit Invoke(int key, FSharpValueOption<ViewElement> prev, ViewElement curr, TTarget target)
            {
                return null;
            }
        }

        internal sealed class GenericTargetNoOpThree<TTarget> : OptimizedClosures.FSharpFunc<int, FSharpValueOption<ViewElement>, ViewElement, TTarget, Unit>
        {
            internal GenericTargetNoOpThree()
            {
            }

            public override Unit Invoke(int key, FSharpValueOption<ViewElement> prev, ViewElement curr, TTarget target)
            {
                return null;
            }
        }

        internal sealed class SelectUserMapper : FSharpFunc<CreateGroupUserItem, Message>
        {
            internal SelectUserMapper()
            {
            }

            /// <summary>
            /// Wraps the tapped user item in a SelectUser message; it is handed to the frame so
            /// that tapping a selected user dispatches this message.
            /// </summary>
            public override Message Invoke(CreateGroupUserItem item)
            {
                return Message.NewSelectUser(item);
            }
        }

        /// <summary>
        /// Lazy sequence written as a state machine over model.SelectedUserIds. State 0 means not
        /// started, 1 means the enumerator was just opened, 2 means a frame was just yielded and
        /// the loop resumes, and 3 means finished.
        /// </summary>
        internal sealed class SelectedUserFrameSequence : GeneratedSequenceBase<ViewElement>
        {
            public Model model;
            public FSharpFunc<Message, Unit> dispatch;
            public IEnumerator<long> enumerator;
            public int State;
            public ViewElement current;

            public SelectedUserFrameSequence(Model model, FSharpFunc<Message, Unit> dispatch, IEnumerator<long> enumerator, int state, ViewElement current)
            {
                this.model = model;
                this.dispatch = dispatch;
                this.enumerator = enumerator;
                this.State = state;
                this.current = current;
            }

            /// <summary>
            /// Returns 1 when a new frame is in current and 0 when the sequence is over. The next
            /// argument is never assigned, so this sequence never hands off to a nested one.
            /// </summary>
            public override int GenerateNext(ref IEnumerable<ViewElement> next)
            {
                if (State == 3)
                {
                    current = null;
                    return 0;
                }

                bool iterate = State == 2;
                if (State == 0)
                {
                    // With no selected ids, the sequence ends without ever opening an enumerator.
                    if (model.SelectedUserIds.Count <= 0)
                    {
                        State = 3;
                        current = null;
                        return 0;
                    }
                    enumerator = ((IEnumerable<long>)model.SelectedUserIds).GetEnumerator();
                    State = 1;
                    iterate = true;
                }

                if (iterate)
                {
                    while (enumerator.MoveNext())
                    {
                        long userId = enumerator.Current;
                        // Ids missing from FilteredUsers are skipped. Example: selected {5, 9}
                        // with only 9 in FilteredUsers yields a single frame, for user 9.
                        if (model.FilteredUsers.ContainsKey(userId))
                        {
                            CreateGroupUserItem user = model.FilteredUsers[userId];
                            // Setting state 2 before returning makes the next call continue the
                            // same enumerator from where it stopped instead of restarting.
                            State = 2;
                            current = SharedControls.SelectedUsersHorizontalControl.frame<CreateGroupUserItem, Message>(
                                user,
                                user.Peer.Title.Fullname,
                                user.Peer.Id.ToString(),
                                new SelectUserMapper(),
                                dispatch);
                            return 1;
                        }
                    }
                }

                // The enumerator is exhausted, so it is disposed and cleared and the sequence is
                // marked finished; later calls return 0 via the state 3 check.
                State = 3;
                if (enumerator != null)
                {
                    enumerator.Dispose();
                }
                enumerator = null;
                current = null;
                return 0;
            }

            /// <summary>
            /// Disposes the enumerator when enumeration stops early in state 1 or 2. State is set
            /// to 3 before Dispose, so the loop ends even if Dispose throws; any exception is kept
            /// and rethrown after cleanup.
            /// </summary>
            public override void Close()
            {
                Exception error = null;
                while (State != 3)
                {
                    try
                    {
                        if (State == 1 || State == 2)
                        {
                            State = 3;
                            if (enumerator != null)
                            {
                                enumerator.Dispose();
                            }
                        }
                        State = 3;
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

            public override bool CheckClose
            {
                // True only in states 1 and 2, the only states in which an enumerator may be open
                // and need disposing.
                get { return State != 0 && State != 3; }
            }

            public override ViewElement LastGenerated
            {
                get { return current; }
            }

            public override IEnumerator<ViewElement> GetFreshEnumerator()
            {
                // Each new enumeration shares the same model and dispatch but starts from state 0,
                // so it re-reads SelectedUserIds and FilteredUsers rather than reusing earlier
                // progress.
                return new SelectedUserFrameSequence(model, dispatch, null, 0, null);
            }
        }

        internal sealed class SearchPlaceholderProvider : FSharpFunc<Unit, string>
        {
            internal SearchPlaceholderProvider()
            {
            }

            public override string Invoke(Unit unitVar)
            {
                // The placeholder text comes from the localized resource shared with the chats
                // info page search.
                return global::Localization.Resources.ChatsInfoPage_Search;
            }
        }

        internal sealed class ToolbarHeightDimensions : FSharpFunc<Unit, FSharpList<Dimension>>
        {
            internal ToolbarHeightDimensions()
            {
            }

            /// <summary>
            /// Builds a one-row height list: 47 on iOS and 40 on other platforms, both as absolute
            /// dimensions.
            /// </summary>
            public override FSharpList<Dimension> Invoke(Unit unitVar)
            {
                double height;
                if (Runtime.isiOS)
                {
                    height = 47d;
                }
                else
                {
                    height = 40d;
                }
                return FSharpList<Dimension>.Cons(Dimension.NewAbsolute(height), FSharpList<Dimension>.Empty);
            }
        }

        internal sealed class AbsoluteDimensionList : FSharpFunc<double, FSharpList<Dimension>>
        {
            internal AbsoluteDimensionList()
            {
            }

            /// <summary>
            /// Wraps the given height in a one-item list of absolute dimensions, the row-definition
            /// form expected by the grid.
            /// </summary>
            public override FSharpList<Dimension> Invoke(double h)
            {
                return FSharpList<Dimension>.Cons(Dimension.NewAbsolute(h), FSharpList<Dimension>.Empty);
            }
        }

        internal sealed class PaddingProvider : FSharpFunc<Unit, double>
        {
            internal PaddingProvider()
            {
            }

            /// <summary>
            /// Returns 24 on iOS and 10 elsewhere.
            /// </summary>
            public override double Invoke(Unit unitVar)
            {
                if (Runtime.isiOS)
                {
                    return 24d;
                }
                return 10d;
            }
        }

        /// <summary>
        /// Holds the page's dispatch function so that the search field's focus event can be
        /// forwarded as a message.
        /// </summary>
        internal sealed class SearchFocusHandler
        {
            public FSharpFunc<Message, Unit> dispatch;

            public SearchFocusHandler(FSharpFunc<Message, Unit> dispatch)
            {
                this.dispatch = dispatch;
            }

            /// <summary>
            /// Sender and args are ignored; every focus event sends the same SearchFocused message.
            /// </summary>
            internal void Invoke(object sender, FocusEventArgs args)
            {
                dispatch.Invoke(Message.SearchFocused);
            }
        }

        internal static class EmptyFocusHandler
        {
            /// <summary>
            /// Focus handler that deliberately does nothing, for places where a handler is required
            /// but no message should be sent.
            /// </summary>
            internal static void Invoke(object sender, FocusEventArgs args)
            {
            }
        }

        internal sealed class SearchTextChangedHandler
        {
            public FSharpFunc<Message, Unit> dispatch;

            public SearchTextChangedHandler(FSharpFunc<Message, Unit> dispatch)
            {
                this.dispatch = dispatch;
            }

            /// <summary>
            /// Each text change puts the search status into Searching with the field's new text,
            /// whatever that text is, so filtering follows every keystroke.
            /// </summary>
            internal void Invoke(object sender, TextChangedEventArgs args)
            {
                dispatch.Invoke(Message.NewUpdateSearchStatus(Models.ChatsInfoPage.SearchStatus.NewSearching(args.NewTextValue)));
            }
        }

        internal sealed class SearchBarFactory : FSharpFunc<Unit, SearchBarMessage>
        {
            internal SearchBarFactory()
            {
            }

            /// <summary>
            /// Creates a bare SearchBarMessage control; corner settings arrive later through the
            /// attributes recorded by the setters below.
            /// </summary>
            public override SearchBarMessage Invoke(Unit unitVar)
            {
                return new SearchBarMessage();
            }
        }

        /// <summary>
        /// Captures the attributes builder so a corner radius given later is recorded on the same
        /// element being built; every call adds the value under the radius key.
        /// </summary>
        internal sealed class CornerRadiusSetter : FSharpFunc<double, Unit>
        {
            public AttributesBuilder attribBuilder;

            internal CornerRadiusSetter(AttributesBuilder attribBuilder)
            {
                this.attribBuilder = attribBuilder;
            }

            public override Unit Invoke(double x)
            {
                attribBuilder.Add<double>(SearchBarExtensions.CornerRadiusAttribKey, x);
                return null;
            }
        }

        internal sealed class CornerColorSetter : FSharpFunc<Color, Unit>
        {
            public AttributesBuilder attribBuilder;

            internal CornerColorSetter(AttributesBuilder attribBuilder)
            {
                this.attribBuilder = attribBuilder;
            }

            /// <summary>
            /// Records the corner colour under its key in the captured builder, in the same way as
            /// CornerRadiusSetter.
            /// </summary>
            public override Unit Invoke(Color x)
            {
                attribBuilder.Add<Color>(SearchBarExtensions.CornerColorAttribKey, x);
                return null;
            }
        }

        internal sealed partial class SearchBarCornerUpdater : OptimizedClosures.FSharpFunc<FSharpValueOption<ViewElement>, ViewElement, SearchBarMessage, Unit>
        {
            internal SearchBarCornerUpdater()
            {
            }
        }
    }
}

/*
 * Builds the Fabulous view elements for the sticker store page. A loading view wraps a centred
 * label in a ContentView, and small function objects create CollectionView and Grid controls and
 * apply the difference between a previous and a current element to them. A static host then sets
 * up an empty store model, a stream for media file updates and a delayed async workflow that
 * produces page messages.
 */
using System.Collections.Generic;

using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;

using MtProto.Api.Scheme.Messages;

using Fabulous;
using Fabulous.XamarinForms;
using Xamarin.Forms;

using Messenger.Models.Media;

namespace Messenger.ChatPage.Stickers
{
    /// <summary>
    /// Allows to select sticker sets and stickers from them
    /// </summary>
    public static partial class StickersStorePage
    {
        internal sealed partial class LoadingViewFactory : OptimizedClosures.FSharpFunc<SimplerHelpers.DoNotUseModelInsideDependsOn, string, ViewElement>
        {
            /// <summary>
            /// The first argument is ignored, so the result depends only on the loading text. Equal
            /// text always yields an element with the same attributes, which lets Fabulous find
            /// nothing to change on the next update.
            /// </summary>
            public override ViewElement Invoke(SimplerHelpers.DoNotUseModelInsideDependsOn _, string loading)
            {
                // Font size and colour are fixed here rather than taken from the caller.
                InputTypes.FontSize.Value fontSize = Fonts.size(14.0);
                Color textColor = Color.FromHex("#3c3c43");

                // The capacity of 6 matches the six attributes added below. Adding more means
                // raising it.
                var labelAttribs = new AttributesBuilder(6);
                labelAttribs.Add(ViewAttributes.FontFamilyAttribKey, Fonts.mainRegular);
                labelAttribs.Add(ViewAttributes.FontSizeAttribKey, fontSize);
                labelAttribs.Add(ViewAttributes.HorizontalTextAlignmentAttribKey, TextAlignment.Center);
                labelAttribs.Add(ViewAttributes.TextAttribKey, loading);
                labelAttribs.Add(ViewAttributes.TextColorAttribKey, textColor);
                labelAttribs.Add(ViewAttributes.VerticalTextAlignmentAttribKey, TextAlignment.Center);

                // The item updater does nothing because a label has no child elements to update.
                ViewElement label = ViewElement.Create<Label>(
                    new LabelFactory(),
                    new LabelUpdater(),
                    new NoOpLabelItemUpdater(),
                    labelAttribs);

                // The capacity of 1 matches the single Content attribute that holds the label.
                var contentAttribs = new AttributesBuilder(1);
                contentAttribs.Add(ViewAttributes.ContentAttribKey, label);

                return ViewElement.Create<ContentView>(
                    new ContentViewFactory(),
                    new ContentViewUpdater(),
                    new NoOpContentViewItemUpdater(),
                    contentAttribs);
            }
        }

        [System.Serializable]
        internal sealed class CollectionViewFactory : FSharpFunc<Unit, CollectionView>
        {
            internal CollectionViewFactory()
            {
            }

            /// <summary>
            /// Each call returns a new CustomCollectionView, so every created element gets its own
            /// control.
            /// </summary>
            public override CollectionView Invoke(Unit unitVar)
            {
                return new CustomCollectionView();
            }
        }

        [System.Serializable]
        internal sealed class CollectionViewUpdater : OptimizedClosures.FSharpFunc<FSharpValueOption<ViewElement>, ViewElement, CollectionView, Unit>
        {
            internal CollectionViewUpdater()
            {
            }

            public override Unit Invoke(FSharpValueOption<ViewElement> prev, ViewElement curr, CollectionView target)
            {
                // Diffing is handed to the grouped items view builder. The null return is how F#
                // Unit is represented in C#.
                ViewBuilders.UpdateGroupableItemsView(prev, curr, target);
                return null;
            }
        }

        [System.Serializable]
        internal sealed class NoOpCollectionItemUpdater : OptimizedClosures.FSharpFunc<int, FSharpValueOption<ViewElement>, ViewElement, object, Unit>
        {
            internal NoOpCollectionItemUpdater()
            {
            }

            /// <summary>
            /// Children of the collection need no per-item updates, so nothing is done.
            /// </summary>
            public override Unit Invoke(int key, FSharpValueOption<ViewElement> prev, ViewElement curr, object target)
            {
                return null;
            }
        }

        [System.Serializable]
        internal sealed class GridFactory : FSharpFunc<Unit, Grid>
        {
            internal GridFactory()
            {
            }

            public override Grid Invoke(Unit unitVar)
            {
                // Each call creates a separate Grid for a new element.
                return new Grid();
            }
        }

        [System.Serializable]
        internal sealed class GridUpdater : OptimizedClosures.FSharpFunc<FSharpValueOption<ViewElement>, ViewElement, Grid, Unit>
        {
            internal GridUpdater()
            {
            }

            public override Unit Invoke(FSharpValueOption<ViewElement> prev, ViewElement curr, Grid target)
            {
                // The previous element is optional. Passing none lets the builder apply every
                // attribute of the current element.
                ViewBuilders.UpdateGrid(prev, curr, target);
                return null;
            }
        }

        [System.Serializable]
        internal sealed class GridAttachedPropertiesUpdater : OptimizedClosures.FSharpFunc<int, FSharpValueOption<ViewElement>, ViewElement, object, Unit>
        {
            internal GridAttachedPropertiesUpdater()
            {
            }

            public override Unit Invoke(int key, FSharpValueOption<ViewElement> prev, ViewElement curr, object target)
            {
                // The key identifies which child of the grid is updated, and the builder applies
                // that child's attached Grid properties.
                ViewBuilders.UpdateGridAttachedProperties(key, prev, curr, target);
                return null;
            }
        }
    }
}

namespace App.Layout
{
    internal static class StickerStoreHost
    {
        /// <summary>
        /// Each event carries a batch of pairs that link a string key to a media file update field.
        /// </summary>
        internal static readonly EventStream<IEnumerable<System.Tuple<string, MediaFileUpdateField>>> MediaUpdatesStream;

        internal static readonly Messenger.ChatPage.Stickers.StickersStorePage.Model StoreModel;

        internal static readonly FSharpAsync<Messenger.ChatPage.Stickers.StickersStorePage.Messages> MessagesWorkflow;

        internal static int Version;

        /// <summary>
        /// The static constructor runs once, before the first access to any member of this class.
        /// </summary>
        static StickerStoreHost()
        {
            MediaUpdatesStream = new EventStream<IEnumerable<System.Tuple<string, MediaFileUpdateField>>>(FSharpOption<bool>.None);
            // The model starts with an empty sticker set array, an empty media dictionary and a
            // zero count, so nothing shows until data arrives.
            StoreModel = new Messenger.ChatPage.Stickers.StickersStorePage.Model(
                new Messenger.ChatPage.Stickers.StickersStorePage.StickerSetModel(new StickerSetEntry[0]),
                new Dictionary<string, MediaFile>(),
                0L);
            // Delay defers the factory until the workflow is started, and each run calls the
            // factory again.
            MessagesWorkflow = ExtraTopLevelOperators.DefaultAsyncBuilder.Delay(
                new Messenger.ChatPage.Stickers.StickersStorePage.MessagesAsyncFactory());
        }
    }
}

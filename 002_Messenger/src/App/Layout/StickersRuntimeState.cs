/*
 * Holds sticker state for the whole process in static fields, all set once by the static
 * constructor before first use. The state is a page-selection event stream, a navigation model
 * that starts empty on the Favourite page, empty sticker collections and a random identifier.
 */
using System;
using System.Collections.Generic;

using Fabulous;
using Microsoft.FSharp.Core;
using MtProto.Api.Scheme.Common;
using MtProto.Api.Scheme.Messages;

using Xamarin.Forms;

using Messenger.ChatPage.Stickers;
using Messenger.Models.Media;


namespace App.Layout
{
    internal static class StickersRuntimeState
    {
        internal static readonly Color YellowColor;

        internal static readonly EventStream<StickersNavigationPanel.SelectedPage> SelectedPageStream;

        internal static readonly StickersNavigationPanel.Model NavigationModel;

        internal static readonly Tuple<long, DocumentEntry>[] StickerDocuments;

        internal static readonly Dictionary<long, MtProto.Api.Scheme.Messages.StickerSet> StickerSetsById;

        internal static readonly long RandomId;

        /// <summary>
        /// This is the only field that is not readonly, so any code with internal access can change
        /// it after initialization.
        /// </summary>
        internal static int StickerCounter;

        static StickersRuntimeState()
        {
            YellowColor = Messenger.Colors.yellow;
            SelectedPageStream = new EventStream<StickersNavigationPanel.SelectedPage>(FSharpOption<bool>.None);
            StickerDocuments = new Tuple<long, DocumentEntry>[0];
            StickerSetsById = new Dictionary<long, MtProto.Api.Scheme.Messages.StickerSet>();
            // The eight random bytes are read as one Int64 from offset 0 in the machine's byte
            // order, and Math.Abs makes the result non-negative.
            RandomId = Math.Abs(BitConverter.ToInt64(Messenger.Core.Core.getRandomBytes(8), 0));
            // The model starts with the empty preview, set and installed collections, a new empty
            // media dictionary, the Favourite page selected, and new view references for the
            // scroll view and stack layout.
            NavigationModel = new StickersNavigationPanel.Model(
                StickersNavigationPanel.emptyPreviews,
                StickersNavigationPanel.emptySets,
                new Dictionary<string, MediaFile>(),
                StickersNavigationPanel.emptyInstalled,
                StickersNavigationPanel.SelectedPage.Favourite,
                new ViewRef<ScrollView>(),
                new ViewRef<StackLayout>());
        }
    }
}

/*
 * Shared static slots behind the chat page's file features: the last registered save, open and
 * picker APIs, each starting as null (F# None), plus one stream for picked-file batches.
 */
using System.Collections.Generic;
using Microsoft.FSharp.Core;
using Messenger.ChatPage;
using UI;

namespace App.Layout {
    internal static class ChatPageState {
        internal static FSharpOption<FileSaveToDownloads.File> LastSavedFile = null;

        internal static FSharpOption<FileOpen.FileOpenApi> LastOpenedFile = null;

        internal static FSharpOption<FilePicker.SendFileApi> LastPickerApi = null;

        /// <summary>
        /// Created once with the type and never replaced; the constructor gets None as its optional
        /// argument.
        /// </summary>
        internal static readonly EventStream<IEnumerable<FilePickerArgs>> FilePickerStream =
            new EventStream<IEnumerable<FilePickerArgs>>((FSharpOption<bool>)null);
    }
}

/*
 * Stores the currently registered file-picking callback in ChatPageState through Current, the same
 * get-and-set pattern as the other chat page file APIs. fileStream returns the single shared
 * EventStream, so code that raises picked-file batches and code that listens for them meet on one
 * instance.
 */
using System;
using System.Collections.Generic;
using Microsoft.FSharp.Core;
using UI;
using App.Layout;

namespace Messenger.ChatPage {
    public static class FilePicker {
        public static FSharpOption<SendFileApi> Current {
            get { return ChatPageState.LastPickerApi; }
            set { ChatPageState.LastPickerApi = value; }
        }

        /// <summary>
        /// This is a getter with no setter, and each call returns the same object.
        /// </summary>
        public static EventStream<IEnumerable<FilePickerArgs>> fileStream {
            get { return ChatPageState.FilePickerStream; }
        }

        [Serializable]
        public sealed class SendFileApi {
            internal FSharpFunc<Unit, Unit> pickFilesFunction;

            public FSharpFunc<Unit, Unit> PickFiles {
                get { return pickFilesFunction; }
            }

            /// <summary>
            /// The callback is stored as given, so PickFiles returns whatever was passed in,
            /// including null.
            /// </summary>
            public SendFileApi(FSharpFunc<Unit, Unit> pickFiles) {
                pickFilesFunction = pickFiles;
            }

            public override string ToString() {
                var format = new PrintfFormat<FSharpFunc<SendFileApi, string>, Unit, string, string, SendFileApi>("%+A");
                return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<SendFileApi, string>>(format).Invoke(this);
            }
        }
    }
}

/*
 * Wraps a callback that takes three strings in a serializable holder. Current reads and writes the
 * shared ChatPageState slot, so a holder set by one caller is what every other reader gets.
 */
using System;
using Microsoft.FSharp.Core;
using App.Layout;

namespace Messenger.ChatPage {
    public static class FileOpen {
        /// <summary>
        /// The setter does no checks, so assigning null (None) clears the registration for all
        /// readers.
        /// </summary>
        public static FSharpOption<FileOpenApi> Current {
            get { return ChatPageState.LastOpenedFile; }
            set { ChatPageState.LastOpenedFile = value; }
        }

        [Serializable]
        public sealed class FileOpenApi {
            /// <summary>
            /// It is set only by the constructor, and OpenLocalFile exposes it read-only to outside
            /// code.
            /// </summary>
            internal FSharpFunc<Tuple<string, string, string>, Unit> openLocalFileFunction;

            public FSharpFunc<Tuple<string, string, string>, Unit> OpenLocalFile {
                get { return openLocalFileFunction; }
            }

            public FileOpenApi(FSharpFunc<Tuple<string, string, string>, Unit> openLocalFile) {
                openLocalFileFunction = openLocalFile;
            }

            public override string ToString() {
                var format = new PrintfFormat<FSharpFunc<FileOpenApi, string>, Unit, string, string, FileOpenApi>("%+A");
                return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<FileOpenApi, string>>(format).Invoke(this);
            }
        }
    }
}

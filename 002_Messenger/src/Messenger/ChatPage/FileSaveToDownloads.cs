/*
 * Holds a curried, asynchronous save function in a serializable wrapper. Current exposes the
 * shared ChatPageState slot that holds it, and a null value means no wrapper is registered.
 */
using System;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using App.Layout;

namespace Messenger.ChatPage {
    public static class FileSaveToDownloads {
        public static FSharpOption<File> Current {
            get { return ChatPageState.LastSavedFile; }
            set { ChatPageState.LastSavedFile = value; }
        }

        [Serializable]
        public sealed class File {
            /// <summary>
            /// Curried: the first argument is a callback taking a double, and the next two
            /// arguments are strings. The result is an FSharpAsync whose Result is Ok or Error,
            /// each carrying a string. Supplying all three arguments only builds the async, which
            /// does nothing until it is run or started.
            /// </summary>
            internal FSharpFunc<FSharpFunc<double, Unit>, FSharpFunc<string, FSharpFunc<string, FSharpAsync<FSharpResult<string, string>>>>> saveToDownloadsFunction;

            public FSharpFunc<FSharpFunc<double, Unit>, FSharpFunc<string, FSharpFunc<string, FSharpAsync<FSharpResult<string, string>>>>> SaveToDownloads {
                get { return saveToDownloadsFunction; }
            }

            /// <summary>
            /// The function is stored as given, with no check on it.
            /// </summary>
            public File(FSharpFunc<FSharpFunc<double, Unit>, FSharpFunc<string, FSharpFunc<string, FSharpAsync<FSharpResult<string, string>>>>> saveToDownloads) {
                saveToDownloadsFunction = saveToDownloads;
            }

            public override string ToString() {
                var format = new PrintfFormat<FSharpFunc<File, string>, Unit, string, string, File>("%+A");
                return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<File, string>>(format).Invoke(this);
            }
        }
    }
}

/*
 * Wires the curried upload function, which takes two strings and yields an async InputFile, once
 * in the static constructor. It does this by passing a client-using function and a client-getting
 * function to UploadInputFileWithClient.
 */
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using MtProto.Api.Scheme.Common;

namespace App.Layout
{
    internal static class UploadSetup
    {
        internal static readonly FSharpFunc<string, FSharpFunc<string, FSharpAsync<InputFile>>> UploadInputFile;

        static UploadSetup()
        {
            FSharpFunc<FSharpFunc<Unit, Messenger.Shared.Client.MessengerClient>, FSharpFunc<FSharpFunc<Messenger.Shared.Client.MessengerClient, FSharpAsync<FSharpResult<bool, string>>>, FSharpAsync<FSharpResult<bool, string>>>> useClient =
                new Messenger.Server.Upload.UseMediaClientFunc();
            FSharpFunc<Unit, Messenger.Shared.Client.MessengerClient> getClient = new Messenger.Server.Upload.GetMediaClientFunc();
            // The order of the arguments matters: the using function comes first and the getter
            // second, to match the constructor's parameters.
            UploadInputFile = new Messenger.Server.Upload.UploadInputFileWithClient(useClient, getClient);
        }
    }
}

using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using MtProto.Api.Scheme.Common;
using MtProto.Api.Scheme.Params;
using MtProto.Api.Scheme.Messages;

namespace MtProto.Client
{
    public static partial class Api
    {
        /// <summary>
        /// Contains definitions of API functions of the messages domain.
        /// </summary>
        public static partial class Messages
        {
            /// <summary>
            /// Set the score of the current user in a game
            /// </summary>
            public static AsyncReqResult<FSharpAsync<MtProto.Api.Scheme.Common.Updates>, RequestError> SetGameScore(FSharpAsync<RpcResult> transport, Messages_SetGameScore req) => CallSync(transport, () => req, obj => Ok(MtProto.Api.Scheme.Common.Updates.decode(obj)));

            /// <summary>
            /// Set the score of the current user in an inline game
            /// </summary>
            public static AsyncReqResult<FSharpAsync<Bool>, RequestError> SetInlineGameScore(FSharpAsync<RpcResult> transport, Messages_SetInlineGameScore req) => CallSync(transport, () => req, obj => Ok(Bool.decode(obj)));

            /// <summary>
            /// Get highscores of a game
            /// </summary>
            public static AsyncReqResult<FSharpAsync<HighScores>, RequestError> GetGameHighScores(FSharpAsync<RpcResult> transport, Messages_GetGameHighScores req) => CallSync(transport, () => req, obj => Ok(HighScores.decode(obj)));

            /// <summary>
            /// Get highscores of a game sent using an inline bot
            /// </summary>
            public static AsyncReqResult<FSharpAsync<HighScores>, RequestError> GetInlineGameHighScores(FSharpAsync<RpcResult> transport, Messages_GetInlineGameHighScores req) => CallSync(transport, () => req, obj => Ok(HighScores.decode(obj)));

            /// <summary>
            /// Get chats in common with a user
            /// </summary>
            public static AsyncReqResult<FSharpAsync<Chats>, RequestError> GetCommonChats(FSharpAsync<RpcResult> transport, Messages_GetCommonChats req) => CallSync(transport, () => req, obj => Ok(Chats.decode(obj)));

            /// <summary>
            /// Returns all chats
            /// </summary>
            public static AsyncReqResult<FSharpAsync<Chats>, RequestError> GetAllChats(FSharpAsync<RpcResult> transport, Messages_GetAllChats req) => CallSync(transport, () => req, obj => Ok(Chats.decode(obj)));

            /// <summary>
            /// Get instant view page
            /// </summary>
            public static AsyncReqResult<FSharpAsync<WebPage>, RequestError> GetWebPage(FSharpAsync<RpcResult> transport, Messages_GetWebPage req) => CallSync(transport, () => req, obj => Ok(WebPage.decode(obj)));

            /// <summary>
            /// Pin/unpin a dialog
            /// </summary>
            public static AsyncReqResult<FSharpAsync<Bool>, RequestError> ToggleDialogPin(FSharpAsync<RpcResult> transport, Messages_ToggleDialogPin req) => CallSync(transport, () => req, obj => Ok(Bool.decode(obj)));

            /// <summary>
            /// Reorder pinned dialogs
            /// </summary>
            public static AsyncReqResult<FSharpAsync<Bool>, RequestError> ReorderPinnedDialogs(FSharpAsync<RpcResult> transport, Messages_ReorderPinnedDialogs req) => CallSync(transport, () => req, obj => Ok(Bool.decode(obj)));

            /// <summary>
            /// Get pinned dialogs
            /// </summary>
            public static AsyncReqResult<FSharpAsync<PeerDialogs>, RequestError> GetPinnedDialogs(FSharpAsync<RpcResult> transport, Messages_GetPinnedDialogs req) => CallSync(transport, () => req, obj => Ok(PeerDialogs.decode(obj)));

            /// <summary>
            /// Answer a bot's shipping query. Unlike the other calls in this class, this one passes
            /// CallSync only the transport and a request factory, with no decode function, so its
            /// result carries Unit rather than a value decoded from the reply. To read something
            /// back from the server, it would need the three-argument form and a matching decoder.
            /// The return type would also have to change, so that it agrees with whatever that
            /// decoder produces. The factory closes over req and returns the same instance each
            /// time it is invoked. Any change made to req after this call is therefore seen by
            /// every later invocation of the factory. Callers should not mutate or reuse the
            /// request object while the call is still pending.
            /// </summary>
            public static AsyncReqResult<FSharpAsync<Unit>, RequestError> SetBotShippingResults(FSharpAsync<RpcResult> transport, Messages_SetBotShippingResults req) => CallSync(transport, () => req);
        }
    }
}

/*
 * Searches the current client's messages with a phone-call filter from a given offset, turns the
 * returned messages into Call values, and hands the batch to call storage and to the event
 * stream's subscribers. MissedCallHistoryWorkflow builds and sends the request, then binds
 * MessagesResponseHandler to its result. The handler runs only when the returned async is itself
 * run.
 */
using System.Collections.Generic;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using MtProto.Api.Scheme.Common;
using Messenger.Shared.Storage.Types;
using MessagesResult = MtProto.Api.Scheme.Messages.Messages;
using MessagesApi = MtProto.Client.Api.Messages;
using RequestError = MtProto.Client.Client.RequestError;

namespace Messenger.Storage
{
    public static partial class MessageStorage
    {
        private static FSharpAsync<Unit> MissedCallHistoryWorkflow(int offset, EventStream<IEnumerable<Call>> stream)
        {
            MessagesFilter callsFilter = MessagesFilter.NewInputMessagesFilterPhoneCalls(new InputMessagesFilterPhoneCalls(true));

            var request = MessagesApi.search(InputPeer.InputPeerEmpty, string.Empty, null, callsFilter, 0, 10000, offset, 0, 30, 0, 0, 0);
            FSharpAsync<FSharpResult<MessagesResult, RequestError>> computation =
                MtProto.Client.Client.Request.executeAsync(Messenger.Shared.Client.current, request);

            // The handler runs after the request completes and receives either the response or a
            // RequestError.
            return ExtraTopLevelOperators.DefaultAsyncBuilder.Bind(
                computation,
                FSharpFunc<FSharpResult<MessagesResult, RequestError>, FSharpAsync<Unit>>.FromConverter(
                    r => MessagesResponseHandler(stream, r)));
        }

        private static FSharpAsync<Unit> MessagesResponseHandler(EventStream<IEnumerable<Call>> stream, FSharpResult<MessagesResult, RequestError> result)
        {
            // Errors and response kinds other than entry or slice leave this empty, so subscribers
            // still receive an empty batch.
            IEnumerable<Call> calls = SeqModule.Empty<Call>();

            if (result.IsOk)
            {
                if (result.ResultValue is MessagesResult.MessagesEntry entry)
                {
                    // Choose keeps only the messages the mapper turns into a call and drops the
                    // rest.
                    calls = SeqModule.Choose(
                        new CallMapperEntry(),
                        entry.Item.Messages);
                }
                else if (result.ResultValue is MessagesResult.MessagesSlice slice)
                {
                    calls = SeqModule.Choose(
                        new CallMapperSlice(),
                        slice.Item.Messages);
                }
            }

            // Storage is started in the background and not awaited, so subscribers may see the
            // batch before it is saved.
            FSharpAsync.Start(Messenger.Shared.Storage.Calls.addBatchAsync(calls), null);
            stream.Pub(calls);

            return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
        }
    }
}

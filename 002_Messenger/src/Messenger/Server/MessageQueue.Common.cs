using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Microsoft.FSharp.Core;
using Messenger.Shared.MessageQueue;
using MtProto.Api.Scheme.Common;

namespace Messenger.Server
{
    /// <summary>What the message queue's parts share: the cancellation of each queued message and the ids of a queue item.</summary>
    [CompilationMapping(SourceConstructFlags.Module)]
    public static class QueuesCommon
    {
        /// <summary>Random id of a queued message -> (its peer, the source that cancels its sending).</summary>
        public static readonly System.Collections.Concurrent.ConcurrentDictionary<long, Tuple<long, CancellationTokenSource>> messageCts =
            new System.Collections.Concurrent.ConcurrentDictionary<long, Tuple<long, CancellationTokenSource>>();

        /// <summary>The random ids of the messages a queue item sends (an edit: the edited message's id).</summary>
        public static IEnumerable<long> getQueueItemIds(QueueItemType item)
        {
            switch (item)
            {
                case QueueItemType.SendMessage x: return new[] { x.Item.RandomId };
                case QueueItemType.SendMedia x: return new[] { x.Item.RandomId };
                case QueueItemType.SendMultiMedia x: return x.Item.MultiMedia.Select(m => m.RandomId).ToArray();
                case QueueItemType.ForwardMessages x: return x.Item1.RandomId;
                case QueueItemType.ForwardMessagesWithText x: return x.Item.SelectMany(getQueueItemIds).ToArray();
                case QueueItemType.SendSticker x: return new[] { x.Item1.RandomId };
                case QueueItemType.EditMessage x: return new[] { (long)x.Item1.Id };
                case QueueItemType.SendMessageDate x: return new[] { x.Item1.RandomId };
                default: return new long[0];
            }
        }

        /// <summary>Whether the item carries a file still to be uploaded before it can be sent.</summary>
        public static bool isUploadingRequired(QueueItemType item) => item switch
        {
            QueueItemType.SendMedia x => isUploaded(x.Item.Media),
            QueueItemType.SendMultiMedia x => x.Item.MultiMedia.Any(m => isUploaded(m.Media)),
            QueueItemType.EditMessage x => x.Item1.Media != null && isUploaded(x.Item1.Media.Value),
            _ => false,
        };

        static bool isUploaded(InputMedia media) => media is InputMedia.InputMediaUploadedPhoto || media is InputMedia.InputMediaUploadedDocument;
    }

    /// <summary>Lookups in a ConcurrentDictionary as options.</summary>
    [CompilationMapping(SourceConstructFlags.Module)]
    public static class ConcurrentDictionary
    {
        public static FSharpOption<V> tryFind<K, V>(K key, System.Collections.Concurrent.ConcurrentDictionary<K, V> dict) =>
            dict.TryGetValue(key, out var v) ? FSharpOption<V>.Some(v) : null;
    }
}

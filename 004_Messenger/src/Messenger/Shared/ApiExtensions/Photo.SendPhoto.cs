using System;
using Microsoft.FSharp.Collections;

namespace Messenger.Shared.ApiExtensions
{
    using MessageEntity = MtProto.Api.Scheme.Common.MessageEntity;

    public static partial class MediaApi
    {
        public static partial class Photo
        {
            public static partial class SendAlbum
            {
                /// <summary>One album item: a fresh random id, no caption, no entities.</summary>
                internal static SendPhoto createItem(long photoId, long accessHash) =>
                    new SendPhoto(Math.Abs(BitConverter.ToInt64(Messenger.Core.Core.getRandomBytes(8), 0)), photoId, accessHash, string.Empty, FSharpList<MessageEntity>.Empty);
            }

            public static class SendPhotoModule
            {
                /// <summary>A single photo with a fresh random id and the caption (no entities).</summary>
                public static SendPhoto create(long photoId, long accessHash, string caption) =>
                    new SendPhoto(Math.Abs(BitConverter.ToInt64(Messenger.Core.Core.getRandomBytes(8), 0)), photoId, accessHash, caption, FSharpList<MessageEntity>.Empty);
            }
        }
    }
}

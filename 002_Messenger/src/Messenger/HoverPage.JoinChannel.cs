using System;
using Microsoft.FSharp.Core;
using MtProto.Api.Scheme.Common;

namespace Messenger
{
    public abstract partial class HoverPage
    {
        public static HoverPage NewJoinChannel(Tuple<ChatInviteEntry, string, FSharpFunc<long, Unit>> item) => new JoinChannel(item);

        /// <summary>
        /// The invite, its hash and what runs once the channel is joined.
        /// </summary>
        public sealed class JoinChannel : HoverPage
        {
            public readonly Tuple<ChatInviteEntry, string, FSharpFunc<long, Unit>> item;

            internal JoinChannel(Tuple<ChatInviteEntry, string, FSharpFunc<long, Unit>> item) : base(Tags.JoinChannel)
            {
                this.item = item;
            }
        }
    }
}

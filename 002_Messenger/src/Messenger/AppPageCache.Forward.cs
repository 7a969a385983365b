/*
 * Builds the forward hover page: a fresh ForwardPage model seeded from the chosen messages and the
 * done callback runs on its own loop, whose start calls ForwardPage.init with those same values
 * and the loop's dispatch.
 */
using System;
using System.Collections.Generic;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using MtProto.Api.Scheme.Common;
using DialogMessage = Messenger.Shared.SystemTypes.DialogMessage;

namespace Messenger
{
    public static partial class AppPageCache
    {
        /// <summary>
        /// The forward page over a chat: the messages to forward and what runs once they are sent.
        /// </summary>
        static partial void createForwardHover(HoverPage page, ref HoverPageModel model)
        {
            HoverPage.Forward forward = (HoverPage.Forward)page;
            // ListModule.Head throws ArgumentException on an empty list, so forward.messages needs
            // at least one message; the first one's Peer seeds the model, and every collection and
            // ref cell starts empty or false.
            ForwardPage.Model initial = new ForwardPage.Model(forward.messages, 0.0, new Fabulous.ViewRef<global::Xamarin.Forms.PancakeView.PancakeView>(),
                ListModule.Head(forward.messages).Peer, new Dictionary<long, int>(), string.Empty, string.Empty, new Dictionary<int, UserStatus>(),
                FSharpList<ForwardPage.ForwardToPeer>.Empty, FSharpList<ForwardPage.ForwardToPeer>.Empty, new FSharpRef<bool>(false),
                Models.ChatsInfoPage.SearchStatus.Disabled, true, forward.doneFn, new FSharpRef<bool>(false), new HashSet<long>());
            // The loop is named "HoverPage/forward"; null passes None as onClose.
            model = CreateLoopHoverPageModel<ForwardPage.Model, ForwardPage.Message>(
                "forward",
                initial,
                FuncConvert.FromFunc((ForwardPage.Message msg) => FuncConvert.FromFunc((ForwardPage.Model m) => ForwardPage.update(msg, m))),
                ForwardPage.view,
                d => ForwardPage.init(forward.messages, forward.doneFn, d),
                null);
        }
    }
}

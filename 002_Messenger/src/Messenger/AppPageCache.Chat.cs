using System;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using ChatMessage = Messenger.ChatPage.Model.Message;
using ChatModel = Messenger.Models.ChatPage.Model;

namespace Messenger
{
    public static partial class AppPageCache
    {
        /// <summary>
        /// A chat (ChatPage) from the model it was opened with: once its loop runs it loads the
        /// history (InitContext).
        /// </summary>
        static partial void createChatPage(AppPage page, ref PageModel model)
        {
            ChatModel initial = ((AppPage.Chat)page).item;
            // Navigation runs no init for a pushed page, so the chat starts as soon as its page is made; a later init doesn't start it twice.
            bool started = false;
            model = CreateLoopPageModel<ChatModel, ChatMessage>(
                page,
                initial,
                FuncConvert.FromFunc((ChatMessage msg) => FuncConvert.FromFunc((ChatModel m) => ChatPage.ChatPage.update(msg, m))),
                ChatPage.ChatPage.view,
                d => Tuple.Create(
                    started ? FSharpList<FSharpFunc<FSharpFunc<ChatMessage, Unit>, Unit>>.Empty : FSharpList<FSharpFunc<FSharpFunc<ChatMessage, Unit>, Unit>>.Cons(
                        FuncConvert.FromAction((FSharpFunc<ChatMessage, Unit> dispatch) => { started = true; dispatch.Invoke(ChatMessage.NewInitContext(initial.peerInfo, initial.peerData)); }),
                        FSharpList<FSharpFunc<FSharpFunc<ChatMessage, Unit>, Unit>>.Empty),
                    FSharpList<IDisposable>.Empty),
                null);
            model.init.Invoke(null);
        }
    }
}

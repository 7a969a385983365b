/*
 * Builds the asynchronous steps that, once media yields a server file id and access hash, look up
 * the file link stored under a temporary id, delete that temporary entry and store the link again
 * with a server reference attached. Each step is an F# function object. The Bind classes pair a
 * storage computation with the step that consumes its result, so control runs ApplyMediaFileLink,
 * then the lookup, then RemoveTemporaryLinkStep, then the removal, then FileLinkSaver. A second
 * group of classes resolves notification settings for a user or a group from their full data,
 * falls back to stored defaults, and returns a triple of options.
 */
using System;
using System.Diagnostics;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using MtProto.Api.Scheme.Common;

namespace Messenger {
  public static partial class Update {
    internal sealed partial class FileLinkSaver : FSharpFunc<Microsoft.FSharp.Core.Unit,FSharpAsync<Microsoft.FSharp.Core.Unit>> {
      /// <summary>
      /// Runs as the continuation bound after the temporary entry has been removed, so any save
      /// here happens strictly after that removal.
      /// </summary>
      public override FSharpAsync<Microsoft.FSharp.Core.Unit> Invoke(Microsoft.FSharp.Core.Unit unitVar) {
        Messenger.Shared.Storage.Types.FileLink currentLink = this.fileLink;
        // A link that already has a server reference is left as it is and nothing is written; only
        // a link without one gets the new server id and access hash.
        if (currentLink.ServerLink == null) {
          // Rebuilds the link with Id, Uri, Md5Hash, Name and FileLinkType taken from the current
          // one. For example, a link with no ServerLink, serverId 5 and accessHash 9 becomes the
          // same link with ServerLink(5, 9).
          Messenger.Shared.Storage.Types.FileLink updatedLink = new Messenger.Shared.Storage.Types.FileLink(currentLink.Id, currentLink.Uri, currentLink.Md5Hash, currentLink.Name, currentLink.FileLinkType, FSharpOption<Messenger.Shared.Storage.Types.ServerLink>.Some(new Messenger.Shared.Storage.Types.ServerLink(this.serverId, this.accessHash)));
          // Ignore discards the FileLink that addAsync yields so the chain stays unit-typed.
          // MakeAsync only wraps the work, so nothing is stored until the surrounding async is
          // started.
          return AsyncPrimitives.MakeAsync<Microsoft.FSharp.Core.Unit>(new BindSavedLinkStep(FSharpAsync.Ignore<Messenger.Shared.Storage.Types.FileLink>(Messenger.Shared.Storage.FileLink.addAsync(updatedLink)),new ReturnAfterSaveStep()));
        }
        // Zero is an async that completes with unit at once, so this branch ends the chain without
        // touching storage.
        return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
      }
    }

    /// <summary>
    /// Sequences a unit-returning storage call before a step that takes unit. Invoke hands the
    /// activation to Bind, which runs computation, passes its result to binder and continues ctxt
    /// with the async that binder returns. Here it orders the temporary-entry removal before
    /// FileLinkSaver.
    /// </summary>
    [Serializable]
    internal sealed class BindAsyncStep : FSharpFunc<AsyncActivation<Microsoft.FSharp.Core.Unit>, AsyncReturn> {
      [DebuggerNonUserCode]
      internal BindAsyncStep(FSharpAsync<Microsoft.FSharp.Core.Unit> computation, FSharpFunc<Microsoft.FSharp.Core.Unit, FSharpAsync<Microsoft.FSharp.Core.Unit>> binder) {
        this.computation = computation;
        this.binder = binder;
      }
      /// <summary>
      /// The async that runs first; its unit result is what binder receives.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public FSharpAsync<Microsoft.FSharp.Core.Unit> computation;

      /// <summary>
      /// Produces the async that continues once computation has finished.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public FSharpFunc<Microsoft.FSharp.Core.Unit, FSharpAsync<Microsoft.FSharp.Core.Unit>> binder;

      public override AsyncReturn Invoke(AsyncActivation<Microsoft.FSharp.Core.Unit> ctxt) {
        return AsyncPrimitives.Bind<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.Unit>(ctxt, this.computation, this.binder);
      }
    }

    /// <summary>
    /// Consumes the result of the temporary-id lookup. When a link was found, it deletes the
    /// temporary entry and then saves the link with its server reference.
    /// </summary>
    [Serializable]
    internal sealed class RemoveTemporaryLinkStep : FSharpFunc<FSharpOption<Messenger.Shared.Storage.Types.FileLink>, FSharpAsync<Microsoft.FSharp.Core.Unit>> {
      [DebuggerNonUserCode]
      internal RemoveTemporaryLinkStep(long id, long serverId, long accessHash) {
        this.id = id;
        this.serverId = serverId;
        this.accessHash = accessHash;
      }
      /// <summary>
      /// Temporary id, used for the removal just as it was used for the lookup.
      /// </summary>
      public long id;

      /// <summary>
      /// Server file id passed on to FileLinkSaver together with accessHash.
      /// </summary>
      public long serverId;

      public long accessHash;

      public override FSharpAsync<Microsoft.FSharp.Core.Unit> Invoke(FSharpOption<Messenger.Shared.Storage.Types.FileLink> fileLinkOption) {
        // An F# None option is represented as null, so a lookup that found nothing skips both the
        // removal and the save.
        if (fileLinkOption != null) {
          FSharpOption<Messenger.Shared.Storage.Types.FileLink> storedLink = fileLinkOption;
          // storedLink.Value is read only in this branch, where the option is known to hold a
          // value. The removal is the bound computation, so it finishes before FileLinkSaver is
          // invoked.
          return AsyncPrimitives.MakeAsync<Microsoft.FSharp.Core.Unit>(new BindAsyncStep(Messenger.Shared.Storage.FileLink.removeTemporaryByIdAsync(this.id), new FileLinkSaver(this.serverId, this.accessHash, storedLink.Value)));
        }
        // No stored link: returns an async that completes immediately with unit.
        return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
      }
    }

    /// <summary>
    /// Same bind pattern as BindAsyncStep, except that the computation yields an optional FileLink
    /// for the binder to inspect.
    /// </summary>
    [Serializable]
    internal sealed class BindFileLinkLookup : FSharpFunc<AsyncActivation<Microsoft.FSharp.Core.Unit>, AsyncReturn> {
      [DebuggerNonUserCode]
      internal BindFileLinkLookup(FSharpAsync<FSharpOption<Messenger.Shared.Storage.Types.FileLink>> computation, FSharpFunc<FSharpOption<Messenger.Shared.Storage.Types.FileLink>, FSharpAsync<Microsoft.FSharp.Core.Unit>> binder) {
        this.computation = computation;
        this.binder = binder;
      }
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public FSharpAsync<FSharpOption<Messenger.Shared.Storage.Types.FileLink>> computation;

      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public FSharpFunc<FSharpOption<Messenger.Shared.Storage.Types.FileLink>, FSharpAsync<Microsoft.FSharp.Core.Unit>> binder;

      public override AsyncReturn Invoke(AsyncActivation<Microsoft.FSharp.Core.Unit> ctxt) {
        return AsyncPrimitives.Bind<Microsoft.FSharp.Core.Unit, FSharpOption<Messenger.Shared.Storage.Types.FileLink>>(ctxt, this.computation, this.binder);
      }
    }

    /// <summary>
    /// Entry step of the chain, which captures an id and optional media and builds the lookup,
    /// removal and save sequence from them.
    /// </summary>
    [Serializable]
    internal sealed class ApplyMediaFileLink : FSharpFunc<Microsoft.FSharp.Core.Unit,FSharpAsync<Microsoft.FSharp.Core.Unit>> {
      [DebuggerNonUserCode]
      internal ApplyMediaFileLink(long id, FSharpOption<MessageMedia> media) {
        this.id = id;
        this.media = media;
      }
      public long id;

      public FSharpOption<MessageMedia> media;

      public override FSharpAsync<Microsoft.FSharp.Core.Unit> Invoke(Microsoft.FSharp.Core.Unit unitVar) {
        FSharpOption<MessageMedia> mediaOption = this.media;
        // tryGetMediaFileIds is called only when media is present. A None media and media without
        // file ids both leave fileIdA as None.
        FSharpOption<Tuple<long, long>> fileIdA = mediaOption == null ? null : Update.tryGetMediaFileIds(mediaOption, null);
        if (fileIdA != null) {
          FSharpOption<Tuple<long, long>> fileIdOption = fileIdA;
          // Item1 of the pair is used as the server id and Item2 as the access hash; both go
          // unchanged to RemoveTemporaryLinkStep.
          long serverId = fileIdOption.Value.Item1;
          long accessHash = fileIdOption.Value.Item2;
          // Looks up the link under the same id that RemoveTemporaryLinkStep later removes, so the
          // lookup must complete before the removal.
          return AsyncPrimitives.MakeAsync<Microsoft.FSharp.Core.Unit>(new BindFileLinkLookup(Messenger.Shared.Storage.FileLink.getFileLinkByTemporaryIdAsync(this.id), new RemoveTemporaryLinkStep(this.id, serverId, accessHash)));
        }
        // Without file ids there is nothing to attach, so the step completes at once and no
        // storage call is made.
        return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
      }
    }

    /// <summary>
    /// Predicate that returns true only for the one peer id it captured, wherever a function from
    /// long to bool is expected.
    /// </summary>
    [Serializable]
    internal sealed class PeerMatcher : FSharpFunc<long, bool> {
      [DebuggerNonUserCode]
      internal PeerMatcher(long peer) {
        this.peer = peer;
      }
      public long peer;

      public override bool Invoke(long y) {
        return this.peer == y;
      }
    }
  }
}

namespace Messenger {
  public static partial class Update {
    /// <summary>
    /// Completes the waiting activation with the triple it was built with and does no other work;
    /// ReturnGroupSettings and ReturnChannelSettings behave the same way.
    /// </summary>
    [Serializable]
    internal sealed class ReturnUserSettings : FSharpFunc<AsyncActivation<Tuple<FSharpOption<Messenger.Shared.Storage.Types.Notification.MessageSettings>, FSharpOption<System.Int32>, FSharpOption<System.Int32>>>, AsyncReturn> {
      [DebuggerNonUserCode]
      internal ReturnUserSettings(Tuple<FSharpOption<Messenger.Shared.Storage.Types.Notification.MessageSettings>, FSharpOption<System.Int32>, FSharpOption<System.Int32>> value) {
        this.value = value;
      }
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public Tuple<FSharpOption<Messenger.Shared.Storage.Types.Notification.MessageSettings>, FSharpOption<System.Int32>, FSharpOption<System.Int32>> value;

      public override AsyncReturn Invoke(AsyncActivation<Tuple<FSharpOption<Messenger.Shared.Storage.Types.Notification.MessageSettings>, FSharpOption<System.Int32>, FSharpOption<System.Int32>>> ctxt) {
        return ctxt.OnSuccess(this.value);
      }
    }

    /// <summary>
    /// Turns the result of a full-user lookup into notification settings. It uses the user's own
    /// notify settings when full data exists, and otherwise the stored user default.
    /// </summary>
    [Serializable]
    internal sealed class UserNotifySettingsLoader : FSharpFunc<FSharpOption<Messenger.Shared.Storage.UsersFull.UserFullData>,FSharpAsync<Tuple<FSharpOption<Messenger.Shared.Storage.Types.Notification.MessageSettings>, FSharpOption<System.Int32>, FSharpOption<System.Int32>>>> {
      [DebuggerNonUserCode]
      internal UserNotifySettingsLoader(Messenger.Shared.Storage.Types.Notification.Settings settings) {
        this.settings = settings;
      }
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public Messenger.Shared.Storage.Types.Notification.Settings settings;

      public override FSharpAsync<Tuple<FSharpOption<Messenger.Shared.Storage.Types.Notification.MessageSettings>, FSharpOption<System.Int32>, FSharpOption<System.Int32>>> Invoke(FSharpOption<Messenger.Shared.Storage.UsersFull.UserFullData> userFull) {
        // A missing full-user record (None, so null) falls back to settings.User. When the record
        // exists, its NotifySettings are converted by toMessageSettings with true as the second
        // argument.
        Messenger.Shared.Storage.Types.Notification.MessageSettings messageSettings = userFull != null ? Update.toMessageSettings(userFull.Value.UserFull.NotifySettings, true) : this.settings.User;
        // The result is always (Some settings, None, None); both integer slots stay empty for a
        // user.
        return AsyncPrimitives.MakeAsync<Tuple<FSharpOption<Messenger.Shared.Storage.Types.Notification.MessageSettings>, FSharpOption<System.Int32>, FSharpOption<System.Int32>>>(new ReturnUserSettings(new Tuple<FSharpOption<Messenger.Shared.Storage.Types.Notification.MessageSettings>, FSharpOption<System.Int32>, FSharpOption<System.Int32>>(FSharpOption<Messenger.Shared.Storage.Types.Notification.MessageSettings>.Some(messageSettings),null,null)));
      }
    }

    /// <summary>
    /// Binds the full-user lookup into UserNotifySettingsLoader, so the user settings are computed
    /// only after that lookup completes.
    /// </summary>
    [Serializable]
    internal sealed class BindUserFullSettings : FSharpFunc<AsyncActivation<Tuple<FSharpOption<Messenger.Shared.Storage.Types.Notification.MessageSettings>, FSharpOption<System.Int32>, FSharpOption<System.Int32>>>, AsyncReturn> {
      [DebuggerNonUserCode]
      internal BindUserFullSettings(FSharpAsync<FSharpOption<Messenger.Shared.Storage.UsersFull.UserFullData>> computation, FSharpFunc<FSharpOption<Messenger.Shared.Storage.UsersFull.UserFullData>, FSharpAsync<Tuple<FSharpOption<Messenger.Shared.Storage.Types.Notification.MessageSettings>, FSharpOption<System.Int32>, FSharpOption<System.Int32>>>> binder) {
        this.computation = computation;
        this.binder = binder;
      }
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public FSharpAsync<FSharpOption<Messenger.Shared.Storage.UsersFull.UserFullData>> computation;

      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public FSharpFunc<FSharpOption<Messenger.Shared.Storage.UsersFull.UserFullData>, FSharpAsync<Tuple<FSharpOption<Messenger.Shared.Storage.Types.Notification.MessageSettings>, FSharpOption<System.Int32>, FSharpOption<System.Int32>>>> binder;

      public override AsyncReturn Invoke(AsyncActivation<Tuple<FSharpOption<Messenger.Shared.Storage.Types.Notification.MessageSettings>, FSharpOption<System.Int32>, FSharpOption<System.Int32>>> ctxt) {
        return AsyncPrimitives.Bind<Tuple<FSharpOption<Messenger.Shared.Storage.Types.Notification.MessageSettings>, FSharpOption<System.Int32>, FSharpOption<System.Int32>>, FSharpOption<Messenger.Shared.Storage.UsersFull.UserFullData>>(ctxt, this.computation, this.binder);
      }
    }

    /// <summary>
    /// Wraps the finished group triple so it can be returned as an async result.
    /// </summary>
    [Serializable]
    internal sealed class ReturnGroupSettings : FSharpFunc<AsyncActivation<Tuple<FSharpOption<Messenger.Shared.Storage.Types.Notification.MessageSettings>, FSharpOption<System.Int32>, FSharpOption<System.Int32>>>, AsyncReturn> {
      [DebuggerNonUserCode]
      internal ReturnGroupSettings(Tuple<FSharpOption<Messenger.Shared.Storage.Types.Notification.MessageSettings>, FSharpOption<System.Int32>, FSharpOption<System.Int32>> value) {
        this.value = value;
      }
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public Tuple<FSharpOption<Messenger.Shared.Storage.Types.Notification.MessageSettings>, FSharpOption<System.Int32>, FSharpOption<System.Int32>> value;

      public override AsyncReturn Invoke(AsyncActivation<Tuple<FSharpOption<Messenger.Shared.Storage.Types.Notification.MessageSettings>, FSharpOption<System.Int32>, FSharpOption<System.Int32>>> ctxt) {
        return ctxt.OnSuccess(this.value);
      }
    }

    /// <summary>
    /// Group counterpart of UserNotifySettingsLoader. It takes an optional ChatFull and also
    /// records the chat id in the result.
    /// </summary>
    [Serializable]
    internal sealed class GroupNotifySettingsLoader : FSharpFunc<FSharpOption<ChatFull>,FSharpAsync<Tuple<FSharpOption<Messenger.Shared.Storage.Types.Notification.MessageSettings>, FSharpOption<System.Int32>, FSharpOption<System.Int32>>>> {
      [DebuggerNonUserCode]
      internal GroupNotifySettingsLoader(Messenger.Shared.Storage.Types.Notification.Settings settings, System.Int32 chatId) {
        this.settings = settings;
        this.chatId = chatId;
      }
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public Messenger.Shared.Storage.Types.Notification.Settings settings;

      /// <summary>
      /// Chat id that is placed in the second slot of the returned triple.
      /// </summary>
      public System.Int32 chatId;

      public override FSharpAsync<Tuple<FSharpOption<Messenger.Shared.Storage.Types.Notification.MessageSettings>, FSharpOption<System.Int32>, FSharpOption<System.Int32>>> Invoke(FSharpOption<ChatFull> chatFull) {
        // Only the ChatFullEntry case supplies notify settings. None, or any other ChatFull case,
        // falls back to settings.Group.
        Messenger.Shared.Storage.Types.Notification.MessageSettings messageSettings = chatFull != null && chatFull.Value is ChatFull.ChatFullEntry fullEntry ? Update.toMessageSettings(fullEntry.Item.NotifySettings, true) : this.settings.Group;
        // For example, chatId 42 with no full data gives (Some settings.Group, Some 42, None),
        // where the first value is the group default held by this loader. The third slot is always
        // None here.
        return AsyncPrimitives.MakeAsync<Tuple<FSharpOption<Messenger.Shared.Storage.Types.Notification.MessageSettings>, FSharpOption<System.Int32>, FSharpOption<System.Int32>>>(new ReturnGroupSettings(new Tuple<FSharpOption<Messenger.Shared.Storage.Types.Notification.MessageSettings>, FSharpOption<System.Int32>, FSharpOption<System.Int32>>(FSharpOption<Messenger.Shared.Storage.Types.Notification.MessageSettings>.Some(messageSettings),FSharpOption<System.Int32>.Some(chatId),null)));
      }
    }

    /// <summary>
    /// Binds the optional ChatFull lookup into GroupNotifySettingsLoader, so the group settings
    /// wait for that lookup.
    /// </summary>
    [Serializable]
    internal sealed class BindGroupFull : FSharpFunc<AsyncActivation<Tuple<FSharpOption<Messenger.Shared.Storage.Types.Notification.MessageSettings>, FSharpOption<System.Int32>, FSharpOption<System.Int32>>>, AsyncReturn> {
      [DebuggerNonUserCode]
      internal BindGroupFull(FSharpAsync<FSharpOption<ChatFull>> computation, FSharpFunc<FSharpOption<ChatFull>, FSharpAsync<Tuple<FSharpOption<Messenger.Shared.Storage.Types.Notification.MessageSettings>, FSharpOption<System.Int32>, FSharpOption<System.Int32>>>> binder) {
        this.computation = computation;
        this.binder = binder;
      }
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public FSharpAsync<FSharpOption<ChatFull>> computation;

      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public FSharpFunc<FSharpOption<ChatFull>, FSharpAsync<Tuple<FSharpOption<Messenger.Shared.Storage.Types.Notification.MessageSettings>, FSharpOption<System.Int32>, FSharpOption<System.Int32>>>> binder;

      public override AsyncReturn Invoke(AsyncActivation<Tuple<FSharpOption<Messenger.Shared.Storage.Types.Notification.MessageSettings>, FSharpOption<System.Int32>, FSharpOption<System.Int32>>> ctxt) {
        return AsyncPrimitives.Bind<Tuple<FSharpOption<Messenger.Shared.Storage.Types.Notification.MessageSettings>, FSharpOption<System.Int32>, FSharpOption<System.Int32>>, FSharpOption<ChatFull>>(ctxt, this.computation, this.binder);
      }
    }

    /// <summary>
    /// Same immediate-return step as ReturnUserSettings, used for the channel settings triple.
    /// </summary>
    [Serializable]
    internal sealed class ReturnChannelSettings : FSharpFunc<AsyncActivation<Tuple<FSharpOption<Messenger.Shared.Storage.Types.Notification.MessageSettings>, FSharpOption<System.Int32>, FSharpOption<System.Int32>>>, AsyncReturn> {
      [DebuggerNonUserCode]
      internal ReturnChannelSettings(Tuple<FSharpOption<Messenger.Shared.Storage.Types.Notification.MessageSettings>, FSharpOption<System.Int32>, FSharpOption<System.Int32>> value) {
        this.value = value;
      }
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public Tuple<FSharpOption<Messenger.Shared.Storage.Types.Notification.MessageSettings>, FSharpOption<System.Int32>, FSharpOption<System.Int32>> value;

      public override AsyncReturn Invoke(AsyncActivation<Tuple<FSharpOption<Messenger.Shared.Storage.Types.Notification.MessageSettings>, FSharpOption<System.Int32>, FSharpOption<System.Int32>>> ctxt) {
        return ctxt.OnSuccess(this.value);
      }
    }

    [Serializable]
    internal sealed partial class ChannelNotifySettingsLoader : FSharpFunc<FSharpOption<ChatFull>,FSharpAsync<Tuple<FSharpOption<Messenger.Shared.Storage.Types.Notification.MessageSettings>, FSharpOption<System.Int32>, FSharpOption<System.Int32>>>> {
      /// <summary>
      /// Stored notification defaults, held here in the same way the user and group loaders hold
      /// theirs.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public Messenger.Shared.Storage.Types.Notification.Settings settings;

      /// <summary>
      /// Channel id held alongside the settings for the channel case.
      /// </summary>
      public System.Int32 channelId;
    }
  }
}

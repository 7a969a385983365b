/*
 * Builds the async chain that starts a group call from the chat page, written out as F# async
 * closures. RequestVideoCallPermission asks for VideoCall, RequestRecordVoicePermission then asks
 * for RecordVoice, and RecordVoicePermissionContinuation checks both results. Only when both are
 * Ok does it load the user's own peer data and pass it to GroupCallNavigation, which yields a
 * Navigate message to the group call page. Each step returns an FSharpAsync made with
 * AsyncPrimitives.MakeAsync, and the bind classes join one async to the next step through
 * AsyncPrimitives.Bind. Several small classes only complete with a fixed option, and
 * SetUserConfirmation writes a flag into a shared ref cell.
 */
using System;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using Message = Messenger.ChatPage.Model.Message;
using PeerData = Messenger.Shared.Storage.Types.PeerData;
using Permissions = Messenger.Platform.Permissions;
using PermissionResult = Microsoft.FSharp.Core.FSharpResult<Microsoft.FSharp.Core.Unit, Messenger.Platform.Permissions.RequestError>;

namespace Messenger.ChatPage
{
    using PageModel = Messenger.Models.ChatPage.Model;
	public static partial class ChatPage
	{
		internal sealed partial class GroupCallNavigation : FSharpFunc<FSharpOption<PeerData>, FSharpAsync<FSharpOption<Message>>>
		{
			/// <summary>
			/// Turns the looked-up own peer into the result: Some peer gives Some Navigate to the
			/// group call page, and None gives None.
			/// </summary>
			public override FSharpAsync<FSharpOption<Message>> Invoke(FSharpOption<PeerData> selfPeer)
			{
				FSharpOption<Message> result;
				if (selfPeer != null)
				{
					var peer = selfPeer.Value;
					var username = peer.Username;
					var title = peer.Title;
					// Username is used when present. Fullname is the fallback only when Username
					// is None.
					var name = OptionModule.DefaultValue(title.Fullname, username);
					// The page is keyed by the chat id of the captured page model and titled with
					// the chosen name.
					var navigate = Message.NewNavigate(AppPage.NewGroupCallPage(model.chatId, name), false);
					result = FSharpOption<Message>.Some(navigate);
					// Each branch wraps its option in its own return closure, so the async
					// completes with that value.
					return AsyncPrimitives.MakeAsync(new ReturnGroupCallMessage(result));
				}
				// An F# None option is null, so a missing peer completes the async with no
				// message.
				result = null;
				return AsyncPrimitives.MakeAsync(new ReturnNoGroupCallMessage(result));
			}
		}

		/// <summary>
		/// Runs computation, the optional own-peer lookup, and then passes its result to binder
		/// under the caller's activation context.
		/// </summary>
		[Serializable]
		internal sealed class BindComputation : FSharpFunc<AsyncActivation<FSharpOption<Message>>, AsyncReturn>
		{
			/// <summary>
			/// The peer lookup; it does not run until this closure is invoked.
			/// </summary>
			public FSharpAsync<FSharpOption<PeerData>> computation;
			public FSharpFunc<FSharpOption<PeerData>, FSharpAsync<FSharpOption<Message>>> binder;

			internal BindComputation(FSharpAsync<FSharpOption<PeerData>> computation, FSharpFunc<FSharpOption<PeerData>, FSharpAsync<FSharpOption<Message>>> binder)
			{
				this.computation = computation;
				this.binder = binder;
			}

			public override AsyncReturn Invoke(AsyncActivation<FSharpOption<Message>> ctxt)
			{
				return AsyncPrimitives.Bind(ctxt, computation, binder);
			}
		}

		/// <summary>
		/// Completes at once with the stored option; RecordVoicePermissionContinuation gives it
		/// None when either permission is refused.
		/// </summary>
		[Serializable]
		internal sealed class ReturnPendingMessage : FSharpFunc<AsyncActivation<FSharpOption<Message>>, AsyncReturn>
		{
			public FSharpOption<Message> value;

			internal ReturnPendingMessage(FSharpOption<Message> value)
			{
				this.value = value;
			}

			public override AsyncReturn Invoke(AsyncActivation<FSharpOption<Message>> ctxt)
			{
				return ctxt.OnSuccess(value);
			}
		}

		/// <summary>
		/// Last permission step; it keeps the page model and the earlier VideoCall result until the
		/// RecordVoice result arrives.
		/// </summary>
		[Serializable]
		internal sealed class RecordVoicePermissionContinuation : FSharpFunc<PermissionResult, FSharpAsync<FSharpOption<Message>>>
		{
			public PageModel model;
			/// <summary>
			/// The result of the first request, captured so both results can be checked together.
			/// </summary>
			public PermissionResult videoCallPermission;

			internal RecordVoicePermissionContinuation(PageModel model, PermissionResult videoCallPermission)
			{
				this.model = model;
				this.videoCallPermission = videoCallPermission;
			}

			/// <summary>
			/// Both results must be Ok; a refusal of either ends the chain with None and skips the
			/// storage lookup.
			/// </summary>
			public override FSharpAsync<FSharpOption<Message>> Invoke(PermissionResult recordVoicePermission)
			{
				if (videoCallPermission.IsOk && recordVoicePermission.IsOk)
				{
					int selfId = Messenger.Shared.Config.Current.SelfId;
					// Sets bit 32 on the widened self id, e.g. selfId 5 gives 5 | 4294967296 =
					// 4294967301; a negative selfId sign-extends, so that bit is already set and
					// the value stays the widened negative number.
					long peerId = (long)selfId | 4294967296L;
					// Loads peer data for a one-element id list and maps the returned list through
					// TryHeadPeerData into an option for GroupCallNavigation.
					var selfPeer = global::Async.map<FSharpList<PeerData>, FSharpOption<PeerData>>(
						new TryHeadPeerData(),
						Messenger.Shared.Storage.PeerData.getAsync(FSharpList<long>.Cons(peerId, FSharpList<long>.Empty)));
					var navigation = new GroupCallNavigation(model);
					// The lookup and the navigation run only when the returned async is started.
					return AsyncPrimitives.MakeAsync(new BindComputation(selfPeer, navigation));
				}
				FSharpOption<Message> none = null;
				return AsyncPrimitives.MakeAsync(new ReturnPendingMessage(none));
			}
		}

		/// <summary>
		/// Binds the RecordVoice request to RecordVoicePermissionContinuation.
		/// </summary>
		[Serializable]
		internal sealed class PermissionBind : FSharpFunc<AsyncActivation<FSharpOption<Message>>, AsyncReturn>
		{
			public FSharpAsync<PermissionResult> computation;
			public FSharpFunc<PermissionResult, FSharpAsync<FSharpOption<Message>>> binder;

			internal PermissionBind(FSharpAsync<PermissionResult> computation, FSharpFunc<PermissionResult, FSharpAsync<FSharpOption<Message>>> binder)
			{
				this.computation = computation;
				this.binder = binder;
			}

			public override AsyncReturn Invoke(AsyncActivation<FSharpOption<Message>> ctxt)
			{
				return AsyncPrimitives.Bind(ctxt, computation, binder);
			}
		}

		/// <summary>
		/// Second step; it requests RecordVoice whatever the VideoCall result was, so the check on
		/// both results happens only in the continuation.
		/// </summary>
		[Serializable]
		internal sealed class RequestRecordVoicePermission : FSharpFunc<PermissionResult, FSharpAsync<FSharpOption<Message>>>
		{
			public PageModel model;

			internal RequestRecordVoicePermission(PageModel model)
			{
				this.model = model;
			}

			public override FSharpAsync<FSharpOption<Message>> Invoke(PermissionResult videoCallPermission)
			{
				var request = Permissions.requestPermission.Invoke(Permissions.Permission.RecordVoice);
				var continuation = new RecordVoicePermissionContinuation(model, videoCallPermission);
				return AsyncPrimitives.MakeAsync(new PermissionBind(request, continuation));
			}
		}

		/// <summary>
		/// Binds the VideoCall request made in RequestVideoCallPermission to
		/// RequestRecordVoicePermission.
		/// </summary>
		[Serializable]
		internal sealed class RecordVoiceBind : FSharpFunc<AsyncActivation<FSharpOption<Message>>, AsyncReturn>
		{
			public FSharpAsync<PermissionResult> computation;
			public FSharpFunc<PermissionResult, FSharpAsync<FSharpOption<Message>>> binder;

			internal RecordVoiceBind(FSharpAsync<PermissionResult> computation, FSharpFunc<PermissionResult, FSharpAsync<FSharpOption<Message>>> binder)
			{
				this.computation = computation;
				this.binder = binder;
			}

			public override AsyncReturn Invoke(AsyncActivation<FSharpOption<Message>> ctxt)
			{
				return AsyncPrimitives.Bind(ctxt, computation, binder);
			}
		}

		/// <summary>
		/// Entry of the permission chain; invoking it with unit returns the async for the whole
		/// chain.
		/// </summary>
		[Serializable]
		internal sealed class RequestVideoCallPermission : FSharpFunc<Unit, FSharpAsync<FSharpOption<Message>>>
		{
			public PageModel model;

			internal RequestVideoCallPermission(PageModel model)
			{
				this.model = model;
			}

			public override FSharpAsync<FSharpOption<Message>> Invoke(Unit unitVar)
			{
				// The order, VideoCall then RecordVoice, is fixed by this nesting, and each
				// continuation captures what the next one needs.
				var request = Permissions.requestPermission.Invoke(Permissions.Permission.VideoCall);
				var continuation = new RequestRecordVoicePermission(model);
				return AsyncPrimitives.MakeAsync(new RecordVoiceBind(request, continuation));
			}
		}

		/// <summary>
		/// Completes with its stored option through OnSuccess.
		/// </summary>
		[Serializable]
		internal sealed class ReturnVideoCallMessage : FSharpFunc<AsyncActivation<FSharpOption<Message>>, AsyncReturn>
		{
			public FSharpOption<Message> value;

			internal ReturnVideoCallMessage(FSharpOption<Message> value)
			{
				this.value = value;
			}

			public override AsyncReturn Invoke(AsyncActivation<FSharpOption<Message>> ctxt)
			{
				return ctxt.OnSuccess(value);
			}
		}

		/// <summary>
		/// Writes the awaited bool into the shared ref cell, so any code holding the same cell can
		/// read the answer afterward; its own async yields unit at once.
		/// </summary>
		[Serializable]
		internal sealed class SetUserConfirmation : FSharpFunc<bool, FSharpAsync<Unit>>
		{
			/// <summary>
			/// Ref cell shared with the creator of this closure; Invoke is the only place here that
			/// writes to it.
			/// </summary>
			public FSharpRef<bool> isUserSure;

			internal SetUserConfirmation(FSharpRef<bool> isUserSure)
			{
				this.isUserSure = isUserSure;
			}

			public override FSharpAsync<Unit> Invoke(bool isSure)
			{
				isUserSure.contents = isSure;
				return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
			}
		}

		/// <summary>
		/// Runs a bool-producing async and then the binder, such as SetUserConfirmation, that
		/// consumes the answer.
		/// </summary>
		[Serializable]
		internal sealed class ConfirmUserBind : FSharpFunc<AsyncActivation<Unit>, AsyncReturn>
		{
			public FSharpAsync<bool> computation;
			public FSharpFunc<bool, FSharpAsync<Unit>> binder;

			internal ConfirmUserBind(FSharpAsync<bool> computation, FSharpFunc<bool, FSharpAsync<Unit>> binder)
			{
				this.computation = computation;
				this.binder = binder;
			}

			public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
			{
				return AsyncPrimitives.Bind(ctxt, computation, binder);
			}
		}

		/// <summary>
		/// Completes with its stored option through OnSuccess.
		/// </summary>
		[Serializable]
		internal sealed class ReturnDeclinedMessage : FSharpFunc<AsyncActivation<FSharpOption<Message>>, AsyncReturn>
		{
			public FSharpOption<Message> value;

			internal ReturnDeclinedMessage(FSharpOption<Message> value)
			{
				this.value = value;
			}

			public override AsyncReturn Invoke(AsyncActivation<FSharpOption<Message>> ctxt)
			{
				return ctxt.OnSuccess(value);
			}
		}

		/// <summary>
		/// Completes with the option given by EmptyMessageStep, which is None.
		/// </summary>
		[Serializable]
		internal sealed class ReturnEmptyMessage : FSharpFunc<AsyncActivation<FSharpOption<Message>>, AsyncReturn>
		{
			public FSharpOption<Message> value;

			internal ReturnEmptyMessage(FSharpOption<Message> value)
			{
				this.value = value;
			}

			public override AsyncReturn Invoke(AsyncActivation<FSharpOption<Message>> ctxt)
			{
				return ctxt.OnSuccess(value);
			}
		}

		/// <summary>
		/// Ignores its unit input and completes with None, so nothing is dispatched.
		/// </summary>
		[Serializable]
		internal sealed class EmptyMessageStep : FSharpFunc<Unit, FSharpAsync<FSharpOption<Message>>>
		{
			internal EmptyMessageStep()
			{
			}

			public override FSharpAsync<FSharpOption<Message>> Invoke(Unit unitVar)
			{
				FSharpOption<Message> none = null;
				return AsyncPrimitives.MakeAsync(new ReturnEmptyMessage(none));
			}
		}

		/// <summary>
		/// Runs a unit async, such as the confirmation step, and then the binder that produces the
		/// optional message, e.g. EmptyMessageStep.
		/// </summary>
		[Serializable]
		internal sealed class ContinueAfterConfirm : FSharpFunc<AsyncActivation<FSharpOption<Message>>, AsyncReturn>
		{
			public FSharpAsync<Unit> computation;
			public FSharpFunc<Unit, FSharpAsync<FSharpOption<Message>>> binder;

			internal ContinueAfterConfirm(FSharpAsync<Unit> computation, FSharpFunc<Unit, FSharpAsync<FSharpOption<Message>>> binder)
			{
				this.computation = computation;
				this.binder = binder;
			}

			public override AsyncReturn Invoke(AsyncActivation<FSharpOption<Message>> ctxt)
			{
				return AsyncPrimitives.Bind(ctxt, computation, binder);
			}
		}

		/// <summary>
		/// Completes with its stored option through OnSuccess.
		/// </summary>
		[Serializable]
		internal sealed class ReturnNullMessage : FSharpFunc<AsyncActivation<FSharpOption<Message>>, AsyncReturn>
		{
			public FSharpOption<Message> value;

			internal ReturnNullMessage(FSharpOption<Message> value)
			{
				this.value = value;
			}

			public override AsyncReturn Invoke(AsyncActivation<FSharpOption<Message>> ctxt)
			{
				return ctxt.OnSuccess(value);
			}
		}

		[Serializable]
		internal sealed partial class EmptyMessageAsyncFactory2 : FSharpFunc<Unit, FSharpAsync<FSharpOption<Message>>>
		{
			/// <summary>
			/// Captures no values.
			/// </summary>
			internal EmptyMessageAsyncFactory2()
			{
			}
		}
	}
}

/*
 * Runs one attempt to send a queued request, and supplies the small async building blocks around
 * it. SendAttempt checks four things in order: authorization for encrypted content, cancellation,
 * whether the client can send, and whether a socket exists. The first two checks end with an Error
 * result. The third waits for the Connected state and then runs SendAfterConnect. The fourth marks
 * the client Disconnected and re-enters trySendPacket carrying SocketError. When a socket is
 * present, the send runs through GuardedSend and its Result goes to RetryOnError. The other
 * classes are curried forwarders, constant-result asyncs and bind steps, and cda starts the
 * client's mailbox loop after moving both sequence counters forward.
 */
using System;
using System.Collections.Generic;
using System.Net.Sockets;
using System.Threading;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Control;
using MtProto.Client;

namespace MtProto.Client
{
	public static partial class Client
	{
		internal sealed partial class SendAttempt<b> : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.FSharpResult<ArraySegment<b>, RequestError>>>
		{
				/// <summary>
				/// Returns an async that yields Ok with the response segment or Error with a
				/// RequestError. The two early checks return asyncs that are already complete, so
				/// nothing is sent in those cases.
				/// </summary>
				public override FSharpAsync<FSharpResult<ArraySegment<b>, RequestError>> Invoke(Unit unitVar)
			{
					RequestContentType arg10 = req.ContentType;

					FSharpResult<ArraySegment<b>, RequestError> output;
					// Authorization is checked before cancellation, so an encrypted request on an
					// unauthorized client reports Unauthorized even when its token is already
					// cancelled. Content that is not encrypted skips this check entirely.
					if (arg10.ContentEncrypted && !this0.client.IsAuthorized)
					{
							Log.kprintf<FSharpFunc<string, Unit>>("MtProto/Client/Queue",
									new PrintfFormat<FSharpFunc<string, Unit>, Unit, string, Unit, string>(
											"(%s) Can't send packet because client is not authorized!"),
									Log.LogType.Trace
							).Invoke(this0.client.DisplayName);

							output = FSharpResult<ArraySegment<b>, RequestError>.NewError(RequestError.Unauthorized);
							// MakeAsync over ReturnReceived completes at once with output, without
							// touching the socket or the connection state.
							return AsyncPrimitives.MakeAsync(new MtProto.Client.Client.ReturnReceived<b>(output));
					}

					var arg20 = req.CancellationToken;
					// This check runs before any wait or send, so a request cancelled while queued
					// never reaches the socket.
					if (arg20.IsCancellationRequested)
					{
							Log.kprintf<FSharpFunc<string, Unit>>("MtProto/Client/Queue",
									new PrintfFormat<FSharpFunc<string, Unit>, Unit, string, Unit, string>(
											"(%s) Can't send packet because cancellation is requested!"),
									Log.LogType.Trace
							).Invoke(this0.client.DisplayName);

							// DefaultValue returns the value inside error when it is Some and
							// falls back to Cancelled only when it is None. For example, if error
							// holds Some SocketError, the request ends with Error SocketError
							// rather than Error Cancelled.
							var reason = OptionModule.DefaultValue(RequestError.Cancelled, error);
							output = FSharpResult<ArraySegment<b>, RequestError>.NewError(reason);
							return AsyncPrimitives.MakeAsync(new MtProto.Client.Client.ReturnReceived<b>(output));
					}

					FSharpAsync<Unit> arg00;
					FSharpAsync<FSharpResult<Unit, Exception>> arg40;
					FSharpFunc<FSharpResult<Unit, Exception>, FSharpAsync<Unit>> arg50;
					FSharpAsync<FSharpResult<ArraySegment<b>, RequestError>> arg30;
					FSharpFunc<Unit, FSharpAsync<FSharpResult<ArraySegment<b>, RequestError>>> arg60;
					// When canSend returns false, the request is not failed. It waits for a connection
					// and then runs again from the start.
					if (!Client.canSend(this.@this, null))
					{
							Log.kprintf<FSharpFunc<string, Unit>>("MtProto/Client/Queue",
									new PrintfFormat<FSharpFunc<string, Unit>, Unit, string, Unit, string>(
											"(%s) Client is not connected! Waiting for connect...!"),
									Log.LogType.Trace
							).Invoke(this0.client.DisplayName);
							// The wait is given the request's own token, the same one the
							// cancellation check above reads.
							arg40 = this0.client.AwaitForState(ConnectionState.Connected,
									FSharpOption<CancellationToken>.Some(req.CancellationToken));
							// ContinueAfterConnectWait receives the wait's Result, including an Exception, and turns it
							// into a plain Unit step before the retry is bound.
							arg50 = new MtProto.Client.Client.ContinueAfterConnectWait(this0);
							// BindConnectWait runs the connect wait first and hands its Result to
							// ContinueAfterConnectWait, producing the Unit step arg00.
							arg00 = AsyncPrimitives.MakeAsync(new MtProto.Client.Client.BindConnectWait(arg40, arg50));
							// Delay defers evaluating SendAfterConnect's body until the async
							// actually reaches it, which is only after the connect wait has
							// finished.
							arg30 = ExtraTopLevelOperators.DefaultAsyncBuilder.Delay(new MtProto.Client.Client.SendAfterConnect<b>(this.@this, req, packet));
							arg60 = new MtProto.Client.Client.ReturnComputation<b>(arg30);
							// BindAfterSend sequences the Unit wait step arg00 before arg60, which
							// was built around the delayed send arg30.
							return AsyncPrimitives.MakeAsync(new MtProto.Client.Client.BindAfterSend<b>(arg00, arg60));
					}

					// The Socket property is read once here, and the branch below uses that single
					// read.
					var arg41 = this0.client.Socket;
					// Socket is an F# option, and F# represents None as null, so this test means
					// the client currently holds a socket.
					if (arg41 != null)
					{
							var unsock = arg41;
							Socket sock = unsock.Value;
							// The socket object is captured now, so GuardedSend keeps using this
							// object even if the client's Socket property changes before the
							// delayed body runs.
							arg30 = ExtraTopLevelOperators.DefaultAsyncBuilder.Delay(new MtProto.Client.Client.GuardedSend<b>(req, packet,
									this0, sock));
							FSharpFunc<FSharpResult<ArraySegment<b>, RequestError>, FSharpAsync<FSharpResult<ArraySegment<b>, RequestError>>> arg61 =
									new MtProto.Client.Client.RetryOnError<b>(this.@this, req, packet);
							// BindResult runs the guarded send and passes its Result, Ok or Error,
							// to RetryOnError, which also holds this request and packet.
							return AsyncPrimitives.MakeAsync(new MtProto.Client.Client.BindResult<b>(arg30, arg61));
					}

					// Reached only when canSend allowed sending but the client holds no socket.
					FSharpFunc<string, FSharpFunc<ConnectionState, Unit>> arg70 = Log.kprintf<FSharpFunc<string,
							FSharpFunc<ConnectionState, Unit>>>("MtProto/Client/Queue",
							new PrintfFormat<FSharpFunc<string, FSharpFunc<ConnectionState, Unit>>, Unit, string, Unit,
									Tuple<string, ConnectionState>>(
											"(%s) Socket is unavailable! %A"),
							Log.LogType.Trace
					);

					// InvokeFast applies the curried logger to the display name and the current
					// state in one call, and the state is formatted with %A.
					FSharpFunc<string, ConnectionState>.InvokeFast<Unit>(new MtProto.Client.Client.ConnectionStateHandlerFactory(arg70),
							this0.client.DisplayName, this0.client.ConnectionState);

					// The state is set to Disconnected before trySendPacket runs, and the old state has
					// already been logged above. trySendPacket then receives SocketError as the carried
					// error.
					this0.client.ConnectionState = ConnectionState.Disconnected;
					// The async from this re-entry is returned as it is, so the caller's result is
					// whatever the new attempt produces.
					return Client
							.trySendPacket<b>(this.@this, req, packet, FSharpOption<RequestError>.Some(RequestError.SocketError));
			}
		}
		/// <summary>
		/// Wraps a function from Exception to Unit and forwards each call to it unchanged. ccn
		/// creates one of these for each string argument.
		/// </summary>
		[Serializable]
		internal sealed class ccm : Microsoft.FSharp.Core.FSharpFunc<Exception, Unit>
		{
				[System.Diagnostics.DebuggerNonUserCodeAttribute]
				internal ccm(Microsoft.FSharp.Core.FSharpFunc<Exception, Unit> clo3) {
						this.clo3 = clo3;
				}
				[System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
				public FSharpFunc<Exception, Unit> clo3;
				public override Unit Invoke(Exception arg30)
				{
						return clo3.Invoke(arg30);
				}
		}
		/// <summary>
		/// Applies the wrapped curried function to the string first, then wraps the resulting
		/// Exception handler in ccm. This lets the two arguments be supplied in separate calls.
		/// </summary>
		[Serializable]
		internal sealed class ccn : Microsoft.FSharp.Core.FSharpFunc<string, Microsoft.FSharp.Core.FSharpFunc<Exception, Unit>>
		{
				[System.Diagnostics.DebuggerNonUserCodeAttribute]
				internal ccn(Microsoft.FSharp.Core.FSharpFunc<string, Microsoft.FSharp.Core.FSharpFunc<Exception, Unit>> clo2) {
						this.clo2 = clo2;
				}
				[System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
				public FSharpFunc<string, Microsoft.FSharp.Core.FSharpFunc<Exception, Unit>> clo2;
				public override FSharpFunc<Exception, Unit> Invoke(string arg20)
				{
						FSharpFunc<Exception, Unit> clo3 = clo2.Invoke(arg20);
						return new MtProto.Client.Client.ccm(clo3);
				}
		}
		/// <summary>
		/// Completes at once with the stored mailbox state, without suspending.
		/// </summary>
		[Serializable]
		internal sealed class cco : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Control.AsyncActivation<MtProtoClientMailboxState>, Microsoft.FSharp.Control.AsyncReturn>
		{
				[System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
				public MtProtoClientMailboxState state;
				[System.Diagnostics.DebuggerNonUserCodeAttribute]
				internal cco(MtProtoClientMailboxState state) {
						this.state = state;
				}
				public override AsyncReturn Invoke(AsyncActivation<MtProtoClientMailboxState> ctxt)
				{
						return ctxt.OnSuccess(state);
				}
		}
		/// <summary>
		/// Ignores the Unit argument and builds a new cco over the same state on every call.
		/// </summary>
		[Serializable]
		internal sealed class ccp : Microsoft.FSharp.Core.FSharpFunc<Unit, Microsoft.FSharp.Control.FSharpAsync<MtProtoClientMailboxState>>
		{
				[System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
				public MtProtoClientMailboxState state;
				[System.Diagnostics.DebuggerNonUserCodeAttribute]
				internal ccp(MtProtoClientMailboxState state) {
						this.state = state;
				}
				public override FSharpAsync<MtProtoClientMailboxState> Invoke(Unit _arg9)
				{
						return AsyncPrimitives.MakeAsync(new MtProto.Client.Client.cco(state));
				}
		}
		/// <summary>
		/// Runs computation, and when it succeeds calls binder with its Unit result. The mailbox
		/// state produced by binder's async becomes this async's result.
		/// </summary>
		[Serializable]
		internal sealed class ccq : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Control.AsyncActivation<MtProtoClientMailboxState>, Microsoft.FSharp.Control.AsyncReturn>
		{
				[System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
				public FSharpAsync<Unit> computation;
				[System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
				public FSharpFunc<Unit, FSharpAsync<MtProtoClientMailboxState>> binder;
				[System.Diagnostics.DebuggerNonUserCodeAttribute]
				internal ccq(Microsoft.FSharp.Control.FSharpAsync<Unit> computation, Microsoft.FSharp.Core.FSharpFunc<Unit, Microsoft.FSharp.Control.FSharpAsync<MtProtoClientMailboxState>> binder) {
						this.computation = computation;
						this.binder = binder;
				}
				public override AsyncReturn Invoke(AsyncActivation<MtProtoClientMailboxState> ctxt)
				{
						return AsyncPrimitives.Bind(ctxt, computation, binder);
				}
		}
		/// <summary>
		/// Forwards each call unchanged, the same way ccm does, and is the handler that ccs
		/// creates.
		/// </summary>
		[Serializable]
		internal sealed class ccr : Microsoft.FSharp.Core.FSharpFunc<Exception, Microsoft.FSharp.Core.Unit>
		{
				[System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
				public Microsoft.FSharp.Core.FSharpFunc<Exception, Unit> clo3;
				[System.Diagnostics.DebuggerNonUserCodeAttribute]
				internal ccr(Microsoft.FSharp.Core.FSharpFunc<Exception, Unit> clo3) {
						this.clo3 = clo3;
				}
				public override Unit Invoke(Exception arg30)
				{
						return clo3.Invoke(arg30);
				}
		}
		/// <summary>
		/// Same two-step application as ccn, but it wraps the resulting handler in ccr instead of
		/// ccm.
		/// </summary>
		[Serializable]
		internal sealed class ccs : Microsoft.FSharp.Core.FSharpFunc<string, Microsoft.FSharp.Core.FSharpFunc<Exception, Unit>>
		{
				[System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
				public Microsoft.FSharp.Core.FSharpFunc<string, Microsoft.FSharp.Core.FSharpFunc<Exception, Unit>> clo2;
				[System.Diagnostics.DebuggerNonUserCodeAttribute]
				internal ccs(Microsoft.FSharp.Core.FSharpFunc<string, Microsoft.FSharp.Core.FSharpFunc<Exception, Unit>> clo2) {
						this.clo2 = clo2;
				}
				public override FSharpFunc<Exception, Unit> Invoke(string arg20)
				{
						FSharpFunc<Exception, Unit> clo3 = clo2.Invoke(arg20);
						return new MtProto.Client.Client.ccr(clo3);
				}
		}
		/// <summary>
		/// Completes at once with Unit. F# represents the Unit value as null, which is why
		/// OnSuccess receives null.
		/// </summary>
		[Serializable]
		internal sealed class cct : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Control.AsyncActivation<Microsoft.FSharp.Core.Unit>, Microsoft.FSharp.Control.AsyncReturn>
		{
				[System.Diagnostics.DebuggerNonUserCodeAttribute]
				internal cct() {
				}
				public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt)
				{
						return ctxt.OnSuccess(null);
				}
		}
		/// <summary>
		/// Ignores its argument and returns an async over a new cct.
		/// </summary>
		[Serializable]
		internal sealed class ccu : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit>>
		{
				[System.Diagnostics.DebuggerNonUserCodeAttribute]
				internal ccu() {
				}

				public override FSharpAsync<Unit> Invoke(Unit _arg4)
				{
						return AsyncPrimitives.MakeAsync(new MtProto.Client.Client.cct());
				}
		}
		/// <summary>
		/// Sequences a Unit computation before a binder that produces another Unit async.
		/// </summary>
		[Serializable]
		internal sealed class ccv : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Control.AsyncActivation<Microsoft.FSharp.Core.Unit>,
				Microsoft.FSharp.Control.AsyncReturn>
		{
				[System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
				public FSharpAsync<Unit> computation;
				[System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
				public FSharpFunc<Unit, FSharpAsync<Unit>> binder;

				[System.Diagnostics.DebuggerNonUserCodeAttribute]
				internal ccv(Microsoft.FSharp.Control.FSharpAsync<Unit> computation, Microsoft.FSharp.Core.FSharpFunc<Unit,
						FSharpAsync<Unit>> binder)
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
		/// Completes at once with the stored Result, whether that is Ok or Error.
		/// </summary>
		[Serializable]
		internal sealed class ccw<b> : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Control.AsyncActivation<Microsoft.FSharp.Core.FSharpResult<ArraySegment<b>, RequestError>>,
				Microsoft.FSharp.Control.AsyncReturn>
		{
				[System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
				public FSharpResult<ArraySegment<b>, RequestError> value;
				[System.Diagnostics.DebuggerNonUserCodeAttribute]
				internal ccw(Microsoft.FSharp.Core.FSharpResult<ArraySegment<b>, RequestError> value) {
						this.value = value;
				}
				public override AsyncReturn Invoke(AsyncActivation<FSharpResult<ArraySegment<b>, RequestError>> ctxt)
				{
						return ctxt.OnSuccess(value);
				}
		}
		/// <summary>
		/// Each call yields an async that completes with Error SocketError without doing any I/O.
		/// </summary>
		[Serializable]
		internal sealed class ccx<b> : Microsoft.FSharp.Core.FSharpFunc<Unit, Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.FSharpResult<ArraySegment<b>, RequestError>>>
		{
				[System.Diagnostics.DebuggerNonUserCodeAttribute]
				internal ccx() {
				}
				public override FSharpAsync<FSharpResult<ArraySegment<b>, RequestError>> Invoke(Unit unitVar)
				{
						FSharpResult<ArraySegment<b>, RequestError> output = FSharpResult<ArraySegment<b>, RequestError>
								.NewError(RequestError.SocketError);
						return AsyncPrimitives.MakeAsync(new MtProto.Client.Client.ccw<b>(output));
				}
		}
		/// <summary>
		/// Returns the stored computation itself, so every call hands back the same async object.
		/// F# asyncs run their work each time they are started.
		/// </summary>
		[Serializable]
		internal sealed class ccy<b> : Microsoft.FSharp.Core.FSharpFunc<Unit, Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.FSharpResult<ArraySegment<b>, RequestError>>>
		{
				[System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
				public FSharpAsync<FSharpResult<ArraySegment<b>, RequestError>> computation2;
				[System.Diagnostics.DebuggerNonUserCodeAttribute]
				internal ccy(Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.FSharpResult<ArraySegment<b>, RequestError>> computation2) {
						this.computation2 = computation2;
				}
				public override FSharpAsync<FSharpResult<ArraySegment<b>, RequestError>> Invoke(Unit unitVar0)
				{
						return computation2;
				}
		}
		/// <summary>
		/// Runs computation1, then passes its Unit result to part2. The Result from part2's async
		/// becomes this async's result.
		/// </summary>
		[Serializable]
		internal sealed class ccz<b> : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Control.AsyncActivation<Microsoft.FSharp.Core.FSharpResult<ArraySegment<b>, RequestError>>, Microsoft.FSharp.Control.AsyncReturn>
		{
				[System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
				public FSharpAsync<Unit> computation1;
				[System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
				public FSharpFunc<Unit, FSharpAsync<FSharpResult<ArraySegment<b>, RequestError>>> part2;
				[System.Diagnostics.DebuggerNonUserCodeAttribute]
				internal ccz(Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit> computation1, Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.FSharpResult<ArraySegment<b>, RequestError>>> part2) {
						this.computation1 = computation1;
						this.part2 = part2;
				}
				public override AsyncReturn Invoke(AsyncActivation<FSharpResult<ArraySegment<b>, RequestError>> ctxt)
				{
						return AsyncPrimitives.Bind(ctxt, computation1, part2);
				}
		}
		/// <summary>
		/// Mailbox body that moves the client's counters forward, then hands control to
		/// mailboxLoop.
		/// </summary>
		[Serializable]
		internal sealed class cda : FSharpFunc<FSharpMailboxProcessor<MtProtoClientMailboxMessage>, FSharpAsync<Unit>>
		{
				[System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
				public MtProtoClientMailbox @this;
				public override FSharpAsync<Unit> Invoke(FSharpMailboxProcessor<MtProtoClientMailboxMessage> inbox)
				{
						// Both counters are written back to the client before the first state is
						// built, so the client and the loop start from the same numbers. For
						// example, MsgSeqNo 10 and SeqNo 4 become 70 and 54, and the loop starts
						// with state (70, 54). Every call to Invoke adds 60 and 50 again.
						this.@this.client.MsgSeqNo = this.@this.client.MsgSeqNo + 60;
						this.@this.client.SeqNo = this.@this.client.SeqNo + 50;
						MtProtoClientMailbox arg20 = this.@this;
						FSharpMailboxProcessor<MtProtoClientMailboxMessage> arg31 = inbox;
						// SeqNo is read after the increment above, so the state receives the
						// updated value.
						int arg33 = this.@this.client.SeqNo;
						// mailboxLoop runs the loop with this first state.
						return MtProto.Client.Client.mailboxLoop<Microsoft.FSharp.Core.Unit>(arg20, arg31, new MtProtoClientMailboxState(this.@this.client.MsgSeqNo, arg33));
				}
		}
		[Serializable]
		internal sealed partial class cdb<b> : FSharpFunc<MtProtoClientMailboxState, FSharpAsync<b>>
		{
				/// <summary>
				/// cdb maps a mailbox state to an async of b, and carries the mailbox and its
				/// processor in these two fields.
				/// </summary>
				[System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
				public MtProtoClientMailbox @this;
				[System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
				public FSharpMailboxProcessor<MtProtoClientMailboxMessage> inbox;
		}
	}
}

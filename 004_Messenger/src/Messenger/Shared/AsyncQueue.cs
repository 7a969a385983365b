/*
 * Defers F# async work through a QueuedExecution built on this instance; disposal sets a flag,
 * then disposes the mailbox.
 */
using System;


using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using Messenger.Shared.StartupCode;


namespace Messenger.Shared{
	[Serializable]
	
	public partial class AsyncQueue : IDisposable{
		internal bool isDisposed;

		internal FSharpMailboxProcessor<FSharpAsync<Unit>> mailbox;

		public FSharpAsync<Unit> ExecuteAsync(FSharpAsync<Unit> asyncFn) {
			// Nothing runs until the returned async is started, and each start invokes the
			// QueuedExecution again.
			return ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<Unit>(new QueuedExecution(this, asyncFn));
		}

		void IDisposable.Dispose() {
			// The flag is set before the mailbox is disposed.
			isDisposed = true;
			((IDisposable)mailbox).Dispose();
		}
	}
}

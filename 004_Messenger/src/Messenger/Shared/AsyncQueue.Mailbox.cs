using System;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;

namespace Messenger.Shared
{
	/// <summary>
	/// Runs the queued jobs one at a time, in the order they were queued; a failing job is logged
	/// and the next one runs.
	/// </summary>
	public partial class AsyncQueue
	{
		public AsyncQueue()
		{
			mailbox = FSharpMailboxProcessor<FSharpAsync<Unit>>.Start(FuncConvert.FromFunc<FSharpMailboxProcessor<FSharpAsync<Unit>>, FSharpAsync<Unit>>(inbox =>
				FSharpAsync.AwaitTask(System.Threading.Tasks.Task.Run(async () => {
					while (!isDisposed)
					{
						var job = await FSharpAsync.StartAsTask(inbox.Receive(null), null, null);
						try { await FSharpAsync.StartAsTask(job, null, null); }
						catch (Exception e) { Log.kprintf<FSharpFunc<Exception, Unit>>("AsyncQueue", new PrintfFormat<FSharpFunc<Exception, Unit>, Unit, string, Unit, Exception>("Queued job failed: %A"), Log.LogType.Error).Invoke(e); }
					}
				}))), null);
		}
	}

	[Serializable]
	internal sealed class QueuedExecution : FSharpFunc<Unit, FSharpAsync<Unit>>
	{
		readonly AsyncQueue queue;
		readonly FSharpAsync<Unit> job;

		internal QueuedExecution(AsyncQueue queue, FSharpAsync<Unit> job)
		{
			this.queue = queue;
			this.job = job;
		}

		/// <summary>Queues the job and completes; a disposed queue takes no more jobs.</summary>
		public override FSharpAsync<Unit> Invoke(Unit unitVar)
		{
			if (!queue.isDisposed) queue.mailbox.Post(job);
			return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
		}
	}
}

/*
 * Catches up on missed updates by asking the server for differences from the stored pts and date,
 * then processing them and saving the new state. Collect sends one request per call and keeps
 * recursing while the server answers with slices. Every response goes into one shared list, which
 * is handed back with the pts and date to save. LoadDifferences reads that pair from
 * Config.Current, runs Collect, passes the list to ProcessChanges, and only then writes the new
 * pair back.
 */
using Messenger.Shared;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using static Microsoft.FSharp.Core.ExtraTopLevelOperators;

namespace Messenger
{
    public static partial class Differences
    {
        /// <summary>
        /// The same diffs list is passed down through each recursive call. If a request fails, the
        /// pts and date it was given come back unchanged, so the next run retries from the same
        /// point, and the responses collected so far are kept.
        /// </summary>
        private static async Task<(List<MtProto.Api.Scheme.Updates.Difference>, (int, int))> Collect(FSharpOption<int> count, MtProto.Client.Client.MtProtoClient client, int pts, int date, List<MtProto.Api.Scheme.Updates.Difference> diffs)
        {
            Log.kprintf<FSharpFunc<int, FSharpFunc<FSharpOption<int>, FSharpFunc<int, Unit>>>>(Tag, new PrintfFormat<FSharpFunc<int, FSharpFunc<FSharpOption<int>, FSharpFunc<int, Unit>>>, Unit, string, Unit, Tuple<int, FSharpOption<int>, int>>("Collecting differences... (pts = %i, count = %A, date = %A)"), Log.LogType.Trace).Invoke(pts).Invoke(count).Invoke(date);
            // The F# async request is started as a Task so it can be awaited here.
            var resResult = await FSharpAsync.StartAsTask(MtProto.Client.Client.Request.executeAsync<MtProto.Api.Scheme.Updates.Difference, MtProto.Client.Client.RequestError>(client, MtProto.Client.Api.Updates.getDifference(pts, count, date, 0)), null, null);
            if (resResult.IsError)
            {
                Log.kprintf<FSharpFunc<MtProto.Client.Client.RequestError, Unit>>(Tag, new PrintfFormat<FSharpFunc<MtProto.Client.Client.RequestError, Unit>, Unit, string, Unit, MtProto.Client.Client.RequestError>("load diff error %O"), Log.LogType.Error).Invoke(resResult.ErrorValue);
                return (diffs, (pts, date));
            }

            var res = resResult.ResultValue;
            Log.kprintf<Unit>(Tag, new PrintfFormat<Unit, Unit, string, Unit, Unit>("Differences loaded! Processing..."), Log.LogType.Trace);
            // The response is added before its variant is checked, so slices, entries, too-long
            // results and any other variant all reach ProcessChanges.
            diffs.Add(res);
            switch (res)
            {
                case var difference when difference.IsDifferenceSlice:
                    var diff2 = (MtProto.Api.Scheme.Updates.Difference.DifferenceSlice)difference;
                    var intermediate = diff2.Item.IntermediateState;
                    Log.kprintf<FSharpFunc<int, Unit>>(Tag, new PrintfFormat<FSharpFunc<int, Unit>, Unit, string, Unit, int>("Processing diff slice... Changing pts to %i"), Log.LogType.Trace).Invoke(intermediate.Pts);
                    // A slice means more remains, so the next request starts from its intermediate
                    // state with count set to none. For example, pts 100 with an intermediate pts
                    // of 150 makes the next call use 150.
                    return await Collect(null, client, intermediate.Pts, intermediate.Date, diffs);
                case var difference when difference.IsDifferenceEntry:
                    {
                        var diff = ((MtProto.Api.Scheme.Updates.Difference.DifferenceEntry)difference).Item;
                        Log.kprintf<FSharpFunc<int, Unit>>(Tag, new PrintfFormat<FSharpFunc<int, Unit>, Unit, string, Unit, int>("Processing diff item... Changing pts to %i"), Log.LogType.Trace).Invoke(diff.State.Pts);
                        // An entry ends the recursion, and its state becomes the pair to store.
                        return (diffs, (diff.State.Pts, diff.State.Date));
                    }
                case var difference when difference.IsDifferenceTooLong:
                    {
                        var good = ((MtProto.Api.Scheme.Updates.Difference.DifferenceTooLong)difference).Item;
                        Log.kprintf<FSharpFunc<int, Unit>>(Tag, new PrintfFormat<FSharpFunc<int, Unit>, Unit, string, Unit, int>("Diff too long! Invoking first load and changing pts to %i"), Log.LogType.Trace).Invoke(good.Pts);
                        // FirstLoad.load runs as a child and is awaited before returning. The new
                        // pts comes from the too-long response, while the previous date is kept.
                        await FSharpAsync.StartAsTask(FSharpAsync.StartChild(FirstLoad.load(null, client), null), null, null);
                        return (diffs, (good.Pts, date));
                    }
                default:
                    // Any other variant keeps pts but replaces the date with the current Unix
                    // timestamp.
                    var date2 = Date.getUnixTimestamp();
                    return (diffs, (pts, date2));
            }
        }

        public static async Task LoadDifferences(FSharpOption<int> count, MtProto.Client.Client.MtProtoClient client)
        {
            var config = Config.Current;
            var (pts, date) = config.Pts;
            var (diffs, ptsAndDate) = await Collect(count, client, pts, date, new List<MtProto.Api.Scheme.Updates.Difference>());
            var (newPts, newDate) = ptsAndDate;
            await ProcessChanges(diffs, false);
            // This runs only after ProcessChanges completes, so if processing throws, the stored
            // state is left as it was.
            Config.Current.Pts = new Tuple<int, int>(newPts, newDate);
        }
    }
}

// Fabulous replacement: patching a live child collection from the previous and current element arrays.
using System.Collections.Generic;
using Microsoft.FSharp.Core;

namespace Fabulous.XamarinForms
{
    public static partial class Collections
    {
        /// <summary>Matches children by position: a child that can be reused is updated in place, any
        /// other is created anew; extra live children are removed. attach runs for every child.</summary>
        public static void updateChildren<TElem, TTarget>(FSharpValueOption<TElem[]> prevCollOpt, FSharpValueOption<TElem[]> collOpt,
            IList<TTarget> targetColl, FSharpFunc<TElem, TTarget> create,
            FSharpFunc<TElem, FSharpFunc<TElem, FSharpFunc<TTarget, Unit>>> update,
            FSharpFunc<FSharpValueOption<TElem>, FSharpFunc<TElem, FSharpFunc<object, Unit>>> attach)
        {
            var prev = prevCollOpt.IsSome ? prevCollOpt.Value : new TElem[0];
            if (collOpt.IsNone)
            {
                if (prev.Length > 0) targetColl.Clear();
                return;
            }
            var coll = collOpt.Value;
            for (int i = 0; i < coll.Length; i++)
            {
                var child = coll[i];
                var prevChild = i < prev.Length && i < targetColl.Count ? FSharpValueOption<TElem>.NewValueSome(prev[i]) : FSharpValueOption<TElem>.ValueNone;
                if (prevChild.IsSome && ReferenceEquals(prevChild.Value, child)) continue;
                if (prevChild.IsSome && CanReuse(prevChild.Value, child))
                    FSharpFunc<TElem, TElem>.InvokeFast(update, prevChild.Value, child, targetColl[i]);
                else
                {
                    var created = create.Invoke(child);
                    if (i < targetColl.Count) targetColl[i] = created; else targetColl.Add(created);
                    prevChild = FSharpValueOption<TElem>.ValueNone;
                }
                if (attach != null)
                    FSharpFunc<FSharpValueOption<TElem>, TElem>.InvokeFast(attach, prevChild, child, (object)targetColl[i]);
            }
            while (targetColl.Count > coll.Length) targetColl.RemoveAt(targetColl.Count - 1);
        }

        static bool CanReuse<TElem>(TElem prev, TElem curr) =>
            !(prev is ViewElement p && curr is ViewElement c) || ViewHelpers.CanReuse(p, c);
    }
}

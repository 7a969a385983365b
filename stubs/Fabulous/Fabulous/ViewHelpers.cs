// Fabulous replacement: view helpers (reuse check, reference identity, debounce).
using System.Threading;
using Microsoft.FSharp.Core;

namespace Fabulous
{
    public static partial class ViewHelpers
    {
        /// <summary>The reuse check of the running program (set by the runner before each render).</summary>
        internal static FSharpFunc<ViewElement, FSharpFunc<ViewElement, bool>> currentCanReuse;

        internal static bool CanReuse(ViewElement prev, ViewElement curr) =>
            currentCanReuse != null ? FSharpFunc<ViewElement, ViewElement>.InvokeFast(currentCanReuse, prev, curr) : canReuseView(prev, curr);

        /// <summary>A live element can be patched from prev to curr when both describe the same type
        /// and carry the same key (or none).</summary>
        public static bool canReuseView(ViewElement prevChild, ViewElement newChild)
        {
            if (prevChild.TargetType != newChild.TargetType) return false;
            var a = prevChild.TryGetKey();
            var b = newChild.TryGetKey();
            return a.IsSome == b.IsSome && (a.IsNone || a.Value == b.Value);
        }

        public static bool identical<T>(T x, T y) => ReferenceEquals(x, y);

        /// <summary>debounce timeout fn: a function that calls fn with the last argument once no call
        /// came for timeout milliseconds.</summary>
        public static FSharpFunc<int, FSharpFunc<FSharpFunc<T, Unit>, FSharpFunc<T, Unit>>> debounce<T>()
        {
            return FuncConvert.FromFunc((int timeout, FSharpFunc<T, Unit> fn) =>
            {
                Timer timer = null;
                var gate = new object();
                return FuncConvert.FromAction((T value) =>
                {
                    lock (gate)
                    {
                        timer?.Dispose();
                        timer = new Timer(_ => global::Xamarin.Forms.Device.BeginInvokeOnMainThread(() => fn.Invoke(value)), null, timeout, Timeout.Infinite);
                    }
                });
            });
        }
    }
}

/*
 * Writes one attribute of a view element onto a target object through a setter supplied by the
 * caller. What it writes depends on what the previous and current elements carry for the given
 * key.
 */
using Fabulous;
using Microsoft.FSharp.Core;
namespace Messenger
{
    [AutoOpen]
    [CompilationMapping(SourceConstructFlags.Module)]
    public static class FabulousViewExtensions
    {
        /// <summary>
        /// Apply a custom setter for a view or widget
        /// </summary>
        [CompilationArgumentCounts(new[] {
    1,
    5})]
        public static void UpdateAttribute<Target, T>(ViewElement source, FSharpValueOption<ViewElement> prevOpt, Target target, AttributeKey<T> attribKey, FSharpFunc<Target, FSharpFunc<T, Unit>> setter, [OptionalArgument] FSharpOption<T> defaultValue)
        {
            var pOpt0 = ((prevOpt.Tag == 1) ? prevOpt.Item.TryGetAttributeKeyed<T>(attribKey) : FSharpValueOption<T>.ValueNone);
            FSharpValueOption<T> attribValueOpt = source.TryGetAttributeKeyed<T>(attribKey);
            // With no current value, nothing happens if there was none before either. Otherwise
            // the setter gets defaultValue, or default(T) when that is None, such as null for
            // references or 0 for int.
            if ((attribValueOpt.Tag == 0))
            {
                if (pOpt0.Tag == 0)
                {
                    return;
                }

                FSharpFunc<Target, T>.InvokeFast<Unit>(setter, target, Microsoft.FSharp.Core.Operators.DefaultArg<T>(defaultValue, default(T)));
                return;
            }
            else
            {
                // A present value is always passed to the setter, even when it equals the previous
                // one.
                T v = attribValueOpt.Item;
                FSharpFunc<Target, T>.InvokeFast<Unit>(setter, target, v);
                return;
            }
        }
    }
}

/*
 * Supplies, for any type T, a curried F# updater function backed by GenericEmptyKeyedUpdater<T>.
 */
namespace Messenger.StartPage
{
  public static partial class StartPage
  {
    internal static Microsoft.FSharp.Core.FSharpFunc<int, Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.FSharpValueOption<Fabulous.ViewElement>, Microsoft.FSharp.Core.FSharpFunc<Fabulous.ViewElement, Microsoft.FSharp.Core.FSharpFunc<T, Microsoft.FSharp.Core.Unit>>>> CreateUpdater<T>()
    {
      // Each call creates a new instance, applied to an int, an optional previous element, the
      // current element, then a T.
      return new GenericEmptyKeyedUpdater<T>();
    }
  }
}

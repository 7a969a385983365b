/*
 * Builds a Fabulous ViewElement that creates a BecomeFirstResponderEffectRouter and carries no
 * attributes. CreateBecomeFirstResponderEffect passes three F# function objects to
 * ViewElement.Create: a factory that makes the router, an update function and an attached-property
 * update function. Both update functions return without touching their arguments, so after the
 * router is created no later update changes it. The attached updater is reached through a chain of
 * type functions, where each Specialize call fixes one more type argument until the four-argument
 * closure is produced.
 */
using Fabulous;
using Microsoft.FSharp.Core;
using global::Messenger.Xamarin.Effects;

namespace Fabulous.Messenger.Effects.BecomeFirstResponderEffect {
  [AutoOpen]
  [CompilationMapping(SourceConstructFlags.Module)]
  public static class KeyboardMarginEffect {
    /// <summary>
    /// Each call returns a new element description, and the AttributesBuilder gets capacity 0
    /// because no attribute is added.
    /// </summary>
    public static ViewElement CreateBecomeFirstResponderEffect() {
      var attribBuilder = new AttributesBuilder(0);
      // Each Invoke yields a fresh router, so no router instance is shared between elements.
      FSharpFunc<Unit, BecomeFirstResponderEffectRouter> create = new FirstResponderRouterFactory();
      FSharpFunc<FSharpValueOption<ViewElement>, FSharpFunc<ViewElement, FSharpFunc<BecomeFirstResponderEffectRouter, Unit>>> update = new FirstResponderUpdater();
      FSharpTypeFunc updateAttached = new FirstResponderSpecializer();
      // The four Specialize calls fix TKey=int, TPrev=FSharpValueOption<ViewElement>,
      // TCurr=ViewElement and TTarget=object. They produce a FirstResponderUpdaterClosure with
      // exactly the types the cast expects, and the cast holds because a four-argument optimized
      // closure is also the curried FSharpFunc chain.
      return ViewElement.Create<BecomeFirstResponderEffectRouter>(create, update, (FSharpFunc<int, FSharpFunc<FSharpValueOption<ViewElement>, FSharpFunc<ViewElement, FSharpFunc<object, Unit>>>>)((FSharpTypeFunc)((FSharpTypeFunc)((FSharpTypeFunc)updateAttached.Specialize<int>()).Specialize<FSharpValueOption<ViewElement>>()).Specialize<ViewElement>()).Specialize<object>(), attribBuilder);
    }

    internal sealed class FirstResponderRouterFactory : FSharpFunc<Unit, BecomeFirstResponderEffectRouter> {
      internal FirstResponderRouterFactory() {
      }
      public override BecomeFirstResponderEffectRouter Invoke(Unit unitVar0) {
        return new BecomeFirstResponderEffectRouter();
      }
    }

    /// <summary>
    /// Update step for the router: it ignores the previous element, the new element and the router,
    /// so no attribute change is ever applied to it.
    /// </summary>
    internal sealed class FirstResponderUpdater : OptimizedClosures.FSharpFunc<FSharpValueOption<ViewElement>, ViewElement, BecomeFirstResponderEffectRouter, Unit> {
      internal FirstResponderUpdater() {
      }
      public override Unit Invoke(FSharpValueOption<ViewElement> prevOpt, ViewElement source, BecomeFirstResponderEffectRouter target) {
        // F# represents unit as null in interop, so null is the normal unit result here.
        return null;
      }
    }

    internal sealed class FirstResponderSpecializer : FSharpTypeFunc {
      internal FirstResponderSpecializer() {
      }
      /// <summary>
      /// First stage of the type function: it fixes TKey and passes itself to the next stage.
      /// </summary>
      public override object Specialize<TKey>() {
        return new FirstResponderNestedSpecializer<TKey>(this);
      }
    }

    internal sealed class FirstResponderNestedSpecializer<TKey> : FSharpTypeFunc {
      public FirstResponderSpecializer Specializer;
      /// <summary>
      /// Each later stage stores every earlier stage and passes them forward, so the final closure
      /// holds the whole chain; no stage calls the ones it stores.
      /// </summary>
      internal FirstResponderNestedSpecializer(FirstResponderSpecializer specializer) {
        Specializer = specializer;
      }
      public override object Specialize<TPrev>() {
        return new FirstResponderDoubleSpecializer<TKey, TPrev>(Specializer, this);
      }
    }

    internal sealed class FirstResponderDoubleSpecializer<TKey, TPrev> : FSharpTypeFunc {
      public FirstResponderSpecializer Specializer;
      public FirstResponderNestedSpecializer<TKey> NestedSpecializer;
      internal FirstResponderDoubleSpecializer(FirstResponderSpecializer specializer, FirstResponderNestedSpecializer<TKey> nestedSpecializer) {
        Specializer = specializer;
        NestedSpecializer = nestedSpecializer;
      }
      /// <summary>
      /// Fixes TCurr once TKey and TPrev are fixed, and the result still needs one more Specialize
      /// call.
      /// </summary>
      public override object Specialize<TCurr>() {
        return new FirstResponderTripleSpecializer<TKey, TPrev, TCurr>(Specializer, NestedSpecializer, this);
      }
    }

    internal sealed class FirstResponderTripleSpecializer<TKey, TPrev, TCurr> : FSharpTypeFunc {
      public FirstResponderSpecializer Specializer;
      public FirstResponderNestedSpecializer<TKey> NestedSpecializer;
      public FirstResponderDoubleSpecializer<TKey, TPrev> DoubleSpecializer;
      internal FirstResponderTripleSpecializer(FirstResponderSpecializer specializer, FirstResponderNestedSpecializer<TKey> nestedSpecializer, FirstResponderDoubleSpecializer<TKey, TPrev> doubleSpecializer) {
        Specializer = specializer;
        NestedSpecializer = nestedSpecializer;
        DoubleSpecializer = doubleSpecializer;
      }
      /// <summary>
      /// Last stage: fixing TTarget yields a callable closure instead of another type function.
      /// </summary>
      public override object Specialize<TTarget>() {
        return new FirstResponderUpdaterClosure<TKey, TPrev, TCurr, TTarget>(Specializer, NestedSpecializer, DoubleSpecializer, this);
      }
    }

    internal sealed class FirstResponderUpdaterClosure<TKey, TPrev, TCurr, TTarget> : OptimizedClosures.FSharpFunc<TKey, TPrev, TCurr, TTarget, Unit> {
      public FirstResponderSpecializer Specializer;
      public FirstResponderNestedSpecializer<TKey> NestedSpecializer;
      public FirstResponderDoubleSpecializer<TKey, TPrev> DoubleSpecializer;
      public FirstResponderTripleSpecializer<TKey, TPrev, TCurr> TripleSpecializer;
      internal FirstResponderUpdaterClosure(FirstResponderSpecializer specializer, FirstResponderNestedSpecializer<TKey> nestedSpecializer, FirstResponderDoubleSpecializer<TKey, TPrev> doubleSpecializer, FirstResponderTripleSpecializer<TKey, TPrev, TCurr> tripleSpecializer) {
        Specializer = specializer;
        NestedSpecializer = nestedSpecializer;
        DoubleSpecializer = doubleSpecializer;
        TripleSpecializer = tripleSpecializer;
      }
      /// <summary>
      /// All four arguments are ignored, so attached properties of the target are not updated by
      /// this effect.
      /// </summary>
      public override Unit Invoke(TKey key, TPrev prev, TCurr curr, TTarget target) {
        return null;
      }
    }
  }
}

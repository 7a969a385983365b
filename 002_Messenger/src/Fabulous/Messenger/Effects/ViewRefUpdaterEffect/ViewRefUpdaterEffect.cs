/*
 * Defines an effect element that carries one ViewRef attribute and copies it onto the Ref property
 * of a ViewRefUpdaterEffectRouter. CreateViewRefEffect always stores the given reference, then
 * gives ViewElement.Create a router factory, an update function and an attached-property updater.
 * On each update, ViewRefUpdater writes through ViewRefSetter only when the reference differs from
 * the previous element's under F# generic equality. When the attribute is gone it clears Ref to
 * null. The attached updater hands its arguments unchanged to the Fabulous attached-property
 * routine.
 */
using Fabulous;
using Microsoft.FSharp.Core;
using global::Messenger.Xamarin.Effects;

namespace Fabulous.Messenger.Effects.ViewRefUpdaterEffect {
  [AutoOpen]
  [CompilationMapping(SourceConstructFlags.Module)]
  public static class KeyboardMarginEffect {
    [CompilationMapping(SourceConstructFlags.Value)]
    public static AttributeKey<ViewRef> ViewRefEffect {
      get { return global::App.Layout.ViewRefKeys.ViewRefEffect; }
    }

    /// <summary>
    /// Exactly one attribute is added on every call, so the capacity is fixed at 1.
    /// </summary>
    public static ViewElement CreateViewRefEffect(ViewRef @ref) {
      var attribCount = 1;
      var attribBuilder = new AttributesBuilder(attribCount);
      attribBuilder.Add<ViewRef>(ViewRefEffect, @ref);
      FSharpFunc<Unit, ViewRefUpdaterEffectRouter> create = new ViewRefRouterFactory();
      FSharpFunc<FSharpValueOption<ViewElement>, FSharpFunc<ViewElement, FSharpFunc<ViewRefUpdaterEffectRouter, Unit>>> update = new ViewRefUpdater();
      FSharpTypeFunc updateAttached = new ViewRefSpecializer();
      // Fixing TTarget=object yields a ViewRefAttachedUpdater<object>, whose four-argument closure
      // form allows the cast to the curried signature.
      return ViewElement.Create<ViewRefUpdaterEffectRouter>(create, update, (FSharpFunc<int, FSharpFunc<FSharpValueOption<ViewElement>, FSharpFunc<ViewElement, FSharpFunc<object, Unit>>>>)updateAttached.Specialize<object>(), attribBuilder);
    }

    internal sealed class ViewRefRouterFactory : FSharpFunc<Unit, ViewRefUpdaterEffectRouter> {
      internal ViewRefRouterFactory() {
      }
      public override ViewRefUpdaterEffectRouter Invoke(Unit unitVar0) {
        return new ViewRefUpdaterEffectRouter();
      }
    }

    internal sealed class ViewRefSetter : OptimizedClosures.FSharpFunc<ViewRefUpdaterEffectRouter, ViewRef, Unit> {
      internal ViewRefSetter() {
      }
      public override Unit Invoke(ViewRefUpdaterEffectRouter t, ViewRef value) {
        // The router receives the reference itself, so Ref and the element share the same ViewRef.
        t.Ref = value;
        return null;
      }
    }

    internal sealed class ViewRefUpdater : OptimizedClosures.FSharpFunc<FSharpValueOption<ViewElement>, ViewElement, ViewRefUpdaterEffectRouter, Unit> {
      internal ViewRefUpdater() {
      }
      public override Unit Invoke(FSharpValueOption<ViewElement> prevOpt, ViewElement source, ViewRefUpdaterEffectRouter target) {
        FSharpFunc<ViewRefUpdaterEffectRouter, FSharpFunc<ViewRef, Unit>> updater = new ViewRefSetter();
        FSharpOption<ViewRef> defaultValue = null;
        var prevValue = (prevOpt.IsValueSome ? prevOpt.Item.TryGetAttributeKeyed<ViewRef>(ViewRefEffect) : FSharpValueOption<ViewRef>.ValueNone);
        var currValue = source.TryGetAttributeKeyed<ViewRef>(ViewRefEffect);
        // GenericEqualityIntrinsic is F# generic equality, which falls back to Equals, so an equal
        // ViewRef in both elements leaves Ref untouched.
        if (prevValue.IsValueSome && currValue.IsValueSome && LanguagePrimitives.HashCompare.GenericEqualityIntrinsic<ViewRef>(prevValue.Item, currValue.Item)) {
          return null;
        }
        // If the attribute vanished, DefaultArg with a None default yields null and Ref is
        // cleared; if it was never present, nothing is written.
        if (currValue.IsValueNone) {
          if (prevValue.IsValueNone) {
            return null;
          }
          return FSharpFunc<ViewRefUpdaterEffectRouter, ViewRef>.InvokeFast<Unit>(updater, target, Operators.DefaultArg<ViewRef>(defaultValue, null));
        }
        return FSharpFunc<ViewRefUpdaterEffectRouter, ViewRef>.InvokeFast<Unit>(updater, target, currValue.Item);
      }
    }

    internal sealed class ViewRefSpecializer : FSharpTypeFunc {
      internal ViewRefSpecializer() {
      }
      public override object Specialize<TTarget>() {
        return new ViewRefAttachedUpdater<TTarget>(this);
      }
    }

    internal sealed class ViewRefAttachedUpdater<TTarget> : OptimizedClosures.FSharpFunc<int, FSharpValueOption<ViewElement>, ViewElement, TTarget, Unit> {
      public ViewRefSpecializer Specializer;
      internal ViewRefAttachedUpdater(ViewRefSpecializer specializer) {
        Specializer = specializer;
      }
      public override Unit Invoke(int key, FSharpValueOption<ViewElement> prev, ViewElement curr, TTarget target) {
        // Passes key, previous and current elements and target unchanged to
        // ViewBuilders.UpdateViewAttachedProperties.
        Fabulous.XamarinForms.ViewBuilders.UpdateViewAttachedProperties(key, prev, curr, target);
        return null;
      }
    }
  }
}

namespace App.Layout {
  internal static class ViewRefKeys {
    /// <summary>
    /// A single static instance, read by both the builder and the updater.
    /// </summary>
    internal static readonly AttributeKey<ViewRef> ViewRefEffect = new AttributeKey<ViewRef>("ViewRefEffect");
  }
}

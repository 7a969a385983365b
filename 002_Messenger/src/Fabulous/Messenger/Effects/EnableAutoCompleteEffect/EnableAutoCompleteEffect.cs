/*
 * Defines an effect element whose one optional attribute, keyed AutoCompleteEnabled, drives the
 * Enabled flag of an EnableAutoCompleteEffectRouter. CreateAutoCompleteEffect stores the flag only
 * when the caller supplies it, then gives ViewElement.Create a router factory, an update function
 * and an attached-property updater. On each update, AutoCompleteUpdater compares the flag in the
 * previous and new elements and writes to the router through EnabledSetter only when the flag
 * changed. The key lives in App.Layout.EnableAutoCompleteKeys, so the builder and the updater
 * store and read under the same instance.
 */
using Fabulous;
using Microsoft.FSharp.Core;
using global::Messenger.Xamarin.Effects;

namespace Fabulous.Messenger.Effects.EnableAutoCompleteEffect {
  [AutoOpen]
  [CompilationMapping(SourceConstructFlags.Module)]
  public static class EnableAutoCompleteEffect {
    [CompilationMapping(SourceConstructFlags.Value)]
    public static AttributeKey<bool> AutoCompleteEnabled {
      get { return global::App.Layout.EnableAutoCompleteKeys.AutoCompleteEnabled; }
    }

    public static ViewElement CreateAutoCompleteEffect([OptionalArgument] FSharpOption<bool> enabled) {
      // Capacity counts only the supplied attributes: None (null in C#) gives 0, and Some true or
      // Some false gives 1.
      var attribCount = (enabled == null ? 0 : 1);
      var attribBuilder = new AttributesBuilder(attribCount);
      // An omitted argument leaves the attribute absent, and the updater treats absence
      // differently from an explicit false.
      if (enabled != null) {
        attribBuilder.Add<bool>(AutoCompleteEnabled, enabled.Value);
      }
      FSharpFunc<Unit, EnableAutoCompleteEffectRouter> create = new AutoCompleteRouterFactory();
      FSharpFunc<FSharpValueOption<ViewElement>, FSharpFunc<ViewElement, FSharpFunc<EnableAutoCompleteEffectRouter, Unit>>> update = new AutoCompleteUpdater();
      FSharpTypeFunc updateAttached = new AutoCompleteSpecializer();
      // Specialize<object> fixes TTarget=object, which gives an
      // AutoCompleteAttachedUpdater<object>, a four-argument closure that can be cast to the
      // curried signature.
      return ViewElement.Create<EnableAutoCompleteEffectRouter>(create, update, (FSharpFunc<int, FSharpFunc<FSharpValueOption<ViewElement>, FSharpFunc<ViewElement, FSharpFunc<object, Unit>>>>)updateAttached.Specialize<object>(), attribBuilder);
    }

    internal sealed class AutoCompleteRouterFactory : FSharpFunc<Unit, EnableAutoCompleteEffectRouter> {
      internal AutoCompleteRouterFactory() {
      }
      public override EnableAutoCompleteEffectRouter Invoke(Unit unitVar0) {
        return new EnableAutoCompleteEffectRouter();
      }
    }

    internal sealed class EnabledSetter : OptimizedClosures.FSharpFunc<EnableAutoCompleteEffectRouter, bool, Unit> {
      internal EnabledSetter() {
      }
      public override Unit Invoke(EnableAutoCompleteEffectRouter t, bool value) {
        t.Enabled = value;
        return null;
      }
    }

    internal sealed class AutoCompleteUpdater : OptimizedClosures.FSharpFunc<FSharpValueOption<ViewElement>, ViewElement, EnableAutoCompleteEffectRouter, Unit> {
      internal AutoCompleteUpdater() {
      }
      /// <summary>
      /// There are four cases: both present and equal skips; both absent skips; only the previous
      /// present resets to false; the new one present writes it. For example, a previous true with
      /// a new absent sets Enabled false, and a previous absent with a new false still writes
      /// false.
      /// </summary>
      public override Unit Invoke(FSharpValueOption<ViewElement> prevOpt, ViewElement source, EnableAutoCompleteEffectRouter target) {
        FSharpFunc<EnableAutoCompleteEffectRouter, FSharpFunc<bool, Unit>> updater = new EnabledSetter();
        // None here makes DefaultArg below always fall back to false.
        FSharpOption<bool> defaultValue = null;
        // With no previous element, as on first creation, the flag counts as absent, the same as
        // for a previous element without it.
        var prevValue = (prevOpt.IsValueSome ? prevOpt.Item.TryGetAttributeKeyed<bool>(AutoCompleteEnabled) : FSharpValueOption<bool>.ValueNone);
        var currValue = source.TryGetAttributeKeyed<bool>(AutoCompleteEnabled);
        if (prevValue.IsValueSome && currValue.IsValueSome && prevValue.Item == currValue.Item) {
          return null;
        }
        if (currValue.IsValueNone) {
          if (prevValue.IsValueNone) {
            return null;
          }
          return FSharpFunc<EnableAutoCompleteEffectRouter, bool>.InvokeFast<Unit>(updater, target, Operators.DefaultArg<bool>(defaultValue, false));
        }
        return FSharpFunc<EnableAutoCompleteEffectRouter, bool>.InvokeFast<Unit>(updater, target, currValue.Item);
      }
    }

    internal sealed class AutoCompleteSpecializer : FSharpTypeFunc {
      internal AutoCompleteSpecializer() {
      }
      public override object Specialize<TTarget>() {
        return new AutoCompleteAttachedUpdater<TTarget>(this);
      }
    }

    internal sealed class AutoCompleteAttachedUpdater<TTarget> : OptimizedClosures.FSharpFunc<int, FSharpValueOption<ViewElement>, ViewElement, TTarget, Unit> {
      public AutoCompleteSpecializer Specializer;
      internal AutoCompleteAttachedUpdater(AutoCompleteSpecializer specializer) {
        Specializer = specializer;
      }
      public override Unit Invoke(int key, FSharpValueOption<ViewElement> prev, ViewElement curr, TTarget target) {
        // Passes key, previous and current elements and target unchanged to the shared Fabulous
        // attached-property routine.
        Fabulous.XamarinForms.ViewBuilders.UpdateViewAttachedProperties(key, prev, curr, target);
        return null;
      }
    }
  }
}

namespace App.Layout {
  internal static class EnableAutoCompleteKeys {
    /// <summary>
    /// Created once when the type initializes, and the string names the attribute.
    /// </summary>
    internal static readonly AttributeKey<bool> AutoCompleteEnabled = new AttributeKey<bool>("AutoCompleteEnabled");
  }
}

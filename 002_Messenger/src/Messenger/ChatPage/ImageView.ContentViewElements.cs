/*
 * Builds and updates the views for an extended image and a content view inside Fabulous's
 * diff-based view model. The extended image updater first applies the library's ordinary image
 * update, then compares four keyed attributes (transformations, full-image fetch function, local
 * file path and signature) between the previous and current view elements. It writes a bindable
 * property only when that attribute appeared, changed or disappeared. The content view factory and
 * updater create a plain ContentView and hand its diffing to the library, while the three keyed
 * updaters ignore their arguments and return unit.
 */
using System;
using Fabulous;
using Fabulous.XamarinForms;
using Fabulous.Messenger.ExtendedImage;
using Messenger.Xamarin.ExtendedImage;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;

namespace Messenger.ChatPage
{
  public static partial class ImageView
  {
    [Serializable]
    internal sealed partial class ExtendedImageUpdater : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<Microsoft.FSharp.Core.FSharpValueOption<ViewElement>, Fabulous.ViewElement, ExtendedImageView, Microsoft.FSharp.Core.Unit>
    {
      /// <summary>
      /// prev is ValueNone on first render, so every previous attribute then counts as absent. Each
      /// block below follows one rule: both absent skips the property, both present and equal skips
      /// it, and any other case sets the current value or, when the attribute was dropped, a fixed
      /// default.
      /// </summary>
      public override Microsoft.FSharp.Core.Unit Invoke(Microsoft.FSharp.Core.FSharpValueOption<Fabulous.ViewElement> prev, Fabulous.ViewElement source, ExtendedImageView target)
      {
        // Inherited Image attributes are handled by the library, with target passed as its Image
        // base, before the extended attributes are compared.
        Fabulous.XamarinForms.ViewBuilders.UpdateImage(prev, source, (global::Xamarin.Forms.Image)target);
        Microsoft.FSharp.Collections.FSharpList<Transformation> defaultValue = Microsoft.FSharp.Collections.FSharpList<Transformation>.Empty;
        Microsoft.FSharp.Core.FSharpOption<FSharpList<Transformation>> defaultMaybe = FSharpOption<FSharpList<Transformation>>.Some(defaultValue);
        Microsoft.FSharp.Core.FSharpValueOption<FSharpList<Transformation>> valuePrev = (prev.Tag == 1) ? prev.Item.TryGetAttributeKeyed<FSharpList<Transformation>>(ExtendedImageExtensions.AttributeKeys.Transformations) : FSharpValueOption<FSharpList<Transformation>>.ValueNone;
        Microsoft.FSharp.Core.FSharpValueOption<FSharpList<Transformation>> valueCurr = source.TryGetAttributeKeyed<FSharpList<Transformation>>(ExtendedImageExtensions.AttributeKeys.Transformations);
        // Lists are compared with F# structural equality, so a freshly built list with equal
        // elements counts as unchanged: prev [A; B] and curr [A; B] give true and no SetValue.
        bool sameTransformations = valuePrev.Tag == 1 && valueCurr.Tag == 1 && valuePrev.Item.Equals((object)valueCurr.Item, LanguagePrimitives.GenericEqualityComparer);
        // Example: prev had transformations and curr has none, so sameTransformations is false and
        // the pair is not both absent, and the property is written.
        if (!sameTransformations && !(valuePrev.Tag == 0 && valueCurr.Tag == 0))
        {
          // defaultMaybe always holds Some(empty), so DefaultArg yields the empty list and the
          // null fallback is not reached; a removed attribute resets the property to an empty
          // list.
          FSharpList<Transformation> value2 = (valueCurr.Tag == 1) ? valueCurr.Item : Operators.DefaultArg<FSharpList<Transformation>>(defaultMaybe, (FSharpList<Transformation>)null);
          ((global::Xamarin.Forms.BindableObject)target).SetValue(ExtendedImageModule.Transformations, (object)value2);
        }

        Func<int, FSharpAsync<FSharpOption<string>>> defaultValue_2 = null;
        Microsoft.FSharp.Core.FSharpOption<Func<int, FSharpAsync<FSharpOption<string>>>> defaultMaybe_2 = Microsoft.FSharp.Core.FSharpOption<Func<int, FSharpAsync<FSharpOption<string>>>>.Some(defaultValue_2);
        Microsoft.FSharp.Core.FSharpValueOption<Func<int, FSharpAsync<FSharpOption<string>>>> valuePrev_2 = (prev.Tag == 1) ? prev.Item.TryGetAttributeKeyed<Func<int, FSharpAsync<FSharpOption<string>>>>(ExtendedImageExtensions.AttributeKeys.FetchFullImage) : FSharpValueOption<Func<int, FSharpAsync<FSharpOption<string>>>>.ValueNone;
        Microsoft.FSharp.Core.FSharpValueOption<Func<int, FSharpAsync<FSharpOption<string>>>> valueCurr_2 = source.TryGetAttributeKeyed<Func<int, FSharpAsync<FSharpOption<string>>>>(ExtendedImageExtensions.AttributeKeys.FetchFullImage);
        // The fetch function is compared through F# generic equality, which for a delegate falls
        // back to its Equals, so a different delegate instance for the same method and target
        // still counts as unchanged.
        bool sameFetch = valuePrev_2.Tag == 1 && valueCurr_2.Tag == 1 && LanguagePrimitives.HashCompare.GenericEqualityIntrinsic<Func<int, FSharpAsync<FSharpOption<string>>>>(valuePrev_2.Item, valueCurr_2.Item);
        if (!sameFetch && !(valuePrev_2.Tag == 0 && valueCurr_2.Tag == 0))
        {
          // When the fetch attribute is removed, the property is reset to null, which is the value
          // held in defaultMaybe_2.
          Func<int, FSharpAsync<FSharpOption<string>>> value2 = (valueCurr_2.Tag == 1) ? valueCurr_2.Item : Operators.DefaultArg<Func<int, FSharpAsync<FSharpOption<string>>>>(defaultMaybe_2, (Func<int, FSharpAsync<FSharpOption<string>>>)null);
          ((global::Xamarin.Forms.BindableObject)target).SetValue(ExtendedImageModule.FetchFullImage, (object)value2);
        }

        string defaultValue_3 = string.Empty;
        Microsoft.FSharp.Core.FSharpOption<string> defaultMaybe_3 = Microsoft.FSharp.Core.FSharpOption<string>.Some(defaultValue_3);
        Microsoft.FSharp.Core.FSharpValueOption<string> valuePrev_3 = (prev.Tag == 1) ? prev.Item.TryGetAttributeKeyed<string>(ExtendedImageExtensions.AttributeKeys.LocalFilePath) : FSharpValueOption<string>.ValueNone;
        Microsoft.FSharp.Core.FSharpValueOption<string> valueCurr_3 = source.TryGetAttributeKeyed<string>(ExtendedImageExtensions.AttributeKeys.LocalFilePath);
        // string.Equals is an ordinal, case-sensitive comparison, so "a.png" and "A.png" count as
        // a change.
        bool samePath = valuePrev_3.Tag == 1 && valueCurr_3.Tag == 1 && string.Equals(valuePrev_3.Item, valueCurr_3.Item);
        if (!samePath && !(valuePrev_3.Tag == 0 && valueCurr_3.Tag == 0))
        {
          // A removed local file path resets the property to an empty string, not null.
          string value2_2 = (valueCurr_3.Tag == 1) ? valueCurr_3.Item : Operators.DefaultArg<string>(defaultMaybe_3, (string)null);
          ((global::Xamarin.Forms.BindableObject)target).SetValue(ExtendedImageModule.LocalFilePath, (object)value2_2);
        }

        // Unlike the path, a removed signature resets the property to null, since the default
        // option wraps null.
        Microsoft.FSharp.Core.FSharpOption<string> defaultMaybe_4 = Microsoft.FSharp.Core.FSharpOption<string>.Some((string)null);
        Microsoft.FSharp.Core.FSharpValueOption<string> valuePrev_4 = (prev.Tag == 1) ? prev.Item.TryGetAttributeKeyed<string>(ExtendedImageExtensions.AttributeKeys.Signature) : FSharpValueOption<string>.ValueNone;
        Microsoft.FSharp.Core.FSharpValueOption<string> valueCurr_4 = source.TryGetAttributeKeyed<string>(ExtendedImageExtensions.AttributeKeys.Signature);
        bool sameSignature = valuePrev_4.Tag == 1 && valueCurr_4.Tag == 1 && string.Equals(valuePrev_4.Item, valueCurr_4.Item);
        if (!sameSignature && !(valuePrev_4.Tag == 0 && valueCurr_4.Tag == 0))
        {
          string value2_3 = (valueCurr_4.Tag == 1) ? valueCurr_4.Item : Operators.DefaultArg<string>(defaultMaybe_4, (string)null);
          ((global::Xamarin.Forms.BindableObject)target).SetValue(ExtendedImageModule.Signature, (object)value2_3);
        }
        // F# represents unit as null in .NET, so returning null ends the update with no result.
        return null;
      }
    }

    /// <summary>
    /// Holds no state; each call to Invoke returns a new, empty ContentView for the library to
    /// fill.
    /// </summary>
    [Serializable]
    internal sealed class ContentViewFactory : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, global::Xamarin.Forms.ContentView>
    {
      internal ContentViewFactory()
      {
      }

      public override global::Xamarin.Forms.ContentView Invoke(Microsoft.FSharp.Core.Unit unitVar)
      {
        return new global::Xamarin.Forms.ContentView();
      }
    }

    /// <summary>
    /// Wraps the library's content view update so it fits the three-argument closure shape used for
    /// updaters.
    /// </summary>
    [Serializable]
    internal sealed class ContentViewUpdater : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<Microsoft.FSharp.Core.FSharpValueOption<ViewElement>, Fabulous.ViewElement, global::Xamarin.Forms.ContentView, Microsoft.FSharp.Core.Unit>
    {
      internal ContentViewUpdater()
      {
      }

      public override Microsoft.FSharp.Core.Unit Invoke(Microsoft.FSharp.Core.FSharpValueOption<Fabulous.ViewElement> prev, Fabulous.ViewElement curr, global::Xamarin.Forms.ContentView target)
      {
        // All diffing of content, padding and other ContentView attributes is left to the library
        // call.
        Fabulous.XamarinForms.ViewBuilders.UpdateContentView(prev, curr, target);
        return null;
      }
    }

    /// <summary>
    /// Keyed updater whose key, previous element, current element and target are all ignored,
    /// leaving the object unchanged.
    /// </summary>
    [Serializable]
    internal sealed class NoOpKeyedUpdater : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<int, Microsoft.FSharp.Core.FSharpValueOption<ViewElement>, Fabulous.ViewElement, object, Microsoft.FSharp.Core.Unit>
    {
      internal NoOpKeyedUpdater()
      {
      }

      public override Microsoft.FSharp.Core.Unit Invoke(int key, Microsoft.FSharp.Core.FSharpValueOption<Fabulous.ViewElement> prev, Fabulous.ViewElement curr, object target)
      {
        return null;
      }
    }

    /// <summary>
    /// Same no-op as the untyped keyed updater, but typed to TTarget so it fits where a typed
    /// target closure is required.
    /// </summary>
    [Serializable]
    internal sealed class NoOpGenericKeyedUpdater<TTarget> : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<int, Microsoft.FSharp.Core.FSharpValueOption<ViewElement>, Fabulous.ViewElement, TTarget, Microsoft.FSharp.Core.Unit>
    {
      internal NoOpGenericKeyedUpdater()
      {
      }

      public override Microsoft.FSharp.Core.Unit Invoke(int key, Microsoft.FSharp.Core.FSharpValueOption<Fabulous.ViewElement> prev, Fabulous.ViewElement curr, TTarget target)
      {
        return null;
      }
    }

    /// <summary>
    /// Another no-op keyed updater over TTarget; its Invoke does nothing and returns unit.
    /// </summary>
    [Serializable]
    internal sealed class NoOpAnyTargetUpdater<TTarget> : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<int, Microsoft.FSharp.Core.FSharpValueOption<ViewElement>, Fabulous.ViewElement, TTarget, Microsoft.FSharp.Core.Unit>
    {
      internal NoOpAnyTargetUpdater()
      {
      }

      public override Microsoft.FSharp.Core.Unit Invoke(int key, Microsoft.FSharp.Core.FSharpValueOption<Fabulous.ViewElement> prev, Fabulous.ViewElement curr, TTarget target)
      {
        return null;
      }
    }
  }
}

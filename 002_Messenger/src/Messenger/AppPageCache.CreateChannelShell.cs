/*
 * Builds the Fabulous view elements and callbacks for the create-channel page shell. A lazy
 * sequence first yields a three-row Grid holding the page's children, then one view for each page
 * extension that passes the create-channel filter. Factory and updater functions create
 * AbsoluteLayout and ContentPageSettings targets and diff attributes between renders. Small
 * function objects capture page state for back handling, message dispatch and safe-area updates.
 * Much of that state sits in F# ref cells (hoverPage, addContentSafeAreaPadding, loop), so a write
 * through `contents` is seen by every holder of the same cell.
 */
namespace Messenger
{
  using System;
  using System.Collections.Generic;
  using System.Diagnostics;
  using System.Runtime.CompilerServices;
  using System.Runtime.InteropServices;
  using Fabulous;
  using Fabulous.Messenger.ExtendedContentPage;
  using Fabulous.XamarinForms;
  using static Fabulous.XamarinForms.InputTypes;
  using FabulousLoop;
  using global::Xamarin.Forms;
  using Messenger.Xamarin.ExtendedContentPage;
  using Microsoft.FSharp.Collections;
  using Microsoft.FSharp.Core;
  using Microsoft.FSharp.Core.CompilerServices;

  public static partial class AppPageCache
  {
    internal sealed partial class PageElementSequence : GeneratedSequenceBase<ViewElement>
    {
      /// <summary>
      /// Advances the sequence by one element. A return of 1 means `current` holds the next
      /// element, and 0 means the sequence is finished. The order is: state 0 (default) yields the
      /// grid, state 1 opens the extension enumerator, states 2 and 3 yield extension views until
      /// it runs out, and state 4 is the end.
      /// </summary>
      public override int GenerateNext(ref IEnumerable<ViewElement> next)
      {
        bool moveNext;
        switch (stateIndex)
        {
          // Runs on the call after the grid was yielded. It opens the filtered extension
          // enumerator, then falls through to the MoveNext check below.
          case 1:
            @enum = SeqModule.Filter<MainPageExtension>(new AppPageCache.CreateChannelExtensionFilter(), PageExtensions.extensions).GetEnumerator();
            stateIndex = 2;
            moveNext = true;
            break;
          case 2:
            moveNext = false;
            break;
          // An extension view was yielded last time, so enumeration resumes with the next
          // extension.
          case 3:
            moveNext = true;
            break;
          // The sequence is already finished, so every further call returns 0 without touching the
          // enumerator.
          case 4:
            current = null;
            return 0;
          // First call. The state moves to 1 before the grid is returned, so the next call starts
          // on the extensions.
          default:
            stateIndex = 1;
            // The children sequence is copied into a list here, so the whole list is built up
            // front when the grid element is created.
            FSharpList<ViewElement> res = SeqModule.ToList<ViewElement>(new AppPageCache.CreateChannelChildrenSequence(stickerPanelPage, hoverPage, addContentSafeAreaPadding, navigationPanelPage, loop, dispatch, null, 0, null));
            // Three rows: the first is sized to its content, and the rest is split 2:1. For
            // example, 300 units left after the Auto row gives 200 and 100.
            FSharpList<Dimension> rowDefinitions = FSharpList<Dimension>.Cons(Dimension.Auto, FSharpList<Dimension>.Cons(Dimension.NewStars(2.0), FSharpList<Dimension>.Cons(Dimension.NewStars(1.0), FSharpList<Dimension>.Empty)));
            // The capacity of 3 matches the three attributes added just below.
            AttributesBuilder attribBuilder = new AttributesBuilder(3);
            attribBuilder.Add<Dimension[]>(ViewAttributes.RowDefinitionsAttribKey, ArrayModule.OfList<Dimension>(rowDefinitions));
            attribBuilder.Add<double>(ViewAttributes.RowSpacingAttribKey, 0.0);
            attribBuilder.Add<ViewElement[]>(ViewAttributes.ChildrenAttribKey, ArrayModule.OfList<ViewElement>(res));
            // Proportional bounds (0,0,1,1) with LayoutFlags.All make the grid fill its parent
            // AbsoluteLayout at any size.
            current = ViewElement.Create<Grid>(new AppPageCache.CreateChannelGridFactory(), new AppPageCache.CreateChannelGridUpdater(), new AppPageCache.CreateChannelGridAttachedUpdater(), attribBuilder).WithAttribute<AbsoluteLayoutFlags>(ViewAttributes.LayoutFlagsAttribKey, AbsoluteLayoutFlags.All).WithAttribute<Rectangle>(ViewAttributes.LayoutBoundsAttribKey, new Rectangle(0.0, 0.0, 1.0, 1.0));
            return 1;
        }
        // Only states 1 and 3 set moveNext. When MoveNext returns false, control drops to the
        // disposal below.
        if (moveNext && @enum.MoveNext())
        {
          MainPageExtension extension = @enum.Current;
          stateIndex = 3;
          // Each extension builds its own view with a unit argument, and the state moves to 3 so
          // the next call keeps enumerating.
          current = extension.createView.Invoke(null);
          return 1;
        }
        // The state is set to 4 before Dispose, so a throwing Dispose still leaves the sequence
        // marked finished.
        stateIndex = 4;
        LanguagePrimitives.IntrinsicFunctions.Dispose<IEnumerator<MainPageExtension>>(@enum);
        @enum = null;
        stateIndex = 4;
        current = null;
        return 0;
      }

      /// <summary>
      /// Releases the extension enumerator if the sequence stopped part way through. States 0 and 1
      /// have no open enumerator, so only later states call Dispose. An exception is caught,
      /// unwrapped if it is a RuntimeWrappedException, and rethrown after the loop. Because the
      /// state is set to 4 before Dispose, the loop runs only once.
      /// </summary>
      public override void Close()
      {
        Exception e = null;
        while (stateIndex != 4)
        {
          try
          {
            if (stateIndex != 0 && stateIndex != 1)
            {
              stateIndex = 4;
              LanguagePrimitives.IntrinsicFunctions.Dispose<IEnumerator<MainPageExtension>>(@enum);
            }
            stateIndex = 4;
            current = null;
          }
          catch (Exception ex)
          {
            object wrapped = ex is RuntimeWrappedException runtimeWrapped ? runtimeWrapped.WrappedException : ex;
            e = (Exception) wrapped;
          }
        }
        if (e != null)
          throw e;
      }

      /// <summary>
      /// Tells callers whether Close has work to do. This is true in states 2 and 3, when the
      /// extension enumerator may be open, and false in 0, 1 and 4.
      /// </summary>
      public override bool CheckClose
      {
        get
        {
          switch (stateIndex)
          {
            case 0:
            case 4:
              return false;
            case 1:
              return false;
            case 2:
              return true;
            case 3:
              return true;
            default:
              return true;
          }
        }
      }

      [DebuggerNonUserCode]
      public override ViewElement LastGenerated
      {
        get
        {
          return current;
        }
      }

      /// <summary>
      /// Returns a new instance built from the same captured page values, so each enumeration
      /// starts again from the grid.
      /// </summary>
      [DebuggerNonUserCode]
      public override IEnumerator<ViewElement> GetFreshEnumerator()
      {
        return new AppPageCache.PageElementSequence(stickerPanelPage, hoverPage, addContentSafeAreaPadding, navigationPanelPage, loop, dispatch, null, 0, null);
      }
    }

    /// <summary>
    /// Creates an empty AbsoluteLayout as the target that the updaters below fill.
    /// </summary>
    [Serializable]
    internal sealed class AbsoluteLayoutFactory2 : FSharpFunc<Unit, AbsoluteLayout>
    {
      [DebuggerNonUserCode]
      internal AbsoluteLayoutFactory2()
      {
      }

      public override AbsoluteLayout Invoke(Unit unitVar)
      {
        return new AbsoluteLayout();
      }
    }

    /// <summary>
    /// Applies the differences between the previous element (none on the first render) and the
    /// current one to the AbsoluteLayout, using the shared layout updater.
    /// </summary>
    [Serializable]
    internal sealed class AbsoluteLayoutUpdater3 : OptimizedClosures.FSharpFunc<FSharpValueOption<ViewElement>, ViewElement, AbsoluteLayout, Unit>
    {
      [DebuggerNonUserCode]
      internal AbsoluteLayoutUpdater3()
      {
      }

      public override Unit Invoke(FSharpValueOption<ViewElement> prev, ViewElement curr, AbsoluteLayout target)
      {
        ViewBuilders.UpdateLayoutOfT<global::Xamarin.Forms.View>(prev, curr, target);
        return null;
      }
    }

    /// <summary>
    /// Updates the AbsoluteLayout attached properties of a child, identified by the attribute key,
    /// on the given target object.
    /// </summary>
    [Serializable]
    internal sealed class AbsoluteLayoutPropertyUpdater2 : OptimizedClosures.FSharpFunc<int, FSharpValueOption<ViewElement>, ViewElement, object, Unit>
    {
      [DebuggerNonUserCode]
      internal AbsoluteLayoutPropertyUpdater2()
      {
      }

      public override Unit Invoke(int key, FSharpValueOption<ViewElement> prev, ViewElement curr, object target)
      {
        ViewBuilders.UpdateAbsoluteLayoutAttachedProperties(key, prev, curr, target);
        return null;
      }
    }

    /// <summary>
    /// Holds the page values that the back-button check needs, so they can be passed to
    /// TryPopModalPageOnBack later. Its bool result is the back-handling answer.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.Closure)]
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    [SpecialName]
    internal sealed class PageBackHandler
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public StickerPanelPageContainer stickerPanelPage;

      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public FSharpRef<FSharpOption<HoverPageModel>> hoverPage;

      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public string pageId;

      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public FSharpOption<FSharpFunc<Unit, bool>> backPressed;

      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public int stackLength;

      public PageBackHandler(
        StickerPanelPageContainer stickerPanelPage,
        FSharpRef<FSharpOption<HoverPageModel>> hoverPage,
        string pageId,
        FSharpOption<FSharpFunc<Unit, bool>> backPressed,
        int stackLength)
      {
        this.stickerPanelPage = stickerPanelPage;
        this.hoverPage = hoverPage;
        this.pageId = pageId;
        this.backPressed = backPressed;
        this.stackLength = stackLength;
      }

      /// <summary>
      /// The final null fills the unit parameter of TryPopModalPageOnBack.
      /// </summary>
      internal bool Invoke()
      {
        return AppPageCache.TryPopModalPageOnBack(this.stickerPanelPage, this.hoverPage, this.pageId, this.backPressed, this.stackLength, null);
      }
    }

    /// <summary>
    /// Builds the page settings object. When adjustBottomInset is None, the bottom inset defaults
    /// to false.
    /// </summary>
    [Serializable]
    internal sealed class ContentPageFactory2 : FSharpFunc<Unit, ContentPageSettings>
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public FSharpOption<bool> adjustBottomInset;

      [DebuggerNonUserCode]
      internal ContentPageFactory2(FSharpOption<bool> adjustBottomInset)
      {
        this.adjustBottomInset = adjustBottomInset;
      }

      public override ContentPageSettings Invoke(Unit unitVar0)
      {
        return new ContentPageSettings(OptionModule.DefaultValue<bool>(false, this.adjustBottomInset));
      }
    }

    /// <summary>
    /// Updates the shared content-page attributes, then diffs three extended attributes. Each
    /// follows one rule: when both the previous and current values are present and equal, nothing
    /// happens; when the current value is missing but the previous one was set, the default is
    /// written back; when the current value is present, it is assigned. On the first render prev is
    /// ValueNone, so only attributes present on `source` are written.
    /// </summary>
    [Serializable]
    internal sealed class ContentPageUpdater2 : OptimizedClosures.FSharpFunc<FSharpValueOption<ViewElement>, ViewElement, ContentPageSettings, Unit>
    {
      [DebuggerNonUserCode]
      internal ContentPageUpdater2()
      {
      }

      public override Unit Invoke(FSharpValueOption<ViewElement> prev, ViewElement source, ContentPageSettings target)
      {
        ViewBuilders.UpdateContentPage(prev, source, target);
        // The default for a removed callback is a null delegate, so a removed handler is cleared.
        FSharpOption<Func<bool>> defaultCallback = FSharpOption<Func<bool>>.Some(null);
        FSharpValueOption<Func<bool>> prevCallback;
        // Tag 1 means ValueSome, that is, a previous element exists to compare with.
        if (prev.Tag == 1)
          prevCallback = prev.Item.TryGetAttributeKeyed<Func<bool>>(Fabulous.Messenger.ExtendedContentPage.ExtendedContentPageExtensions.OnBackButtonPressed);
        else
          prevCallback = FSharpValueOption<Func<bool>>.ValueNone;
        FSharpValueOption<Func<bool>> currCallback = source.TryGetAttributeKeyed<Func<bool>>(Fabulous.Messenger.ExtendedContentPage.ExtendedContentPageExtensions.OnBackButtonPressed);
        // Compares the delegates with F# generic equality, so a new delegate that is not equal to
        // the old one is reassigned.
        if (prevCallback.Tag == 1 && currCallback.Tag == 1 && LanguagePrimitives.HashCompare.GenericEqualityIntrinsic<Func<bool>>(prevCallback.Item, currCallback.Item))
        {
        }
        else if (currCallback.Tag == 0)
        {
          if (prevCallback.Tag != 0)
            target.OnBackButtonPressedCallback = Operators.DefaultArg<Func<bool>>(defaultCallback, null);
        }
        else
          target.OnBackButtonPressedCallback = currCallback.Item;
        // Example: the previous render set UseSafeArea to true and the current one omits it, so
        // the target goes back to false.
        FSharpOption<bool> defaultUseSafeArea = FSharpOption<bool>.Some(false);
        FSharpValueOption<bool> prevUseSafeArea;
        if (prev.Tag == 1)
          prevUseSafeArea = prev.Item.TryGetAttributeKeyed<bool>(Fabulous.Messenger.ExtendedContentPage.ExtendedContentPageExtensions.UseSafeArea);
        else
          prevUseSafeArea = FSharpValueOption<bool>.ValueNone;
        FSharpValueOption<bool> currUseSafeArea = source.TryGetAttributeKeyed<bool>(Fabulous.Messenger.ExtendedContentPage.ExtendedContentPageExtensions.UseSafeArea);
        if (prevUseSafeArea.Tag == 1 && currUseSafeArea.Tag == 1 && prevUseSafeArea.Item == currUseSafeArea.Item)
        {
        }
        else if (currUseSafeArea.Tag == 0)
        {
          if (prevUseSafeArea.Tag != 0)
            target.UseSafeArea = Operators.DefaultArg<bool>(defaultUseSafeArea, false);
        }
        else
          target.UseSafeArea = currUseSafeArea.Item;
        // A removed SafeAreaAdjustment resets to None (null), not to a zero Thickness.
        FSharpOption<Thickness> noAdjustment = null;
        FSharpOption<FSharpOption<Thickness>> defaultAdjustment = FSharpOption<FSharpOption<Thickness>>.Some(noAdjustment);
        FSharpValueOption<FSharpOption<Thickness>> prevAdjustment;
        if (prev.Tag == 1)
          prevAdjustment = prev.Item.TryGetAttributeKeyed<FSharpOption<Thickness>>(Fabulous.Messenger.ExtendedContentPage.ExtendedContentPageExtensions.SafeAreaAdjustment);
        else
          prevAdjustment = FSharpValueOption<FSharpOption<Thickness>>.ValueNone;
        FSharpValueOption<FSharpOption<Thickness>> currAdjustment = source.TryGetAttributeKeyed<FSharpOption<Thickness>>(Fabulous.Messenger.ExtendedContentPage.ExtendedContentPageExtensions.SafeAreaAdjustment);
        // Once the last attribute is handled, every branch returns unit (null).
        if (prevAdjustment.Tag == 1 && currAdjustment.Tag == 1 && LanguagePrimitives.HashCompare.GenericEqualityIntrinsic<FSharpOption<Thickness>>(prevAdjustment.Item, currAdjustment.Item))
          return null;
        if (currAdjustment.Tag == 0)
        {
          if (prevAdjustment.Tag == 0)
            return null;
          target.SafeAreaAdjustment = Operators.DefaultArg<FSharpOption<Thickness>>(defaultAdjustment, null);
          return null;
        }
        else
        {
          target.SafeAreaAdjustment = currAdjustment.Item;
          return null;
        }
      }
    }

    [Serializable]
    internal sealed partial class PageElementBuilder : FSharpFunc<int, ViewElement>
    {
      /// <summary>
      /// Captured page values. The ref-cell fields share mutable state with the other closures
      /// built from the same cells.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public StickerPanelPageContainer stickerPanelPage;

      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public FSharpRef<FSharpOption<HoverPageModel>> hoverPage;

      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public bool useSafeArea;

      /// <summary>
      /// Ref cell that SafeAreaPaddingMessage overwrites when a page message is handled.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public FSharpRef<bool> addContentSafeAreaPadding;

      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public bool adjustBottomInset;

      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public FSharpOption<Thickness> safeAreaAdjustment;

      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public FSharpOption<Tuple<NavigationPanelPage, FSharpFunc<Unit, Unit>>> navigationPanelPage;

      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public string pageId;

      /// <summary>
      /// Ref cell holding the page's loop program. It is read through `contents` at call time, so
      /// it can be filled after this object is built.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public FSharpRef<LoopProgram<CreateChannelPage.Model, CreateChannelPage.Message>> loop;

      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public FSharpFunc<CreateChannelPage.Message, Unit> dispatch;

      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public FSharpOption<FSharpFunc<Unit, bool>> backPressed;

      [DebuggerNonUserCode]
      internal PageElementBuilder(
        StickerPanelPageContainer stickerPanelPage,
        FSharpRef<FSharpOption<HoverPageModel>> hoverPage,
        bool useSafeArea,
        FSharpRef<bool> addContentSafeAreaPadding,
        bool adjustBottomInset,
        FSharpOption<Thickness> safeAreaAdjustment,
        FSharpOption<Tuple<NavigationPanelPage, FSharpFunc<Unit, Unit>>> navigationPanelPage,
        string pageId,
        FSharpRef<LoopProgram<CreateChannelPage.Model, CreateChannelPage.Message>> loop,
        FSharpFunc<CreateChannelPage.Message, Unit> dispatch,
        FSharpOption<FSharpFunc<Unit, bool>> backPressed)
      {
        this.stickerPanelPage = stickerPanelPage;
        this.hoverPage = hoverPage;
        this.useSafeArea = useSafeArea;
        this.addContentSafeAreaPadding = addContentSafeAreaPadding;
        this.adjustBottomInset = adjustBottomInset;
        this.safeAreaAdjustment = safeAreaAdjustment;
        this.navigationPanelPage = navigationPanelPage;
        this.pageId = pageId;
        this.loop = loop;
        this.dispatch = dispatch;
        this.backPressed = backPressed;
      }
    }

    /// <summary>
    /// Forwards each create-channel message to whichever loop program is in the ref cell when the
    /// message arrives, not when the dispatcher was created.
    /// </summary>
    [Serializable]
    internal sealed class LoopDispatcher : FSharpFunc<CreateChannelPage.Message, Unit>
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public FSharpRef<LoopProgram<CreateChannelPage.Model, CreateChannelPage.Message>> loop;

      [DebuggerNonUserCode]
      internal LoopDispatcher(FSharpRef<LoopProgram<CreateChannelPage.Model, CreateChannelPage.Message>> loop) => this.loop = loop;

      public override Unit Invoke(CreateChannelPage.Message msg)
      {
        this.loop.contents.dispatch(msg);
        return null;
      }
    }

    /// <summary>
    /// Calls a unit-to-unit function and returns its unit result.
    /// </summary>
    [Serializable]
    internal sealed class UnitFunctionInvoker3 : FSharpFunc<FSharpFunc<Unit, Unit>, Unit>
    {
      [DebuggerNonUserCode]
      internal UnitFunctionInvoker3()
      {
      }

      public override Unit Invoke(FSharpFunc<Unit, Unit> x)
      {
        return x.Invoke(null);
      }
    }

    /// <summary>
    /// Picks the callback half of a navigation-panel pair, leaving the page itself.
    /// </summary>
    [Serializable]
    internal sealed class TupleSecondSelector2 : FSharpFunc<Tuple<NavigationPanelPage, FSharpFunc<Unit, Unit>>, FSharpFunc<Unit, Unit>>
    {
      [DebuggerNonUserCode]
      internal TupleSecondSelector2()
      {
      }

      public override FSharpFunc<Unit, Unit> Invoke(Tuple<NavigationPanelPage, FSharpFunc<Unit, Unit>> tupledArg)
      {
        return tupledArg.Item2;
      }
    }

    /// <summary>
    /// Deferred update: nothing changes when it is built. When invoked, it copies the flag from the
    /// captured page message into the shared ref cell.
    /// </summary>
    [Serializable]
    internal sealed class SafeAreaPaddingMessage : FSharpFunc<Unit, NavigationMessage>
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public FSharpRef<bool> addContentSafeAreaPadding;

      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public PageMessage msg;

      [DebuggerNonUserCode]
      internal SafeAreaPaddingMessage(FSharpRef<bool> addContentSafeAreaPadding, PageMessage msg)
      {
        this.addContentSafeAreaPadding = addContentSafeAreaPadding;
        this.msg = msg;
      }

      public override NavigationMessage Invoke(Unit unitVar0)
      {
        // Returns NoOp, so applying the padding flag triggers no navigation.
        this.addContentSafeAreaPadding.contents = this.msg._addContentSafeAreaPadding;
        return NavigationMessage.NoOp;
      }
    }

    /// <summary>
    /// Publishes each page message to the app event stream as a loop message. The padding ref cell
    /// is written only when a subscriber later invokes the wrapped function, not at publish time.
    /// </summary>
    [Serializable]
    internal sealed class PageMessagePublisher2 : FSharpFunc<PageMessage, Unit>
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public FSharpRef<bool> addContentSafeAreaPadding;

      [DebuggerNonUserCode]
      internal PageMessagePublisher2(FSharpRef<bool> addContentSafeAreaPadding)
      {
        this.addContentSafeAreaPadding = addContentSafeAreaPadding;
      }

      public override Unit Invoke(PageMessage msg)
      {
        AppEvents.stream.Pub(AppMessage.NewLoop(new AppPageCache.SafeAreaPaddingMessage(this.addContentSafeAreaPadding, msg)));
        return null;
      }
    }
  }
}

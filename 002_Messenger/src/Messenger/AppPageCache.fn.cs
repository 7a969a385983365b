/*
 * Supplies three callbacks for each of seven page kinds: web, full image, settings, profile,
 * channel info, chats info and communication edit. The callbacks are a back-press handler, a view
 * builder and an updater factory. Each back handler checks, in order, a hover page, the sticker
 * panel, then an optional page-level back callback; it publishes close messages when an overlay
 * absorbs the press and otherwise defers to that kind's TryPopBackstack variant. Each view builder
 * renders the page from its loop's current model, optionally frames it in that kind's navigation
 * grid, then optionally pads it with the device safe-area insets. Mutable inputs arrive as
 * FSharpRef cells and are read at call time, so callers can change them between calls.
 */
using Fabulous;
using Fabulous.XamarinForms;
using Microsoft.FSharp.Core;
using static Fabulous.XamarinForms.ViewAttributes;
using static Messenger.AppMessage;
using static Messenger.NavigationMessage;
namespace Messenger
{
  public static partial class AppPageCache
  {
    /// <summary>
    /// Returns false whenever it handles the press itself by publishing a close message, or when
    /// the page callback refuses. Otherwise it returns whatever TryPopBackstack yields for pageId
    /// and stackLength. The trailing Unit argument is unused; F# represents unit as null, which is
    /// also why null is passed as the last argument to every TryPopBackstack call.
    /// </summary>
    internal static bool HandleWebPageBack(global::Messenger.StickerPanelPageContainer stickerPanelPage, FSharpRef<global::Microsoft.FSharp.Core.FSharpOption<global::Messenger.HoverPageModel>> hoverPage, string pageId, FSharpOption<global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, bool>> backPressed, int stackLength, global::Microsoft.FSharp.Core.Unit _arg2) {
      // The hover page is read once from the ref cell, so the branch taken reflects its value at
      // entry. A null option is F# None, meaning no hover page.
      FSharpOption<global::Messenger.HoverPageModel> currentHoverPage = hoverPage.contents;
      FSharpOption<global::Messenger.StickerPanelPageModel> stickerPanel = stickerPanelPage.StickerPanelPage;
      // The hover page is checked first. When a hover page and a sticker panel model are both
      // present, the press goes straight to the backstack pop, and neither overlay is closed by
      // this method.
      if (currentHoverPage != null) {
        if (stickerPanel != null) {
          return global::Messenger.AppPageCache.TryPopBackstack(pageId, stackLength, null);
        }
        // Example: hover page Some, sticker panel None. CloseHoverPage is published on AppEvents
        // and false is returned, so TryPopBackstack is not called and the page stays.
        global::Messenger.AppEvents.stream.Pub(AppMessage.NewNavigation(NavigationMessage.CloseHoverPage));
        return false;
      }
      // With a sticker panel model present but IsOpen false, the closed panel does not absorb the
      // press and the page pops.
      if (stickerPanel != null) {
        if (!stickerPanelPage.IsOpen) {
          return global::Messenger.AppPageCache.TryPopBackstack(pageId, stackLength, null);
        }
        // The FadeMascot(true) command goes to the chat page stream before CloseStickersPanelPage
        // is published on AppEvents. False is then returned without any pop.
        global::Messenger.ChatPage.ChatPage.commandStream.Pub(global::Messenger.ChatPage.Model.Message.NewFadeMascot(true));
        global::Messenger.AppEvents.stream.Pub(AppMessage.NewNavigation(NavigationMessage.CloseStickersPanelPage));
        return false;
      }
      // The page-specific callback runs only when no overlay absorbed the press. It acts as a
      // gate: true lets the pop go ahead, false keeps the page and is passed back as false.
      if (backPressed != null) {
        // Value is read only after the null check above has ruled out None.
        global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, bool> backPressedHandler = backPressed.Value;
        if (backPressedHandler.Invoke(null)) {
          return global::Messenger.AppPageCache.TryPopBackstack(pageId, stackLength, null);
        }
        else {
          return false;
        }
      }
      // With no callback (None), the page sets no condition on leaving, so the pop runs directly.
      return global::Messenger.AppPageCache.TryPopBackstack(pageId, stackLength, null);
    }
    
    /// <summary>
    /// The loop's current model is reached through two ref levels, loop.contents then
    /// state.contents, read at call time so each build reflects the latest state. dispatch is
    /// passed to WebPage.view unchanged, and unitVar0 is unused.
    /// </summary>
    internal static global::Fabulous.ViewElement BuildWebPageView(FSharpOption<global::System.Tuple<global::Messenger.NavigationPanelPage, FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Core.Unit>>> navigationPanelPage, FSharpFunc<global::Messenger.WebPage.Message, global::Microsoft.FSharp.Core.Unit> dispatch, FSharpRef<bool> addContentSafeAreaPadding, FSharpRef<global::FabulousLoop.LoopProgram<global::Messenger.WebPage.Model, global::Messenger.WebPage.Message>> loop, global::Microsoft.FSharp.Core.Unit unitVar0) {
      global::Fabulous.ViewElement content;
      global::Fabulous.ViewElement pageView = global::Messenger.WebPage.view(loop.contents.state.contents, dispatch);
      global::Fabulous.ViewElement framedView;
      // A null option (None) means no navigation panel, so the page view is used unframed.
      // Otherwise the whole option, not its unpacked tuple, is handed to BuildNavigationGrid3
      // together with the page view.
      if (navigationPanelPage == null) {
        framedView = pageView;
      }
      else {
        framedView = global::Messenger.AppPageCache.BuildNavigationGrid3(navigationPanelPage, pageView, null);
      }
      
      content = framedView;
      // Padding is applied to the outermost element, so when a grid is present the insets pad the
      // grid rather than the page inside it. The insets are read from Platform.Device on every
      // call, not kept here.
      if (addContentSafeAreaPadding.contents) {
        global::Xamarin.Forms.Thickness insets = global::Messenger.Platform.Device.SystemSafeAreaInsets;
        return content.WithAttribute<global::Xamarin.Forms.Thickness>(global::Fabulous.XamarinForms.ViewAttributes.PaddingAttribKey, insets);
      }
      else {
        return content;
      }
      
    }
    
    /// <summary>
    /// Each call constructs a new WebPageUpdater&lt;T&gt;, typed as a curried function. The
    /// function takes an int, a ValueOption of ViewElement, a ViewElement and a T, and returns
    /// unit. No instance is shared between calls.
    /// </summary>
    internal static FSharpFunc<int, FSharpFunc<FSharpValueOption<global::Fabulous.ViewElement>, FSharpFunc<global::Fabulous.ViewElement, FSharpFunc<T, global::Microsoft.FSharp.Core.Unit>>>> CreateWebPageUpdater<T>() {
      return new global::Messenger.AppPageCache.WebPageUpdater<T>();
    }
    
    /// <summary>
    /// Uses the same order of checks as the web page handler, with every backstack pop routed to
    /// TryPopBackstackSecond instead. Example: no hover page, and a sticker panel model that is
    /// present and open. FadeMascot(true) and CloseStickersPanelPage are published, false is
    /// returned, and TryPopBackstackSecond is not called.
    /// </summary>
    internal static bool HandleFullImagePageBack(global::Messenger.StickerPanelPageContainer stickerPanelPage, FSharpRef<global::Microsoft.FSharp.Core.FSharpOption<global::Messenger.HoverPageModel>> hoverPage, string pageId, FSharpOption<global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, bool>> backPressed, int stackLength, global::Microsoft.FSharp.Core.Unit _arg2) {
      FSharpOption<global::Messenger.HoverPageModel> currentHoverPage = hoverPage.contents;
      FSharpOption<global::Messenger.StickerPanelPageModel> stickerPanel = stickerPanelPage.StickerPanelPage;
      // A present hover page short-circuits everything below. The back callback is never consulted
      // while a hover page is up, whatever the sticker panel state.
      if (currentHoverPage != null) {
        if (stickerPanel != null) {
          return global::Messenger.AppPageCache.TryPopBackstackSecond(pageId, stackLength, null);
        }
        global::Messenger.AppEvents.stream.Pub(AppMessage.NewNavigation(NavigationMessage.CloseHoverPage));
        return false;
      }
      if (stickerPanel != null) {
        if (!stickerPanelPage.IsOpen) {
          return global::Messenger.AppPageCache.TryPopBackstackSecond(pageId, stackLength, null);
        }
        global::Messenger.ChatPage.ChatPage.commandStream.Pub(global::Messenger.ChatPage.Model.Message.NewFadeMascot(true));
        global::Messenger.AppEvents.stream.Pub(AppMessage.NewNavigation(NavigationMessage.CloseStickersPanelPage));
        return false;
      }
      // The callback is invoked with null as its unit argument. Its bool result alone decides
      // between popping and returning false.
      if (backPressed != null) {
        global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, bool> backPressedHandler = backPressed.Value;
        if (backPressedHandler.Invoke(null)) {
          return global::Messenger.AppPageCache.TryPopBackstackSecond(pageId, stackLength, null);
        }
        else {
          return false;
        }
      }
      return global::Messenger.AppPageCache.TryPopBackstackSecond(pageId, stackLength, null);
    }
    
    /// <summary>
    /// Renders SettingsPage.FullImagePage.view from the loop's current model. When a navigation
    /// panel option is supplied, the result is framed with BuildNavigationGridSecond. Neither ref
    /// cell is written here.
    /// </summary>
    internal static global::Fabulous.ViewElement BuildFullImagePageView(FSharpOption<global::System.Tuple<global::Messenger.NavigationPanelPage, FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Core.Unit>>> navigationPanelPage, FSharpFunc<global::Messenger.SettingsPage.FullImagePage.Message, global::Microsoft.FSharp.Core.Unit> dispatch, FSharpRef<bool> addContentSafeAreaPadding, FSharpRef<global::FabulousLoop.LoopProgram<global::Messenger.SettingsPage.FullImagePage.Model, global::Messenger.SettingsPage.FullImagePage.Message>> loop, global::Microsoft.FSharp.Core.Unit unitVar0) {
      global::Fabulous.ViewElement content;
      global::Fabulous.ViewElement pageView = global::Messenger.SettingsPage.FullImagePage.view(loop.contents.state.contents, dispatch);
      global::Fabulous.ViewElement framedView;
      if (navigationPanelPage == null) {
        framedView = pageView;
      }
      else {
        framedView = global::Messenger.AppPageCache.BuildNavigationGridSecond(navigationPanelPage, pageView, null);
      }
      
      content = framedView;
      // Example: addContentSafeAreaPadding holds true and a navigation panel is given. The grid
      // from BuildNavigationGridSecond is returned with Padding set to SystemSafeAreaInsets; with
      // false the same grid is returned without that attribute.
      if (addContentSafeAreaPadding.contents) {
        global::Xamarin.Forms.Thickness insets = global::Messenger.Platform.Device.SystemSafeAreaInsets;
        return content.WithAttribute<global::Xamarin.Forms.Thickness>(global::Fabulous.XamarinForms.ViewAttributes.PaddingAttribKey, insets);
      }
      else {
        return content;
      }
      
    }
    
    /// <summary>
    /// Returns a new FullImagePageUpdater&lt;T&gt; on each call, with the same curried function
    /// shape as the other updater factories.
    /// </summary>
    internal static FSharpFunc<int, FSharpFunc<FSharpValueOption<global::Fabulous.ViewElement>, FSharpFunc<global::Fabulous.ViewElement, FSharpFunc<T, global::Microsoft.FSharp.Core.Unit>>>> CreateFullImagePageUpdater<T>() {
      return new global::Messenger.AppPageCache.FullImagePageUpdater<T>();
    }
    
    /// <summary>
    /// Routes every pop to TryPopBackstackThird. It returns false without popping in three cases: a
    /// hover page without a sticker panel model, an open sticker panel with no hover page, or a
    /// back callback that returns false.
    /// </summary>
    internal static bool HandleSettingsPageBack(global::Messenger.StickerPanelPageContainer stickerPanelPage, FSharpRef<global::Microsoft.FSharp.Core.FSharpOption<global::Messenger.HoverPageModel>> hoverPage, string pageId, FSharpOption<global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, bool>> backPressed, int stackLength, global::Microsoft.FSharp.Core.Unit _arg2) {
      FSharpOption<global::Messenger.HoverPageModel> currentHoverPage = hoverPage.contents;
      FSharpOption<global::Messenger.StickerPanelPageModel> stickerPanel = stickerPanelPage.StickerPanelPage;
      if (currentHoverPage != null) {
        if (stickerPanel != null) {
          return global::Messenger.AppPageCache.TryPopBackstackThird(pageId, stackLength, null);
        }
        global::Messenger.AppEvents.stream.Pub(AppMessage.NewNavigation(NavigationMessage.CloseHoverPage));
        return false;
      }
      // This branch is reached only when there is no hover page. IsOpen is consulted only here,
      // not in the hover page branch above.
      if (stickerPanel != null) {
        if (!stickerPanelPage.IsOpen) {
          return global::Messenger.AppPageCache.TryPopBackstackThird(pageId, stackLength, null);
        }
        global::Messenger.ChatPage.ChatPage.commandStream.Pub(global::Messenger.ChatPage.Model.Message.NewFadeMascot(true));
        global::Messenger.AppEvents.stream.Pub(AppMessage.NewNavigation(NavigationMessage.CloseStickersPanelPage));
        return false;
      }
      // Example: no hover page, no sticker panel model, and a callback that returns false. False
      // is returned and TryPopBackstackThird is not reached.
      if (backPressed != null) {
        global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, bool> backPressedHandler = backPressed.Value;
        if (backPressedHandler.Invoke(null)) {
          return global::Messenger.AppPageCache.TryPopBackstackThird(pageId, stackLength, null);
        }
        else {
          return false;
        }
      }
      return global::Messenger.AppPageCache.TryPopBackstackThird(pageId, stackLength, null);
    }
    
    /// <summary>
    /// Builds SettingsPage.SettingsPage.view from the loop's current model. When a navigation panel
    /// is supplied, the view is framed with BuildNavigationGridThird2.
    /// </summary>
    internal static global::Fabulous.ViewElement BuildSettingsPageView(FSharpOption<global::System.Tuple<global::Messenger.NavigationPanelPage, FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Core.Unit>>> navigationPanelPage, FSharpFunc<global::Messenger.SettingsPage.SettingsPage.Message, global::Microsoft.FSharp.Core.Unit> dispatch, FSharpRef<bool> addContentSafeAreaPadding, FSharpRef<global::FabulousLoop.LoopProgram<global::Messenger.SettingsPage.SettingsPage.Model, global::Messenger.SettingsPage.SettingsPage.Message>> loop, global::Microsoft.FSharp.Core.Unit unitVar0) {
      global::Fabulous.ViewElement content;
      global::Fabulous.ViewElement pageView = global::Messenger.SettingsPage.SettingsPage.view(loop.contents.state.contents, dispatch);
      global::Fabulous.ViewElement framedView;
      if (navigationPanelPage == null) {
        framedView = pageView;
      }
      else {
        framedView = global::Messenger.AppPageCache.BuildNavigationGridThird2(navigationPanelPage, pageView, null);
      }
      
      content = framedView;
      // When the flag is false, the framed or bare view is returned as built, with no padding
      // attribute added here.
      if (addContentSafeAreaPadding.contents) {
        global::Xamarin.Forms.Thickness insets = global::Messenger.Platform.Device.SystemSafeAreaInsets;
        return content.WithAttribute<global::Xamarin.Forms.Thickness>(global::Fabulous.XamarinForms.ViewAttributes.PaddingAttribKey, insets);
      }
      else {
        return content;
      }
      
    }
    
    /// <summary>
    /// Returns a new SettingsPageUpdater&lt;T&gt; on each call, typed as the curried int,
    /// ValueOption of ViewElement, ViewElement, T to unit function.
    /// </summary>
    internal static FSharpFunc<int, FSharpFunc<FSharpValueOption<global::Fabulous.ViewElement>, FSharpFunc<global::Fabulous.ViewElement, FSharpFunc<T, global::Microsoft.FSharp.Core.Unit>>>> CreateSettingsPageUpdater<T>() {
      return new global::Messenger.AppPageCache.SettingsPageUpdater<T>();
    }
    
    /// <summary>
    /// Follows the same order of checks, popping through TryPopBackstackFourth. In the hover page
    /// branch, a sticker panel model that exists but is closed still sends the press to the pop,
    /// because IsOpen is not read there.
    /// </summary>
    internal static bool HandleProfilePageBack(global::Messenger.StickerPanelPageContainer stickerPanelPage, FSharpRef<global::Microsoft.FSharp.Core.FSharpOption<global::Messenger.HoverPageModel>> hoverPage, string pageId, FSharpOption<global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, bool>> backPressed, int stackLength, global::Microsoft.FSharp.Core.Unit _arg2) {
      FSharpOption<global::Messenger.HoverPageModel> currentHoverPage = hoverPage.contents;
      FSharpOption<global::Messenger.StickerPanelPageModel> stickerPanel = stickerPanelPage.StickerPanelPage;
      if (currentHoverPage != null) {
        if (stickerPanel != null) {
          return global::Messenger.AppPageCache.TryPopBackstackFourth(pageId, stackLength, null);
        }
        global::Messenger.AppEvents.stream.Pub(AppMessage.NewNavigation(NavigationMessage.CloseHoverPage));
        return false;
      }
      // A sticker panel model exists but no hover page does. An open panel absorbs the press,
      // while a closed one lets the pop proceed.
      if (stickerPanel != null) {
        if (!stickerPanelPage.IsOpen) {
          return global::Messenger.AppPageCache.TryPopBackstackFourth(pageId, stackLength, null);
        }
        global::Messenger.ChatPage.ChatPage.commandStream.Pub(global::Messenger.ChatPage.Model.Message.NewFadeMascot(true));
        global::Messenger.AppEvents.stream.Pub(AppMessage.NewNavigation(NavigationMessage.CloseStickersPanelPage));
        return false;
      }
      if (backPressed != null) {
        global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, bool> backPressedHandler = backPressed.Value;
        // Only a true result from the page callback leads to TryPopBackstackFourth. Any other path
        // through this block returns false.
        if (backPressedHandler.Invoke(null)) {
          return global::Messenger.AppPageCache.TryPopBackstackFourth(pageId, stackLength, null);
        }
        else {
          return false;
        }
      }
      return global::Messenger.AppPageCache.TryPopBackstackFourth(pageId, stackLength, null);
    }
    
    /// <summary>
    /// Builds SettingsPage.ProfilePage.view from the loop's current model. When a navigation panel
    /// is supplied, the view is framed with BuildNavigationGridFourth2.
    /// </summary>
    internal static global::Fabulous.ViewElement BuildProfilePageView(FSharpOption<global::System.Tuple<global::Messenger.NavigationPanelPage, FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Core.Unit>>> navigationPanelPage, FSharpFunc<global::Messenger.SettingsPage.ProfilePage.Message, global::Microsoft.FSharp.Core.Unit> dispatch, FSharpRef<bool> addContentSafeAreaPadding, FSharpRef<global::FabulousLoop.LoopProgram<global::Messenger.SettingsPage.ProfilePage.Model, global::Messenger.SettingsPage.ProfilePage.Message>> loop, global::Microsoft.FSharp.Core.Unit unitVar0) {
      global::Fabulous.ViewElement content;
      global::Fabulous.ViewElement pageView = global::Messenger.SettingsPage.ProfilePage.view(loop.contents.state.contents, dispatch);
      global::Fabulous.ViewElement framedView;
      if (navigationPanelPage == null) {
        framedView = pageView;
      }
      else {
        framedView = global::Messenger.AppPageCache.BuildNavigationGridFourth2(navigationPanelPage, pageView, null);
      }
      
      content = framedView;
      // Both ref cells are dereferenced on each call, so toggling addContentSafeAreaPadding takes
      // effect on the next build.
      if (addContentSafeAreaPadding.contents) {
        global::Xamarin.Forms.Thickness insets = global::Messenger.Platform.Device.SystemSafeAreaInsets;
        return content.WithAttribute<global::Xamarin.Forms.Thickness>(global::Fabulous.XamarinForms.ViewAttributes.PaddingAttribKey, insets);
      }
      else {
        return content;
      }
      
    }
    
    /// <summary>
    /// Returns a new ProfilePageUpdater&lt;T&gt; on each call, typed as the same curried function
    /// shape.
    /// </summary>
    internal static FSharpFunc<int, FSharpFunc<FSharpValueOption<global::Fabulous.ViewElement>, FSharpFunc<global::Fabulous.ViewElement, FSharpFunc<T, global::Microsoft.FSharp.Core.Unit>>>> CreateProfilePageUpdater<T>() {
      return new global::Messenger.AppPageCache.ProfilePageUpdater<T>();
    }
    
    /// <summary>
    /// Follows the same order of checks, popping through TryPopBackstackFifth. Example: hover page
    /// None, sticker panel None, backPressed None. TryPopBackstackFifth(pageId, stackLength, null)
    /// runs and its result is returned.
    /// </summary>
    internal static bool HandleChannelInfoPageBack(global::Messenger.StickerPanelPageContainer stickerPanelPage, FSharpRef<global::Microsoft.FSharp.Core.FSharpOption<global::Messenger.HoverPageModel>> hoverPage, string pageId, FSharpOption<global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, bool>> backPressed, int stackLength, global::Microsoft.FSharp.Core.Unit _arg2) {
      FSharpOption<global::Messenger.HoverPageModel> currentHoverPage = hoverPage.contents;
      FSharpOption<global::Messenger.StickerPanelPageModel> stickerPanel = stickerPanelPage.StickerPanelPage;
      if (currentHoverPage != null) {
        if (stickerPanel != null) {
          return global::Messenger.AppPageCache.TryPopBackstackFifth(pageId, stackLength, null);
        }
        // With a hover page and no sticker panel model, only the hover page is closed. The page
        // stays, because false is returned.
        global::Messenger.AppEvents.stream.Pub(AppMessage.NewNavigation(NavigationMessage.CloseHoverPage));
        return false;
      }
      if (stickerPanel != null) {
        if (!stickerPanelPage.IsOpen) {
          return global::Messenger.AppPageCache.TryPopBackstackFifth(pageId, stackLength, null);
        }
        global::Messenger.ChatPage.ChatPage.commandStream.Pub(global::Messenger.ChatPage.Model.Message.NewFadeMascot(true));
        global::Messenger.AppEvents.stream.Pub(AppMessage.NewNavigation(NavigationMessage.CloseStickersPanelPage));
        return false;
      }
      // The callback can block leaving the channel info page. It runs only after both overlays
      // have been ruled out.
      if (backPressed != null) {
        global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, bool> backPressedHandler = backPressed.Value;
        if (backPressedHandler.Invoke(null)) {
          return global::Messenger.AppPageCache.TryPopBackstackFifth(pageId, stackLength, null);
        }
        else {
          return false;
        }
      }
      return global::Messenger.AppPageCache.TryPopBackstackFifth(pageId, stackLength, null);
    }
    
    /// <summary>
    /// Builds ChannelInfoPage.view from the loop's current model. When a navigation panel is
    /// supplied, the view is framed with BuildNavigationGridFifth. The padding step matches the
    /// other builders.
    /// </summary>
    internal static global::Fabulous.ViewElement BuildChannelInfoPageView(FSharpOption<global::System.Tuple<global::Messenger.NavigationPanelPage, FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Core.Unit>>> navigationPanelPage, FSharpFunc<global::Messenger.ChannelInfoPage.Message, global::Microsoft.FSharp.Core.Unit> dispatch, FSharpRef<bool> addContentSafeAreaPadding, FSharpRef<global::FabulousLoop.LoopProgram<global::Messenger.ChannelInfoPage.Model, global::Messenger.ChannelInfoPage.Message>> loop, global::Microsoft.FSharp.Core.Unit unitVar0) {
      global::Fabulous.ViewElement content;
      global::Fabulous.ViewElement pageView = global::Messenger.ChannelInfoPage.view(loop.contents.state.contents, dispatch);
      global::Fabulous.ViewElement framedView;
      // A null option here is F# None, so no grid wraps the page.
      if (navigationPanelPage == null) {
        framedView = pageView;
      }
      else {
        framedView = global::Messenger.AppPageCache.BuildNavigationGridFifth(navigationPanelPage, pageView, null);
      }
      
      content = framedView;
      if (addContentSafeAreaPadding.contents) {
        global::Xamarin.Forms.Thickness insets = global::Messenger.Platform.Device.SystemSafeAreaInsets;
        return content.WithAttribute<global::Xamarin.Forms.Thickness>(global::Fabulous.XamarinForms.ViewAttributes.PaddingAttribKey, insets);
      }
      else {
        return content;
      }
      
    }
    
    /// <summary>
    /// Returns a new ChannelInfoPageUpdater&lt;T&gt; on each call, typed as the same curried
    /// function shape.
    /// </summary>
    internal static FSharpFunc<int, FSharpFunc<FSharpValueOption<global::Fabulous.ViewElement>, FSharpFunc<global::Fabulous.ViewElement, FSharpFunc<T, global::Microsoft.FSharp.Core.Unit>>>> CreateChannelInfoPageUpdater<T>() {
      return new global::Messenger.AppPageCache.ChannelInfoPageUpdater<T>();
    }
    
    /// <summary>
    /// Follows the same order of checks, popping through TryPopBackstackSixth. Every return path
    /// either yields false directly or yields the result of TryPopBackstackSixth.
    /// </summary>
    internal static bool HandleChatsInfoPageBack(global::Messenger.StickerPanelPageContainer stickerPanelPage, FSharpRef<global::Microsoft.FSharp.Core.FSharpOption<global::Messenger.HoverPageModel>> hoverPage, string pageId, FSharpOption<global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, bool>> backPressed, int stackLength, global::Microsoft.FSharp.Core.Unit _arg2) {
      FSharpOption<global::Messenger.HoverPageModel> currentHoverPage = hoverPage.contents;
      FSharpOption<global::Messenger.StickerPanelPageModel> stickerPanel = stickerPanelPage.StickerPanelPage;
      if (currentHoverPage != null) {
        if (stickerPanel != null) {
          return global::Messenger.AppPageCache.TryPopBackstackSixth(pageId, stackLength, null);
        }
        global::Messenger.AppEvents.stream.Pub(AppMessage.NewNavigation(NavigationMessage.CloseHoverPage));
        return false;
      }
      // Example: no hover page, and a sticker panel model with IsOpen true. The mascot fade and
      // the panel close are published, false is returned, and the chats info page stays.
      if (stickerPanel != null) {
        if (!stickerPanelPage.IsOpen) {
          return global::Messenger.AppPageCache.TryPopBackstackSixth(pageId, stackLength, null);
        }
        global::Messenger.ChatPage.ChatPage.commandStream.Pub(global::Messenger.ChatPage.Model.Message.NewFadeMascot(true));
        global::Messenger.AppEvents.stream.Pub(AppMessage.NewNavigation(NavigationMessage.CloseStickersPanelPage));
        return false;
      }
      // When the callback is present and returns true, this yields the same pop as the no-callback
      // path below.
      if (backPressed != null) {
        global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, bool> backPressedHandler = backPressed.Value;
        if (backPressedHandler.Invoke(null)) {
          return global::Messenger.AppPageCache.TryPopBackstackSixth(pageId, stackLength, null);
        }
        else {
          return false;
        }
      }
      return global::Messenger.AppPageCache.TryPopBackstackSixth(pageId, stackLength, null);
    }
    
    /// <summary>
    /// Builds ChatsInfoPage.view from the loop's current model. When a navigation panel is
    /// supplied, the view is framed with BuildNavigationGridSixth.
    /// </summary>
    internal static global::Fabulous.ViewElement BuildChatsInfoPageView(FSharpOption<global::System.Tuple<global::Messenger.NavigationPanelPage, FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Core.Unit>>> navigationPanelPage, FSharpFunc<global::Messenger.ChatsInfoPage.Message, global::Microsoft.FSharp.Core.Unit> dispatch, FSharpRef<bool> addContentSafeAreaPadding, FSharpRef<global::FabulousLoop.LoopProgram<global::Messenger.ChatsInfoPage.Model, global::Messenger.ChatsInfoPage.Message>> loop, global::Microsoft.FSharp.Core.Unit unitVar0) {
      global::Fabulous.ViewElement content;
      global::Fabulous.ViewElement pageView = global::Messenger.ChatsInfoPage.view(loop.contents.state.contents, dispatch);
      global::Fabulous.ViewElement framedView;
      if (navigationPanelPage == null) {
        framedView = pageView;
      }
      else {
        framedView = global::Messenger.AppPageCache.BuildNavigationGridSixth(navigationPanelPage, pageView, null);
      }
      
      content = framedView;
      // The padding applies to whatever content holds at this point: the grid when a panel was
      // supplied, otherwise the bare page.
      if (addContentSafeAreaPadding.contents) {
        global::Xamarin.Forms.Thickness insets = global::Messenger.Platform.Device.SystemSafeAreaInsets;
        return content.WithAttribute<global::Xamarin.Forms.Thickness>(global::Fabulous.XamarinForms.ViewAttributes.PaddingAttribKey, insets);
      }
      else {
        return content;
      }
      
    }
    
    /// <summary>
    /// Returns a new ChatsInfoPageUpdater&lt;T&gt; on each call, typed as the same curried function
    /// shape.
    /// </summary>
    internal static FSharpFunc<int, FSharpFunc<FSharpValueOption<global::Fabulous.ViewElement>, FSharpFunc<global::Fabulous.ViewElement, FSharpFunc<T, global::Microsoft.FSharp.Core.Unit>>>> CreateChatsInfoPageUpdater<T>() {
      return new global::Messenger.AppPageCache.ChatsInfoPageUpdater<T>();
    }
    
    /// <summary>
    /// Follows the same order of checks, popping through TryPopBackstackSeventh. Example: hover
    /// page Some and sticker panel Some. The pop runs immediately, even if the panel is open.
    /// </summary>
    internal static bool HandleCommunicationEditPageBack(global::Messenger.StickerPanelPageContainer stickerPanelPage, FSharpRef<global::Microsoft.FSharp.Core.FSharpOption<global::Messenger.HoverPageModel>> hoverPage, string pageId, FSharpOption<global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, bool>> backPressed, int stackLength, global::Microsoft.FSharp.Core.Unit _arg2) {
      FSharpOption<global::Messenger.HoverPageModel> currentHoverPage = hoverPage.contents;
      FSharpOption<global::Messenger.StickerPanelPageModel> stickerPanel = stickerPanelPage.StickerPanelPage;
      if (currentHoverPage != null) {
        if (stickerPanel != null) {
          return global::Messenger.AppPageCache.TryPopBackstackSeventh(pageId, stackLength, null);
        }
        global::Messenger.AppEvents.stream.Pub(AppMessage.NewNavigation(NavigationMessage.CloseHoverPage));
        return false;
      }
      if (stickerPanel != null) {
        if (!stickerPanelPage.IsOpen) {
          return global::Messenger.AppPageCache.TryPopBackstackSeventh(pageId, stackLength, null);
        }
        // The publishing order matches the other handlers: the chat page fade command first, then
        // the close message on AppEvents.
        global::Messenger.ChatPage.ChatPage.commandStream.Pub(global::Messenger.ChatPage.Model.Message.NewFadeMascot(true));
        global::Messenger.AppEvents.stream.Pub(AppMessage.NewNavigation(NavigationMessage.CloseStickersPanelPage));
        return false;
      }
      // The callback gets the last say only when neither overlay is involved. A false result
      // returns false and leaves the page in place.
      if (backPressed != null) {
        global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, bool> backPressedHandler = backPressed.Value;
        if (backPressedHandler.Invoke(null)) {
          return global::Messenger.AppPageCache.TryPopBackstackSeventh(pageId, stackLength, null);
        }
        else {
          return false;
        }
      }
      return global::Messenger.AppPageCache.TryPopBackstackSeventh(pageId, stackLength, null);
    }
    
    /// <summary>
    /// Builds CommunicationProfile.CommunicationEditPage.view from the loop's current model. When a
    /// navigation panel is supplied, the view is framed with BuildNavigationGridSeventh.
    /// </summary>
    internal static global::Fabulous.ViewElement BuildCommunicationEditPageView(FSharpOption<global::System.Tuple<global::Messenger.NavigationPanelPage, FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Core.Unit>>> navigationPanelPage, FSharpFunc<global::Messenger.CommunicationProfile.CommunicationEditPage.Message, global::Microsoft.FSharp.Core.Unit> dispatch, FSharpRef<bool> addContentSafeAreaPadding, FSharpRef<global::FabulousLoop.LoopProgram<global::Messenger.CommunicationProfile.CommunicationEditPage.Model, global::Messenger.CommunicationProfile.CommunicationEditPage.Message>> loop, global::Microsoft.FSharp.Core.Unit unitVar0) {
      global::Fabulous.ViewElement content;
      global::Fabulous.ViewElement pageView = global::Messenger.CommunicationProfile.CommunicationEditPage.view(loop.contents.state.contents, dispatch);
      global::Fabulous.ViewElement framedView;
      if (navigationPanelPage == null) {
        framedView = pageView;
      }
      else {
        framedView = global::Messenger.AppPageCache.BuildNavigationGridSeventh(navigationPanelPage, pageView, null);
      }
      
      content = framedView;
      // The safe-area insets are read from Platform.Device only when the flag is true, and they
      // replace nothing else on the element beyond the Padding attribute.
      if (addContentSafeAreaPadding.contents) {
        global::Xamarin.Forms.Thickness insets = global::Messenger.Platform.Device.SystemSafeAreaInsets;
        return content.WithAttribute<global::Xamarin.Forms.Thickness>(global::Fabulous.XamarinForms.ViewAttributes.PaddingAttribKey, insets);
      }
      else {
        return content;
      }
      
    }
    
    /// <summary>
    /// Returns a new CommunicationEditPageUpdater&lt;T&gt; on each call, typed as the same curried
    /// function shape as the other factories.
    /// </summary>
    internal static FSharpFunc<int, FSharpFunc<FSharpValueOption<global::Fabulous.ViewElement>, FSharpFunc<global::Fabulous.ViewElement, FSharpFunc<T, global::Microsoft.FSharp.Core.Unit>>>> CreateCommunicationEditPageUpdater<T>() {
      return new global::Messenger.AppPageCache.CommunicationEditPageUpdater<T>();
    }
  }
}

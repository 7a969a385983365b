/*
 * Builds the PageModel for three kinds of AppPage: a peer profile, a chat and a stickers store.
 * Each factory follows the same order: make the key "Messenger/MainPage/" plus page.Key, wrap a
 * LoopProgram over the first model in an FSharpRef, build a dispatch function over that ref, then
 * pass the ref, dispatch, key and a set of shared mutable cells to the view, cleanup, disposer and
 * tail objects. Those objects hold the same cell instances, so a write through one is seen by the
 * others. Options left null fall back to PageCacheType.Disable and true.
 */
using Fabulous;
using FabulousLoop;
using Messenger.CommunicationProfile;
using Messenger.Models;
using Messenger.Shared.Storage.Types;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using System;
using System.Collections.Generic;
using Xamarin.Forms;
using PeerDataTypes = Messenger.Shared.Storage.Types;
using Profile = Messenger.CommunicationProfile.Profile;

namespace Messenger
{
    public static partial class AppPageCache
    {
        /// <summary>
        /// Casts page to AppPage.ChatProfile, so any other case throws InvalidCastException. The
        /// loop starts from the model that CommunicationProfilePage.create builds from the page's
        /// PeerData.
        /// </summary>
        internal static PageModel
         CreateProfilePageModel(AppPage page, Unit unitVar)
        {
            AppPage.ChatProfile item = (AppPage.ChatProfile)page;
            PeerDataTypes.PeerData item1 = item.item;
            Profile.Model item2 = Profile.CommunicationProfilePage.create(item1);
            FSharpFunc<FSharpFunc<Profile.Message, Unit>, Tuple<FSharpList<FSharpFunc<FSharpFunc<Profile.Message, Unit>, Unit>>, FSharpList<IDisposable>>> fSharpFunc;
            long id = item1.Id;
            fSharpFunc = new ProfileSubscriptions(id);
            FSharpOption<FSharpFunc<Profile.Model, FSharpFunc<FSharpFunc<Profile.Message, Unit>, bool>>> fSharpOption = null;
            FSharpOption<PageCacheType> fSharpOption1 = null;
            FSharpOption<bool> fSharpOption2 = null;
            FSharpOption<FSharpFunc<Profile.Model, Unit>> fSharpOption3 = null;
            // The sticker container and the hover ref are created once here and passed both to the
            // view and to PageModel itself, so both read the same instances.
            StickerPanelPageContainer stickerPanelPageContainer = new StickerPanelPageContainer(null, false);
            FSharpRef<FSharpOption<HoverPageModel>> fSharpRef = new FSharpRef<FSharpOption<HoverPageModel>>(null);
            bool useSafeArea = SafeAreaUsage.getUseSafeArea(page);
            // The same bool cell goes to the view and to the cleanup, so a value one of them sets
            // is what the other reads.
            FSharpRef<bool> fSharpRef1 = new FSharpRef<bool>(false);
            // True only on iOS and only when page.Tag is 4; on any other platform it is false
            // whatever the tag.
            bool tag = page.Tag == 4 && Runtime.isiOS;
            FSharpOption<Thickness> fSharpOption4;
            // The bottom inset is set only on iOS and only for tags 2, 3, 13 and 23. For example,
            // iOS with tag 13 gives Some(Thickness(0, 0, 0, -12)), while iOS with tag 4 or any
            // Android tag gives None.
            if (Runtime.isiOS)
            {
                int tag1 = page.Tag;
                if (tag1 == 2 || tag1 == 3 || tag1 == 13 || tag1 == 23)
                {
                    fSharpOption4 = FSharpOption<Thickness>.Some(new Thickness(0, 0, 0, -12));
                }
                else
                {
                    fSharpOption4 = null;
                }
            }
            else
            {
                fSharpOption4 = null;
            }
            // When getModelIfPageNeedsIt returns None, Map skips the mapper and the result is
            // None. The same option is then given to both the view and the cleanup.
            FSharpOption<Tuple<NavigationPanelPage, FSharpFunc<Unit, Unit>>> fSharpOption5 = OptionModule.Map<NavigationPanel.Model, Tuple<NavigationPanelPage, FSharpFunc<Unit, Unit>>>(new ProfileNavigationPanelMapper(), NavigationPanel.getModelIfPageNeedsIt(page));
            // The 5 is only an initial capacity and the list grows past it. The ref is shared by
            // the cleanup and the disposer, so both work on the same list.
            FSharpRef<List<IDisposable>> fSharpRef2 = new FSharpRef<List<IDisposable>>(new List<IDisposable>(5));
            // For page.Key "abc" this yields "Messenger/MainPage/abc". The one string is reused as
            // the LoopProgram name and is passed to the view and the disposer.
            string key = PrintfModule.PrintFormatToStringThen<FSharpFunc<string, string>>(new PrintfFormat<FSharpFunc<string, string>, Unit, string, string, string>("Messenger/MainPage/%s")).Invoke(page.Key);
            // The loop is held in an FSharpRef, so dispatch, view, cleanup and disposer all go
            // through one cell and see the same program.
            FSharpRef<LoopProgram<Profile.Model, Profile.Message>> fSharpRef3 = new FSharpRef<LoopProgram<Profile.Model, Profile.Message>>(new LoopProgram<Profile.Model, Profile.Message>(key, item2, new ProfileProgramInit(), new ProfileProgramUpdate()));
            FSharpFunc<Profile.Message, Unit> fSharpFunc1 = new ProfileDispatch(fSharpRef3);
            FSharpOption<FSharpFunc<Unit, bool>> fSharpOption6 = OptionModule.Map<FSharpFunc<Profile.Model, FSharpFunc<FSharpFunc<Profile.Message, Unit>, bool>>, FSharpFunc<Unit, bool>>(new ProfileCanNavigate(fSharpRef3, fSharpFunc1), fSharpOption);
            FSharpFunc<int, ViewElement> fSharpFunc2 = new ProfileView(stickerPanelPageContainer, fSharpRef, useSafeArea, fSharpRef1, tag, fSharpOption4, fSharpOption5, key, fSharpRef3, fSharpFunc1, fSharpOption6);
            FSharpFunc<Unit, Unit> fSharpFunc3 = new ProfileCleanup(fSharpFunc, fSharpRef1, fSharpOption5, fSharpRef2, fSharpRef3);
            FSharpOption<FSharpFunc<Unit, Unit>> fSharpOption8 = OptionModule.Map<FSharpFunc<Profile.Model, Unit>, FSharpFunc<Unit, Unit>>(new ProfileModelAction(fSharpRef3), fSharpOption3);
            // Besides the hover ref and sticker container from above, PageModel gets the view, the
            // cleanup, a disposer over the disposables list, key and loop, and the cache and bool
            // settings after their defaults. It also receives the mapped model action, which is
            // None here, and a tail that holds no state.
            return new PageModel(page, fSharpFunc2, fSharpFunc3, new ProfileDisposer(fSharpRef2, key, fSharpRef3), OptionModule.DefaultValue<PageCacheType>(PageCacheType.Disable, fSharpOption1), OptionModule.DefaultValue<bool>(true, fSharpOption2), fSharpOption8, fSharpRef, stickerPanelPageContainer, new ProfilePageTail());
        }

        /// <summary>
        /// Casts page to AppPage.Chat and starts the loop from the chat model carried in the page.
        /// Unlike the profile page, it supplies both a can-navigate-back function and a model
        /// action.
        /// </summary>
        internal static PageModel
         CreateChatPageModel(AppPage page, Unit unitVar)
        {
            AppPage.Chat item = (AppPage.Chat)page;
            Models.ChatPage.Model model = item.item;
            FSharpFunc<FSharpFunc<Messenger.ChatPage.Model.Message, Unit>, Tuple<FSharpList<FSharpFunc<FSharpFunc<Messenger.ChatPage.Model.Message, Unit>, Unit>>, FSharpList<IDisposable>>> fSharpFunc;
            long chatId = model.chatId;
            fSharpFunc = new ChatSubscriptions(chatId);
            FSharpFunc<Models.ChatPage.Model, FSharpFunc<FSharpFunc<Messenger.ChatPage.Model.Message, Unit>, bool>> func = new ChatCanNavigateBack();
            FSharpOption<FSharpFunc<Models.ChatPage.Model, FSharpFunc<FSharpFunc<Messenger.ChatPage.Model.Message, Unit>, bool>>> fSharpOption = FSharpOption<FSharpFunc<Models.ChatPage.Model, FSharpFunc<FSharpFunc<Messenger.ChatPage.Model.Message, Unit>, bool>>>.Some(func);
            FSharpOption<PageCacheType> fSharpOption1 = null;
            FSharpOption<bool> fSharpOption2 = null;
            FSharpFunc<Models.ChatPage.Model, Unit> modelAction = new ChatModelAction();
            FSharpOption<FSharpFunc<Models.ChatPage.Model, Unit>> fSharpOption3 = FSharpOption<FSharpFunc<Models.ChatPage.Model, Unit>>.Some(modelAction);
            StickerPanelPageContainer stickerPanelPageContainer = new StickerPanelPageContainer(null, false);
            FSharpRef<FSharpOption<HoverPageModel>> fSharpRef = new FSharpRef<FSharpOption<HoverPageModel>>(null);
            bool useSafeArea = SafeAreaUsage.getUseSafeArea(page);
            FSharpRef<bool> fSharpRef1 = new FSharpRef<bool>(false);
            bool tag = page.Tag == 4 && Runtime.isiOS;
            FSharpOption<Thickness> fSharpOption4;
            if (Runtime.isiOS)
            {
                int tag1 = page.Tag;
                // Same inset rule as the profile page: Some(Thickness(0, 0, 0, -12)) only on iOS
                // for tags 2, 3, 13 and 23, otherwise None.
                if (tag1 == 2 || tag1 == 3 || tag1 == 13 || tag1 == 23)
                {
                    fSharpOption4 = FSharpOption<Thickness>.Some(new Thickness(0, 0, 0, -12));
                }
                else
                {
                    fSharpOption4 = null;
                }
            }
            else
            {
                fSharpOption4 = null;
            }
            FSharpOption<Tuple<NavigationPanelPage, FSharpFunc<Unit, Unit>>> fSharpOption5 = OptionModule.Map<NavigationPanel.Model, Tuple<NavigationPanelPage, FSharpFunc<Unit, Unit>>>(new ChatNavigationPanelMapper(), NavigationPanel.getModelIfPageNeedsIt(page));
            FSharpRef<List<IDisposable>> fSharpRef2 = new FSharpRef<List<IDisposable>>(new List<IDisposable>(5));
            // The key has the same form as on the other pages, so two pages with equal page.Key
            // values get equal keys.
            string key = PrintfModule.PrintFormatToStringThen<FSharpFunc<string, string>>(new PrintfFormat<FSharpFunc<string, string>, Unit, string, string, string>("Messenger/MainPage/%s")).Invoke(page.Key);
            FSharpRef<LoopProgram<Models.ChatPage.Model, Messenger.ChatPage.Model.Message>> fSharpRef3 = new FSharpRef<LoopProgram<Models.ChatPage.Model, Messenger.ChatPage.Model.Message>>(new LoopProgram<Models.ChatPage.Model, Messenger.ChatPage.Model.Message>(key, model, new ChatProgramInit(), new ChatProgramUpdate()));
            FSharpFunc<Messenger.ChatPage.Model.Message, Unit> fSharpFunc2 = new ChatDispatch(fSharpRef3);
            FSharpOption<FSharpFunc<Unit, bool>> fSharpOption6 = OptionModule.Map<FSharpFunc<Models.ChatPage.Model, FSharpFunc<FSharpFunc<Messenger.ChatPage.Model.Message, Unit>, bool>>, FSharpFunc<Unit, bool>>(new ChatCanNavigate(fSharpRef3, fSharpFunc2), fSharpOption);
            // The view builder takes the same eleven arguments in the same order as ProfileView
            // and StickersStoreView.
            FSharpFunc<int, ViewElement> fSharpFunc3 = new PageViewBuilder(stickerPanelPageContainer, fSharpRef, useSafeArea, fSharpRef1, tag, fSharpOption4, fSharpOption5, key, fSharpRef3, fSharpFunc2, fSharpOption6);
            FSharpFunc<Unit, Unit> fSharpFunc4 = new ChatCleanup(fSharpFunc, fSharpRef1, fSharpOption5, fSharpRef2, fSharpRef3);
            FSharpOption<FSharpFunc<Unit, Unit>> fSharpOption8 = OptionModule.Map<FSharpFunc<Models.ChatPage.Model, Unit>, FSharpFunc<Unit, Unit>>(new ChatToggleMapper(fSharpRef3), fSharpOption3);
            // This is the only tail in the file that gets the loop ref and dispatch. The profile
            // and store tails take no arguments.
            return new PageModel(page, fSharpFunc3, fSharpFunc4, new ChatDisposer(fSharpRef2, key, fSharpRef3), OptionModule.DefaultValue<PageCacheType>(PageCacheType.Disable, fSharpOption1), OptionModule.DefaultValue<bool>(true, fSharpOption2), fSharpOption8, fSharpRef, stickerPanelPageContainer, new ChatPageTail(fSharpRef3, fSharpFunc2));
        }

        /// <summary>
        /// Does not cast or inspect the page's payload, so it accepts any AppPage. The loop starts
        /// from StickersStorePage.empty instead of data taken from the page.
        /// </summary>
        internal static PageModel
         CreateStickersStorePageModel(AppPage page, Unit unitVar)
        {
            // All four options are null, so the can-navigate and model-action mappings come out
            // None, and the cache type and bool fall back to Disable and true.
            FSharpOption<FSharpFunc<Messenger.ChatPage.Stickers.StickersStorePage.Model, FSharpFunc<FSharpFunc<Messenger.ChatPage.Stickers.StickersStorePage.Messages, Unit>, bool>>> fSharpOption = null;
            FSharpOption<PageCacheType> fSharpOption1 = null;
            FSharpOption<bool> fSharpOption2 = null;
            FSharpOption<FSharpFunc<Messenger.ChatPage.Stickers.StickersStorePage.Model, Unit>> fSharpOption3 = null;
            StickerPanelPageContainer stickerPanelPageContainer = new StickerPanelPageContainer(null, false);
            FSharpRef<FSharpOption<HoverPageModel>> fSharpRef = new FSharpRef<FSharpOption<HoverPageModel>>(null);
            bool useSafeArea = SafeAreaUsage.getUseSafeArea(page);
            FSharpRef<bool> fSharpRef1 = new FSharpRef<bool>(false);
            bool tag = page.Tag == 4 && Runtime.isiOS;
            FSharpOption<Thickness> fSharpOption4;
            if (Runtime.isiOS)
            {
                int tag1 = page.Tag;
                // Same iOS-only inset rule for tags 2, 3, 13 and 23 as the other two factories.
                if (tag1 == 2 || tag1 == 3 || tag1 == 13 || tag1 == 23)
                {
                    fSharpOption4 = FSharpOption<Thickness>.Some(new Thickness(0, 0, 0, -12));
                }
                else
                {
                    fSharpOption4 = null;
                }
            }
            else
            {
                fSharpOption4 = null;
            }
            FSharpOption<Tuple<NavigationPanelPage, FSharpFunc<Unit, Unit>>> fSharpOption5 = OptionModule.Map<NavigationPanel.Model, Tuple<NavigationPanelPage, FSharpFunc<Unit, Unit>>>(new StickersStoreNavigationPanelMapper(), NavigationPanel.getModelIfPageNeedsIt(page));
            FSharpRef<List<IDisposable>> fSharpRef2 = new FSharpRef<List<IDisposable>>(new List<IDisposable>(5));
            string key = PrintfModule.PrintFormatToStringThen<FSharpFunc<string, string>>(new PrintfFormat<FSharpFunc<string, string>, Unit, string, string, string>("Messenger/MainPage/%s")).Invoke(page.Key);
            // The first model is the shared StickersStorePage.empty value, so every store page
            // starts from the same state.
            FSharpRef<LoopProgram<Messenger.ChatPage.Stickers.StickersStorePage.Model, Messenger.ChatPage.Stickers.StickersStorePage.Messages>> fSharpRef3 = new FSharpRef<LoopProgram<Messenger.ChatPage.Stickers.StickersStorePage.Model, Messenger.ChatPage.Stickers.StickersStorePage.Messages>>(new LoopProgram<Messenger.ChatPage.Stickers.StickersStorePage.Model, Messenger.ChatPage.Stickers.StickersStorePage.Messages>(key, Messenger.ChatPage.Stickers.StickersStorePage.empty, new StickersStoreProgramInit(), new StickersStoreProgramUpdate()));
            FSharpFunc<Messenger.ChatPage.Stickers.StickersStorePage.Messages, Unit> fSharpFunc = new StickersStoreDispatch(fSharpRef3);
            FSharpOption<FSharpFunc<Unit, bool>> fSharpOption6 = OptionModule.Map<FSharpFunc<Messenger.ChatPage.Stickers.StickersStorePage.Model, FSharpFunc<FSharpFunc<Messenger.ChatPage.Stickers.StickersStorePage.Messages, Unit>, bool>>, FSharpFunc<Unit, bool>>(new StickersStoreCanNavigate(fSharpRef3, fSharpFunc), fSharpOption);
            FSharpFunc<int, ViewElement> fSharpFunc1 = new StickersStoreView(stickerPanelPageContainer, fSharpRef, useSafeArea, fSharpRef1, tag, fSharpOption4, fSharpOption5, key, fSharpRef3, fSharpFunc, fSharpOption6);
            // The cleanup takes four arguments, with no subscription function, because this page
            // never builds one. It still shares the bool cell, the navigation option, the
            // disposables list and the loop ref.
            FSharpFunc<Unit, Unit> fSharpFunc2 = new StickersStoreCleanup(fSharpRef1, fSharpOption5, fSharpRef2, fSharpRef3);
            FSharpOption<FSharpFunc<Unit, Unit>> fSharpOption8 = OptionModule.Map<FSharpFunc<Messenger.ChatPage.Stickers.StickersStorePage.Model, Unit>, FSharpFunc<Unit, Unit>>(new StickersStoreToggleMapper(fSharpRef3), fSharpOption3);
            return new PageModel(page, fSharpFunc1, fSharpFunc2, new StickersStoreDisposer(fSharpRef2, key, fSharpRef3), OptionModule.DefaultValue<PageCacheType>(PageCacheType.Disable, fSharpOption1), OptionModule.DefaultValue<bool>(true, fSharpOption2), fSharpOption8, fSharpRef, stickerPanelPageContainer, new StickersStorePageTail());
        }
    }
}

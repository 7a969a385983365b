/*
 * Chooses how each settings-related page is built from its AppPage value. Pages driven by a plain
 * update and view go through loopPage. It curries the update into F# form and substitutes an empty
 * start when none is given, then hands everything to CreateLoopPageModel. Privacy, its rule and
 * user pickers, appearance, language and developer settings use their own builders. Page payloads
 * such as the sound item, the data-storage item and the chat peer are taken by casting the page to
 * its case type.
 */
using System;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Messenger.SettingsPage;
using Messenger.SettingsPage.Notification;
using static Messenger.Shared.Storage.Types.Notification;
using Messenger.Shared.Storage.Types;
using Profile = Messenger.CommunicationProfile.Profile;

namespace Messenger
{
    public static partial class AppPageCache
    {
        /// <summary>
        /// Default start for pages with nothing to load: both lists are empty and dispatch is never
        /// called.
        /// </summary>
        static Tuple<FSharpList<FSharpFunc<FSharpFunc<TMsg, Unit>, Unit>>, FSharpList<IDisposable>> noStart<TMsg>(FSharpFunc<TMsg, Unit> dispatch) =>
            Tuple.Create(FSharpList<FSharpFunc<FSharpFunc<TMsg, Unit>, Unit>>.Empty, FSharpList<IDisposable>.Empty);

        /// <summary>
        /// Turns update(msg, model) into the curried msg -&gt; model -&gt; result form; because of
        /// the ?? fallback, CreateLoopPageModel receives a start function even when the caller
        /// omits one.
        /// </summary>
        static PageModel loopPage<TModel, TMsg>(AppPage page, TModel initial,
            Func<TMsg, TModel, Tuple<TModel, FSharpList<FSharpFunc<FSharpFunc<TMsg, Unit>, Unit>>, NavigationMessage>> update,
            Func<TModel, FSharpFunc<TMsg, Unit>, Fabulous.ViewElement> view,
            Func<FSharpFunc<TMsg, Unit>, Tuple<FSharpList<FSharpFunc<FSharpFunc<TMsg, Unit>, Unit>>, FSharpList<IDisposable>>> start = null) =>
            CreateLoopPageModel<TModel, TMsg>(page, initial, FuncConvert.FromFunc((TMsg msg) => FuncConvert.FromFunc((TModel m) => update(msg, m))),
                view, start ?? noStart<TMsg>, null);

        /// <summary>
        /// The settings list and the pages it opens (profile, privacy and its rules and users, notifications and
        /// sounds, appearance, data and storage, language, help, developer settings); also a peer's profile
        /// (ChatProfile, CommunicationProfilePage).
        /// </summary>
        static partial void createSettingsPagesOf(AppPage page, ref PageModel model);

        /// <summary>
        /// A tag not matched below leaves model as the caller passed it, because the ref parameter
        /// is only assigned inside a case.
        /// </summary>
        static partial void createSettingsPagesOf(AppPage page, ref PageModel model)
        {
            switch (page.Tag)
            {
                case AppPage.SettingsTags.Settings:
                    model = loopPage<SettingsPage.SettingsPage.Model, SettingsPage.SettingsPage.Message>(page, SettingsPage.SettingsPage.empty, SettingsPage.SettingsPage.update, SettingsPage.SettingsPage.view); break;
                case AppPage.SettingsTags.Profile:
                    model = loopPage<ProfilePage.Model, ProfilePage.Message>(page, ProfilePage.empty, ProfilePage.update, ProfilePage.view, ProfilePage.init); break;
                case AppPage.SettingsTags.Privacy:
                    model = CreatePrivacyPageModel(page, null); break;
                case AppPage.Tags.SelectPrivacyRules:
                    model = CreateSelectPrivacyRulesPageModel(page, null); break;
                case AppPage.Tags.SelectPrivacyUsers:
                    model = CreateSelectUsersPageModel(page, null); break;
                case AppPage.SettingsTags.NotificationAndSound:
                    // The initial model is SettingsModule.create rather than a page-specific empty
                    // value; NotificationAndSound.init is the start.
                    model = loopPage<Settings, NotificationAndSound.Message>(page, SettingsModule.create, NotificationAndSound.update, NotificationAndSound.view, NotificationAndSound.init); break;
                case AppPage.Tags.SoundSelection:
                    // The sound page starts from the TypedMessageSettings carried by the
                    // SoundSelection case itself and has no start.
                    model = loopPage<TypedMessageSettings, SoundSelection.Message>(page, ((AppPage.SoundSelection)page).item, SoundSelection.update, SoundSelection.view); break;
                case AppPage.SettingsTags.Appearance:
                    model = CreateAppearancePageModel(page, null); break;
                case AppPage.Tags.DataStorage:
                    // The data-storage model is seeded from the page's item through
                    // DataStoragePage.empty.
                    model = loopPage<DataStoragePage.Model, DataStoragePage.Message>(page, DataStoragePage.empty(((AppPage.DataStorage)page).item), DataStoragePage.update, DataStoragePage.view); break;
                case AppPage.SettingsTags.Language:
                    model = CreateLanguagePageModel(page, null); break;
                case AppPage.SettingsTags.Help:
                    model = loopPage<HelpPage.Model, HelpPage.Message>(page, HelpPage.empty, HelpPage.update, HelpPage.view); break;
                case AppPage.SettingsTags.DeveloperSettings:
                    model = CreateDeveloperSettingsPageModel(page, null); break;
                case AppPage.Tags.ChatProfile:
                    // The peer is read once and used twice: create builds the initial model from
                    // it, and the start lambda passes its Id to init.
                    PeerData peer = ((AppPage.ChatProfile)page).item;
                    model = loopPage<Profile.Model, Profile.Message>(page, Profile.CommunicationProfilePage.create(peer), Profile.CommunicationProfilePage.update,
                        Profile.CommunicationProfilePage.view, d => Profile.CommunicationProfilePage.init(peer.Id, d)); break;
            }
        }
    }
}

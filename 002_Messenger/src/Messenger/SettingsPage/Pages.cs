/*
 * Settings pages that each have a model, messages, an update and a view. Each update returns the
 * new model, a list of commands and a navigation message, and each view is a titled list of button
 * rows from SettingsRows. Several pages write to Shared.Config or the culture at once.
 * SelectPrivacyRulesPage changes its rule only when the server's Saved reply arrives. A registry
 * of shown rules pages, keyed by category name, lets users picked on another page reach the right
 * rules page. SettingsPage pushes the other pages by their AppPage case.
 */
using System;
using System.Linq;
using Fabulous;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Messenger.Models;
using XView = Fabulous.XamarinForms.View;

namespace Messenger.SettingsPage
{
    /// <summary>Shared pieces of the settings pages: a titled list of tappable rows.</summary>
    internal static class SettingsRows
    {
        /// <summary>
        /// The button text joins text and value, so "Users" and "on" give "Users: on"; a null value
        /// shows the text alone. Every tap dispatches the same msg instance.
        /// </summary>
        internal static ViewElement row<TMsg>(string text, string value, FSharpFunc<TMsg, Unit> dispatch, TMsg msg) =>
            XView.Button(text: value == null ? text : text + ": " + value, command: () => dispatch.Invoke(msg));

        /// <summary>
        /// The title label comes first, then the rows in the order given, inside a vertical stack
        /// that scrolls.
        /// </summary>
        internal static ViewElement page(string title, params ViewElement[] rows) =>
            XView.ScrollView(content: XView.StackLayout(children: new[] { XView.Label(text: title) }.Concat(rows).ToList()));

        /// <summary>The shown text of a privacy category, audience or exception list (resource PrivacyPage_ and its name).</summary>
        internal static string text(object name) => global::Localization.Resources.ResourceManager.GetString("PrivacyPage_" + name, global::Localization.Resources.Culture);

        /// <summary>
        /// Returns no commands. A null or omitted nav becomes NoOp, so callers never return a null
        /// navigation message.
        /// </summary>
        internal static Tuple<TModel, FSharpList<FSharpFunc<FSharpFunc<TMsg, Unit>, Unit>>, NavigationMessage> ret<TModel, TMsg>(TModel model, NavigationMessage nav = null) =>
            Tuple.Create(model, FSharpList<FSharpFunc<FSharpFunc<TMsg, Unit>, Unit>>.Empty, nav ?? NavigationMessage.NoOp);
    }

    /// <summary>Privacy: who may see the phone, last seen and photo, with exceptions chosen from users.</summary>
    public static class PrivacyPage
    {
        /// <summary>
        /// One privacy category paired with its audience.
        /// </summary>
        public sealed class PrivacyRuleType
        {
            public readonly PrivacyModel.PrivacyCategory Category;
            public readonly PrivacyModel.WhoCanSee Who;
            public PrivacyRuleType(PrivacyModel.PrivacyCategory category, PrivacyModel.WhoCanSee who) { Category = category; Who = who; }
        }

        /// <summary>
        /// Immutable: every update builds a new Model and carries over the fields it does not
        /// change.
        /// </summary>
        public sealed class Model
        {
            /// <summary>
            /// A null option means no link, and HelpPage leaves such a link out.
            /// </summary>
            public readonly FSharpOption<global::System.Uri> PrivacyPolicy, TermsOfUse;
            public readonly Platform.ILogManager Log;
            public readonly FSharpList<PrivacyRuleType> Rules;
            /// <summary>
            /// Shown in the Sync contacts row and flipped by ToggleSyncContacts.
            /// </summary>
            public readonly bool SyncContacts;
            public Model(FSharpOption<global::System.Uri> privacyPolicy, FSharpOption<global::System.Uri> termsOfUse, Platform.ILogManager log, FSharpList<PrivacyRuleType> rules, bool syncContacts)
            { PrivacyPolicy = privacyPolicy; TermsOfUse = termsOfUse; Log = log; Rules = rules; SyncContacts = syncContacts; }
        }

        public abstract class Message
        {
            /// <summary>
            /// Replaces the whole rule list.
            /// </summary>
            public sealed class Loaded : Message { public readonly FSharpList<PrivacyRuleType> Rules; public Loaded(FSharpList<PrivacyRuleType> rules) { Rules = rules; } }
            /// <summary>
            /// Opens the rules page for that rule.
            /// </summary>
            public sealed class OpenRule : Message { public readonly PrivacyRuleType Rule; public OpenRule(PrivacyRuleType rule) { Rule = rule; } }
            public sealed class ToggleSyncContacts : Message { }
            /// <summary>The rule of one category as the server keeps it (account.getPrivacy).</summary>
            public sealed class RuleLoaded : Message { public readonly PrivacyRuleType Rule; public RuleLoaded(PrivacyRuleType rule) { Rule = rule; } }
            /// <summary>
            /// Leaves the model unchanged.
            /// </summary>
            public sealed class LoadFailed : Message { }
        }

        /// <summary>Asks the server for the rule of every category.</summary>
        public static Tuple<FSharpList<FSharpFunc<FSharpFunc<Message, Unit>, Unit>>, FSharpList<IDisposable>> init(FSharpFunc<Message, Unit> dispatch) =>
            Tuple.Create(ListModule.Concat(AccountRequests.Categories.Select(c =>
                AccountRequests.getPrivacy<Message>(c, who => new Message.RuleLoaded(new PrivacyRuleType(c, who)), new Message.LoadFailed()))),
                FSharpList<IDisposable>.Empty);

        /// <summary>
        /// Read from shared app state on each access.
        /// </summary>
        public static Model empty => global::App.Layout.PrivacyPageData.PrivacyState;

        public static Tuple<Model, FSharpList<FSharpFunc<FSharpFunc<Message, Unit>, Unit>>, NavigationMessage> update(Message msg, Model model)
        {
            switch (msg)
            {
                case Message.Loaded l:
                    return SettingsRows.ret<Model, Message>(new Model(model.PrivacyPolicy, model.TermsOfUse, model.Log, l.Rules, model.SyncContacts));
                case Message.RuleLoaded r:
                    // Removes any rule of the same category, appends the new one, and sorts by the
                    // category's enum value so the rows keep a stable order. For example, rules
                    // for two categories plus a new reply for the second still give two rows, with
                    // the second one updated.
                    return SettingsRows.ret<Model, Message>(new Model(model.PrivacyPolicy, model.TermsOfUse, model.Log,
                        ListModule.OfSeq(model.Rules.Where(x => x.Category != r.Rule.Category).Append(r.Rule).OrderBy(x => x.Category)), model.SyncContacts));
                case Message.LoadFailed _:
                    return SettingsRows.ret<Model, Message>(model);
                case Message.OpenRule o:
                    // The category's name is both the page's TextKey and the registry key that
                    // SelectPrivacyRulesPage.init uses, so the opened page can receive the users
                    // picked for it.
                    return SettingsRows.ret<Model, Message>(model, NavigationMessage.NewPush(AppPage.NewSelectPrivacyRules(o.Rule.Category.ToString(), o.Rule.Category, o.Rule.Who)));
                default:
                    // Stores the value from before the flip. Turning sync off (true to false)
                    // records true, meaning the user denied contacts permissions; turning it on
                    // records false.
                    Shared.Config.Current.UserDeniedContactsPermissions = model.SyncContacts;
                    return SettingsRows.ret<Model, Message>(new Model(model.PrivacyPolicy, model.TermsOfUse, model.Log, model.Rules, !model.SyncContacts));
            }
        }

        /// <summary>
        /// One row per rule, showing the category and audience texts from resources, then the Sync
        /// contacts row showing True or False.
        /// </summary>
        public static ViewElement view(Model model, FSharpFunc<Message, Unit> dispatch) =>
            SettingsRows.page(global::Localization.Resources.SettingsPage_Privacy,
                model.Rules.Select(r => SettingsRows.row<Message>(SettingsRows.text(r.Category), SettingsRows.text(r.Who), dispatch, new Message.OpenRule(r)))
                    .Append(SettingsRows.row<Message>("Sync contacts", model.SyncContacts.ToString(), dispatch, new Message.ToggleSyncContacts())).ToArray());
    }

    /// <summary>Who may see one privacy item, and the users excepted from it.</summary>
    public static class SelectPrivacyRulesPage
    {
        /// <summary>
        /// TextKey is the key that the shown-page registry and the users page use.
        /// </summary>
        public sealed class Model
        {
            public readonly string TextKey;
            public readonly PrivacyModel.PrivacyCategory Category;
            public readonly PrivacyModel.WhoCanSee Who;
            /// <summary>The users always / never allowed to see the item.</summary>
            public readonly int[] Allow, Never;
            /// <summary>
            /// Null lists become empty arrays, so Allow and Never are never null.
            /// </summary>
            public Model(string textKey, PrivacyModel.PrivacyCategory category, PrivacyModel.WhoCanSee who, int[] allow = null, int[] never = null)
            { TextKey = textKey; Category = category; Who = who; Allow = allow ?? Array.Empty<int>(); Never = never ?? Array.Empty<int>(); }
        }

        public abstract class Message
        {
            /// <summary>
            /// Sets the audience; the model changes only when the Saved reply arrives.
            /// </summary>
            public sealed class Choose : Message { public readonly PrivacyModel.WhoCanSee Who; public Choose(PrivacyModel.WhoCanSee who) { Who = who; } }
            /// <summary>
            /// Opens the users page for the always-allow or never list.
            /// </summary>
            public sealed class SelectUsers : Message { public readonly PrivacyModel.SelectUsersNavigationMessage Kind; public SelectUsers(PrivacyModel.SelectUsersNavigationMessage kind) { Kind = kind; } }
            /// <summary>The users picked for an exception list (SelectUsersPage's Done).</summary>
            public sealed class UsersChosen : Message
            {
                public readonly PrivacyModel.SelectUsersNavigationMessage Kind; public readonly int[] Users;
                public UsersChosen(PrivacyModel.SelectUsersNavigationMessage kind, int[] users) { Kind = kind; Users = users; }
            }
            /// <summary>The rule the server keeps (account.getPrivacy, or after account.setPrivacy; unchanged when it failed).</summary>
            internal sealed class Saved : Message { public readonly AccountRequests.Rules Rules; public Saved(AccountRequests.Rules rules) { Rules = rules; } }
        }

        /// <summary>
        /// Starts with empty exception lists; the server's rule replaces them once init's request
        /// replies.
        /// </summary>
        public static Model create(string textKey, PrivacyModel.PrivacyCategory category, PrivacyModel.WhoCanSee who) => new Model(textKey, category, who);

        /// <summary>The shown rules pages (by TextKey, the category's name): the users page hands them the users picked.</summary>
        static readonly System.Collections.Generic.Dictionary<string, FSharpFunc<Message, Unit>> shown = new System.Collections.Generic.Dictionary<string, FSharpFunc<Message, Unit>>();

        /// <summary>
        /// Returned by init. Disposing it removes the entry for its key, so later picks for that
        /// category are dropped.
        /// </summary>
        sealed class Hidden : IDisposable
        {
            readonly string key;
            public Hidden(string key) { this.key = key; }
            /// <summary>
            /// Locks the registry, as registration and lookup also do.
            /// </summary>
            public void Dispose() { lock (shown) shown.Remove(key); }
        }

        /// <summary>
        /// Delivers picks from the users page to the rules page shown under textKey, copying the
        /// users into an array.
        /// </summary>
        internal static void usersChosen(string textKey, PrivacyModel.SelectUsersNavigationMessage kind, System.Collections.Generic.IEnumerable<int> users)
        {
            FSharpFunc<Message, Unit> dispatch;
            // When no page is registered under the key, TryGetValue leaves dispatch null and
            // nothing is sent.
            lock (shown) shown.TryGetValue(textKey, out dispatch);
            dispatch?.Invoke(new Message.UsersChosen(kind, users.ToArray()));
        }

        /// <summary>Loads the category's rule from the server; the page takes the users picked for it while shown.</summary>
        public static Tuple<FSharpList<FSharpFunc<FSharpFunc<Message, Unit>, Unit>>, FSharpList<IDisposable>> init(PrivacyModel.PrivacyCategory category, FSharpFunc<Message, Unit> dispatch)
        {
            // Registers, or replaces, the page for this category under the lock. The key is the
            // category's name, which matches the TextKey that PrivacyPage passes.
            lock (shown) shown[category.ToString()] = dispatch;
            // Asks the server for the category's rule. The reply arrives as Saved with the rules,
            // or as the other message, Saved with null.
            return Tuple.Create(AccountRequests.getRules<Message>(category, r => new Message.Saved(r), new Message.Saved(null)),
                FSharpList<IDisposable>.Cons(new Hidden(category.ToString()), FSharpList<IDisposable>.Empty));
        }

        /// <summary>
        /// Sends the whole rule: the audience and both lists. The reply is Saved with the server's
        /// rules, or Saved with null, which keeps the model.
        /// </summary>
        static FSharpList<FSharpFunc<FSharpFunc<Message, Unit>, Unit>> save(Model model, AccountRequests.Rules rules) =>
            AccountRequests.setRules<Message>(model.Category, rules, r => new Message.Saved(r), new Message.Saved(null));

        public static Tuple<Model, FSharpList<FSharpFunc<FSharpFunc<Message, Unit>, Unit>>, NavigationMessage> update(Message msg, Model model)
        {
            switch (msg)
            {
                case Message.Choose c:
                    // Keeps the model and saves the new audience together with the current lists.
                    return Tuple.Create(model, save(model, new AccountRequests.Rules(c.Who, model.Allow, model.Never)), NavigationMessage.NoOp);
                case Message.UsersChosen u:
                    // Any kind other than AlwaysAllow is treated as the never list.
                    bool allow = u.Kind == PrivacyModel.SelectUsersNavigationMessage.AlwaysAllow;
                    // The picked users become the chosen list and are removed from the other list,
                    // so no user is in both. For example, Allow 1, 2 and Never 3 with Never picks
                    // 2, 4 give Allow 1 and Never 2, 4. Except also drops duplicates from the list
                    // it filters.
                    return Tuple.Create(model, save(model, new AccountRequests.Rules(model.Who,
                        allow ? u.Users : model.Allow.Except(u.Users).ToArray(), allow ? model.Never.Except(u.Users).ToArray() : u.Users)), NavigationMessage.NoOp);
                case Message.Saved s:
                    // Saved with null keeps the model; otherwise the server's audience and lists
                    // replace it.
                    return SettingsRows.ret<Model, Message>(s.Rules == null ? model : new Model(model.TextKey, model.Category, s.Rules.Who, s.Rules.Allow, s.Rules.Never));
                default:
                    // Any other message is taken as SelectUsers; other types would fail the cast.
                    var kind = ((Message.SelectUsers)msg).Kind;
                    // Pushes the users page with this page's TextKey, the kind, and the opposite
                    // list: Never for AlwaysAllow, Allow otherwise.
                    return SettingsRows.ret<Model, Message>(model, NavigationMessage.NewPush(AppPage.NewSelectPrivacyUsers(model.TextKey, kind,
                        kind == PrivacyModel.SelectUsersNavigationMessage.AlwaysAllow ? model.Never : model.Allow)));
            }
        }

        /// <summary>
        /// The title is the category text. Next comes one row per WhoCanSee value, with the current
        /// one starred. Then comes one row per exception kind, whose value formats that list's
        /// count into the PrivacyPage_Users resource: Allow for AlwaysAllow, Never for the others.
        /// </summary>
        public static ViewElement view(Model model, FSharpFunc<Message, Unit> dispatch) =>
            SettingsRows.page(SettingsRows.text(model.Category),
                Enum.GetValues(typeof(PrivacyModel.WhoCanSee)).Cast<PrivacyModel.WhoCanSee>()
                    .Select(w => SettingsRows.row<Message>((w == model.Who ? "* " : "") + SettingsRows.text(w), null, dispatch, new Message.Choose(w)))
                    .Concat(Enum.GetValues(typeof(PrivacyModel.SelectUsersNavigationMessage)).Cast<PrivacyModel.SelectUsersNavigationMessage>()
                        .Select(k => SettingsRows.row<Message>(SettingsRows.text(k), string.Format(SettingsRows.text("Users"), (k == PrivacyModel.SelectUsersNavigationMessage.AlwaysAllow ? model.Allow : model.Never).Length),
                            dispatch, new Message.SelectUsers(k)))).ToArray());
    }

    /// <summary>Language: switching sets the culture, so the shown strings change.</summary>
    public static class LanguagePage
    {
        /// <summary>
        /// Current is the selected culture name; Languages is the list shown.
        /// </summary>
        public sealed class Model
        {
            public readonly string Current;
            public readonly string[] Languages;
            public Model(string current, string[] languages) { Current = current; Languages = languages; }
        }

        public abstract class Message
        {
            public sealed class Select : Message { public readonly string Culture; public Select(string culture) { Culture = culture; } }
        }

        /// <summary>
        /// Read from Local on each access.
        /// </summary>
        public static Model empty => new Model(Local.getCurrentCulture(), Local.availableCultures);

        public static Tuple<Model, FSharpList<FSharpFunc<FSharpFunc<Message, Unit>, Unit>>, NavigationMessage> update(Message msg, Model model)
        {
            var culture = ((Message.Select)msg).Culture;
            // Sets the app's culture before returning, so resource strings read afterwards follow
            // it.
            Local.setCulture(culture);
            // Languages are kept; only Current changes.
            return SettingsRows.ret<Model, Message>(new Model(culture, model.Languages));
        }

        /// <summary>
        /// One row per language, with the current one starred.
        /// </summary>
        public static ViewElement view(Model model, FSharpFunc<Message, Unit> dispatch) =>
            SettingsRows.page(global::Localization.Resources.SettingsPage_Language, model.Languages.Select(l => SettingsRows.row<Message>((l == model.Current ? "* " : "") + l, null, dispatch, new Message.Select(l))).ToArray());
    }

    /// <summary>Appearance: the font size of the app, kept in the local settings.</summary>
    public static class AppearancePage
    {
        public sealed class Model { public readonly int FontSize; public Model(int fontSize) { FontSize = fontSize; } }

        public abstract class Message
        {
            public sealed class SetFontSize : Message { public readonly int Size; public SetFontSize(int size) { Size = size; } }
        }

        /// <summary>
        /// Read from the stored settings.
        /// </summary>
        public static Model empty => new Model(Shared.Config.Current.FontSize);

        public static Tuple<Model, FSharpList<FSharpFunc<FSharpFunc<Message, Unit>, Unit>>, NavigationMessage> update(Message msg, Model model)
        {
            var size = ((Message.SetFontSize)msg).Size;
            // Stored at once; the model only mirrors the stored value.
            Shared.Config.Current.FontSize = size;
            return SettingsRows.ret<Model, Message>(new Model(size));
        }

        /// <summary>
        /// Five fixed sizes. A stored size outside them, such as 13, leaves no row starred.
        /// </summary>
        public static ViewElement view(Model model, FSharpFunc<Message, Unit> dispatch) =>
            SettingsRows.page(global::Localization.Resources.SettingsPage_Appearance, new[] { 10, 12, 14, 16, 18 }.Select(s => SettingsRows.row<Message>((s == model.FontSize ? "* " : "") + s, null, dispatch, new Message.SetFontSize(s))).ToArray());
    }

    /// <summary>Data and storage: the size of the local cache and clearing it.</summary>
    public static class DataStoragePage
    {
        /// <summary>
        /// ChatId is carried unchanged; CacheSize is in bytes.
        /// </summary>
        public sealed class Model { public readonly long ChatId, CacheSize; public Model(long chatId, long cacheSize) { ChatId = chatId; CacheSize = cacheSize; } }

        public abstract class Message
        {
            public sealed class ClearCache : Message { }
        }

        /// <summary>The files kept on the device (downloaded images, voices, GIFs, documents).</summary>
        static System.IO.FileInfo[] files() =>
            new[] { Shared.Storage.Storage.Images, Shared.Storage.Storage.Voices, Shared.Storage.Storage.Gifs, Shared.Storage.Storage.Documents }
                .Select(d => new System.IO.DirectoryInfo(d.Path)).Where(d => d.Exists).SelectMany(d => d.GetFiles("*", System.IO.SearchOption.AllDirectories)).ToArray();

        /// <summary>The bytes the files of the local cache take now.</summary>
        public static Model empty(long chatId) => new Model(chatId, files().Sum(f => f.Length));

        /// <summary>
        /// Every message clears the cache. Each file under the four directories is deleted, found
        /// by a fresh scan, and CacheSize is then set to 0 without measuring again. A Delete that
        /// throws ends the loop, and the model is not replaced.
        /// </summary>
        public static Tuple<Model, FSharpList<FSharpFunc<FSharpFunc<Message, Unit>, Unit>>, NavigationMessage> update(Message msg, Model model)
        {
            foreach (var f in files()) f.Delete();
            return SettingsRows.ret<Model, Message>(new Model(model.ChatId, 0L));
        }

        /// <summary>
        /// Shows the size in bytes, for example "Clear cache: 2048 B".
        /// </summary>
        public static ViewElement view(Model model, FSharpFunc<Message, Unit> dispatch) =>
            SettingsRows.page(global::Localization.Resources.SettingsPage_DataAndStorage, SettingsRows.row<Message>("Clear cache", model.CacheSize + " B", dispatch, new Message.ClearCache()));
    }

    /// <summary>Developer settings: developer mode and log capture, kept in the local settings.</summary>
    public static class DeveloperSettingsPage
    {
        /// <summary>
        /// Both flags mirror the stored settings.
        /// </summary>
        public sealed class Model { public readonly bool DeveloperMode, CaptureLogs; public Model(bool developerMode, bool captureLogs) { DeveloperMode = developerMode; CaptureLogs = captureLogs; } }

        public abstract class Message
        {
            public sealed class ToggleDeveloperMode : Message { }
            public sealed class ToggleCaptureLogs : Message { }
        }

        /// <summary>
        /// Built from the stored settings on each access.
        /// </summary>
        public static Model empty => new Model(Shared.Config.Current.DeveloperMode, Shared.Config.Current.CaptureLogs);

        public static Tuple<Model, FSharpList<FSharpFunc<FSharpFunc<Message, Unit>, Unit>>, NavigationMessage> update(Message msg, Model model)
        {
            // ToggleDeveloperMode flips developer mode, and any other message flips log capture.
            // The new value negates the model's value, not the stored one.
            if (msg is Message.ToggleDeveloperMode) Shared.Config.Current.DeveloperMode = !model.DeveloperMode;
            else Shared.Config.Current.CaptureLogs = !model.CaptureLogs;
            // The model is read back from the stored settings, so it shows what was actually
            // stored.
            return SettingsRows.ret<Model, Message>(empty);
        }

        /// <summary>
        /// The rows show True or False from bool.ToString.
        /// </summary>
        public static ViewElement view(Model model, FSharpFunc<Message, Unit> dispatch) =>
            SettingsRows.page(global::Localization.Resources.SettingsPage_DeveloperSettings,
                SettingsRows.row<Message>("Developer mode", model.DeveloperMode.ToString(), dispatch, new Message.ToggleDeveloperMode()),
                SettingsRows.row<Message>("Capture logs", model.CaptureLogs.ToString(), dispatch, new Message.ToggleCaptureLogs()));
    }

    /// <summary>Help: the questions page and the policy links.</summary>
    public static class HelpPage
    {
        /// <summary>
        /// The question links, in the order they are shown.
        /// </summary>
        public sealed class Model { public readonly FSharpList<string> Links; public Model(FSharpList<string> links) { Links = links; } }

        public abstract class Message
        {
            public sealed class OpenLink : Message { public readonly string Url; public OpenLink(string url) { Url = url; } }
        }

        /// <summary>
        /// Read from shared app state.
        /// </summary>
        public static Model empty => global::App.Layout.HelpPageState.HelpModel;

        public static Tuple<Model, FSharpList<FSharpFunc<FSharpFunc<Message, Unit>, Unit>>, NavigationMessage> update(Message msg, Model model)
        {
            // Opens the link through the platform. A string that is not a valid absolute URI makes
            // the Uri constructor throw before anything opens.
            global::Xamarin.Forms.Device.OpenUri(new global::System.Uri(((Message.OpenLink)msg).Url));
            // The model does not change.
            return SettingsRows.ret<Model, Message>(model);
        }

        /// <summary>The questions' links, then the privacy policy and the terms of use.</summary>
        public static ViewElement view(Model model, FSharpFunc<Message, Unit> dispatch) =>
            SettingsRows.page(global::Localization.Resources.SettingsPage_Help, model.Links.Select(l => SettingsRows.row<Message>(l, null, dispatch, new Message.OpenLink(l)))
                .Concat(new[] { Tuple.Create(global::Localization.Resources.StartPage_Privacy, global::App.Layout.PrivacyPageData.PrivacyState.PrivacyPolicy),
                    Tuple.Create(global::Localization.Resources.StartPage_Terms, global::App.Layout.PrivacyPageData.PrivacyState.TermsOfUse) }
                    .Where(t => t.Item2 != null).Select(t => SettingsRows.row<Message>(t.Item1, null, dispatch, new Message.OpenLink(t.Item2.Value.ToString())))).ToArray());
    }
}

namespace Messenger.SettingsPage
{
    /// <summary>The settings list: opens the settings pages that have an AppPage case.</summary>
    public static class SettingsPage
    {
        public sealed class Model { public readonly string Name; public Model(string name) { Name = name; } }

        public abstract class Message
        {
            /// <summary>
            /// Carries the AppPage case to push.
            /// </summary>
            public sealed class Open : Message { public readonly AppPage Page; public Open(AppPage page) { Page = page; } }
        }

        public static Model empty => new Model("");

        /// <summary>
        /// Every message pushes its page and leaves the model unchanged.
        /// </summary>
        public static Tuple<Model, FSharpList<FSharpFunc<FSharpFunc<Message, Unit>, Unit>>, NavigationMessage> update(Message msg, Model model) =>
            SettingsRows.ret<Model, Message>(model, NavigationMessage.NewPush(((Message.Open)msg).Page));

        /// <summary>
        /// The rows in order: profile, privacy, notifications, appearance, data and storage (opened
        /// with chat id 0), language, help, and developer settings.
        /// </summary>
        public static ViewElement view(Model model, FSharpFunc<Message, Unit> dispatch) =>
            SettingsRows.page(global::Localization.Resources.SettingsPage_Title,
                SettingsRows.row<Message>(global::Localization.Resources.ProfilePage_Title, null, dispatch, new Message.Open(AppPage.Profile)),
                SettingsRows.row<Message>(global::Localization.Resources.SettingsPage_Privacy, null, dispatch, new Message.Open(AppPage.Privacy)),
                SettingsRows.row<Message>(global::Localization.Resources.SettingsPage_NotificationsAndSounds, null, dispatch, new Message.Open(AppPage.NotificationAndSound)),
                SettingsRows.row<Message>(global::Localization.Resources.SettingsPage_Appearance, null, dispatch, new Message.Open(AppPage.Appearance)),
                SettingsRows.row<Message>(global::Localization.Resources.SettingsPage_DataAndStorage, null, dispatch, new Message.Open(AppPage.NewDataStorage(0L))),
                SettingsRows.row<Message>(global::Localization.Resources.SettingsPage_Language, null, dispatch, new Message.Open(AppPage.Language)),
                SettingsRows.row<Message>(global::Localization.Resources.SettingsPage_Help, null, dispatch, new Message.Open(AppPage.Help)),
                SettingsRows.row<Message>(global::Localization.Resources.SettingsPage_DeveloperSettings, null, dispatch, new Message.Open(AppPage.DeveloperSettings)));
    }
}

using System;
using System.Linq;
using Fabulous;
using Microsoft.FSharp.Core;
using XView = Fabulous.XamarinForms.View;

namespace Messenger
{
    /// <summary>
    /// The bottom navigation panel of the main pages (the chats list, calls, contacts, settings): one tab per main
    /// page, the shown one marked. The chats list is the root of the stack: its tab pops back to it, the other
    /// tabs open their page over it. Pages other than the main ones have no panel (None).
    /// </summary>
    public static class NavigationPanel
    {
        public sealed class Model
        {
            public readonly NavigationPanelPage page;
            public readonly FSharpFunc<Unit, Unit> init;
            public Model(NavigationPanelPage page, FSharpFunc<Unit, Unit> init) { this.page = page; this.init = init; }
        }

        static Tuple<string, int>[] tabs => new[]
        {
            Tuple.Create(global::Localization.Resources.NavigationPanel_Chats, AppPage.Tags.ChatsInfoPage), Tuple.Create(global::Localization.Resources.NavigationPanel_Calls, AppPage.Tags.Calls),
            Tuple.Create(global::Localization.Resources.NavigationPanel_Contacts, AppPage.Tags.Contacts), Tuple.Create(global::Localization.Resources.NavigationPanel_Digest, AppPage.DigestTags.Digest), Tuple.Create(global::Localization.Resources.NavigationPanel_Settings, AppPage.SettingsTags.Settings),
        };

        static NavigationMessage open(int tag) =>
            tag == AppPage.Tags.ChatsInfoPage ? NavigationMessage.PopToRoot
            : NavigationMessage.NewPushAndBackToRoot(tag == AppPage.Tags.Calls ? AppPage.NewCalls(0L) : tag == AppPage.Tags.Contacts ? AppPage.Contacts : tag == AppPage.DigestTags.Digest ? AppPage.Digest : AppPage.Settings);

        static ViewElement view(int selected) =>
            XView.StackLayout(
                tabs.Select(t => XView.Button(text: t.Item1, text_color: t.Item2 == selected ? global::Xamarin.Forms.Color.FromHex("#3d7eff") : global::Xamarin.Forms.Color.Gray,
                    command: t.Item2 == selected ? (Action)null : () => AppEvents.stream.Pub(AppMessage.NewNavigation(open(t.Item2))))),
                orientation: global::Xamarin.Forms.StackOrientation.Horizontal, horizontalOptions: global::Xamarin.Forms.LayoutOptions.FillAndExpand);

        public static FSharpOption<Model> getModelIfPageNeedsIt(AppPage page) =>
            tabs.Any(t => t.Item2 == page.Tag)
                ? FSharpOption<Model>.Some(new Model(new NavigationPanelPage(FuncConvert.FromFunc((Unit _) => view(page.Tag))), FuncConvert.FromAction((Unit _) => { })))
                : null;
    }
}

using System;
using Fabulous;
using Fabulous.XamarinForms;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Xamarin.Forms;
using XView = Fabulous.XamarinForms.View;

namespace Messenger
{
    public abstract partial class AppPage
    {
        /// <summary>The tag of the Digest tab (after the tags of AppPage.Tags, SettingsTags, CallTags and ContactsTags).</summary>
        public static class DigestTags
        {
            public const int Digest = 70;
        }

        /// <summary>The Digest tab: the news and sport widgets (the Messenger.Xamarin.Digest control).</summary>
        public static AppPage Digest { get; } = new Simple(DigestTags.Digest, "digest_page");
    }

    /// <summary>
    /// The Digest tab's page: a title (shown while the widgets ask for the app's top bar) over the Digest control for the
    /// signed-in user; the bottom navigation panel comes with the page. Its one message is the widgets' top bar request.
    /// </summary>
    public static class DigestPage
    {
        public sealed class Model
        {
            public readonly int userId;
            public readonly string phone;
            public readonly bool topBarShown;
            public Model(int userId, string phone, bool topBarShown) { this.userId = userId; this.phone = phone; this.topBarShown = topBarShown; }
        }

        // The widgets' backends: placeholders on this machine unless the environment names others.
        static string Backend(string variable, string path) => System.Environment.GetEnvironmentVariable(variable) ?? "http://127.0.0.1/" + path;

        public static Model init() =>
            new Model(Shared.Config.Current?.SelfId ?? 0, Shared.Config.Current?.PhoneNumber, true);

        public static Tuple<Model, FSharpList<FSharpFunc<FSharpFunc<bool, Unit>, Unit>>, NavigationMessage> update(bool topBarShown, Model model) =>
            Tuple.Create(new Model(model.userId, model.phone, topBarShown), FSharpList<FSharpFunc<FSharpFunc<bool, Unit>, Unit>>.Empty, NavigationMessage.NoOp);

        public static ViewElement view(Model model, FSharpFunc<bool, Unit> dispatch) =>
            XView.Grid(rowdefs: new[] { InputTypes.Dimension.Auto, InputTypes.Dimension.Star }, children: new[]
            {
                XView.Label(text: "Digest", fontAttributes: FontAttributes.Bold, padding: new Thickness(16, 8), isVisible: model.topBarShown),
                ControlViews(model, dispatch).WithAttribute(ViewAttributes.RowAttribKey, 1),
            });

        static ViewElement ControlViews(Model model, FSharpFunc<bool, Unit> dispatch) =>
            global::Messenger.Xamarin.ControlViews.Digest(model.userId, model.phone, Backend("MESSENGER_NEWS_URL", "news"), Backend("MESSENGER_SPORT_URL", "sport"), dispatch);
    }

    public static partial class AppPageCache
    {
        static partial void createDigestPageOf(AppPage page, ref PageModel model);

        static partial void createDigestPageOf(AppPage page, ref PageModel model)
        {
            if (page.Tag == AppPage.DigestTags.Digest)
                model = CreateSimpleLoopPageModel<DigestPage.Model, bool>(page, DigestPage.init(), DigestPage.update, DigestPage.view);
        }
    }
}

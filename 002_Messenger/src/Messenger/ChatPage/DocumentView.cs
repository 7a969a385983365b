using System.Linq;
using Fabulous;
using Fabulous.XamarinForms;
using Messenger.Models.ChatPage;
using Microsoft.FSharp.Core;
using MtProto.Api.Scheme.Common;
using Label = global::Xamarin.Forms.Label;
using LayoutOptions = global::Xamarin.Forms.LayoutOptions;
using Color = global::Xamarin.Forms.Color;

namespace Messenger.ChatPage
{
    /// <summary>
    /// A document message: its icon (file, or loading while it downloads, with a close icon to
    /// cancel), the file name and size, and the message info; a tap opens the file. The three
    /// icon labels are built once (App.Layout.CachedDocumentViews); the short-named values below
    /// are the parts they are built from.
    /// </summary>
    public static partial class DocumentView
    {
        public static ViewElement view<T>(FSharpRef<ChatMessageCommon> refMsg, FSharpFunc<Unit, Unit> onOpen,
            FSharpOption<FSharpFunc<Unit, Unit>> onCancel, bool placeLeft, T contextMenuEffect)
        {
            ChatMessageCommon model = refMsg.contents;
            FSharpOption<DocumentEntry> document = model.Media == null ? null : Messenger.Shared.SystemTypes.document(model.Media.Value.Item1);
            string name = document == null ? "" :
                document.Value.Attributes.OfType<DocumentAttribute.DocumentAttributeFilename>().Select(a => a.Item.FileName).FirstOrDefault() ?? "";
            string size = document == null ? "" : formatSize(document.Value.Size);
            ViewElement icon = model.IsDownloading
                ? (onCancel != null ? global::App.Layout.CachedDocumentViews.CloseView : global::App.Layout.CachedDocumentViews.LoadingView)
                : global::App.Layout.CachedDocumentViews.FileView;
            FSharpFunc<Unit, Unit> tap = model.IsDownloading && onCancel != null ? onCancel.Value : onOpen;
            ViewElement info = Messenger.SharedControls.DefaultMessageView.messageInfo<int>(model.IsOutgoing, model.SentStatus, model.ViewsCount, model.Date, model.AuthorSignature, false);
            ViewElement texts = Fabulous.XamarinForms.View.StackLayout(children: new[]
            {
                Fabulous.XamarinForms.View.Label(text: name, fontSize: Fonts.size(14d), textColor: Color.Black),
                Fabulous.XamarinForms.View.Label(text: size, fontSize: Fonts.size(12d), textColor: Color.Gray),
            });
            return Fabulous.XamarinForms.View.StackLayout(
                orientation: global::Xamarin.Forms.StackOrientation.Horizontal,
                horizontalOptions: placeLeft ? LayoutOptions.Start : LayoutOptions.End,
                key: "document" + model.Id,
                gestureRecognizers: new[] { Fabulous.XamarinForms.View.TapGestureRecognizer(tap) },
                children: new[] { icon, texts, info });
        }

        static string formatSize(int bytes) =>
            bytes < 1024 ? bytes + " B" : bytes < 1048576 ? (bytes / 1024d).ToString("0.#") + " KB" : (bytes / 1048576d).ToString("0.#") + " MB";

        internal class LabelDiffer : OptimizedClosures.FSharpFunc<int, FSharpValueOption<ViewElement>, ViewElement, object, Unit>
        {
            public override Unit Invoke(int key, FSharpValueOption<ViewElement> prev, ViewElement curr, object target)
            {
                ViewBuilders.UpdateViewAttachedProperties(key, prev, curr, target);
                return null;
            }
        }

        internal sealed class LoadingViewCreator : FSharpFunc<Unit, Label> { public override Label Invoke(Unit unitVar) => new Label(); }
        internal sealed class CloseViewCreator : FSharpFunc<Unit, Label> { public override Label Invoke(Unit unitVar) => new Label(); }
        internal sealed class FileViewCreator : FSharpFunc<Unit, Label> { public override Label Invoke(Unit unitVar) => new Label(); }

        internal sealed class LoadingViewUpdater : OptimizedClosures.FSharpFunc<FSharpValueOption<ViewElement>, ViewElement, Label, Unit>
        {
            public override Unit Invoke(FSharpValueOption<ViewElement> prev, ViewElement curr, Label target) { ViewBuilders.UpdateLabel(prev, curr, target); return null; }
        }
        internal sealed class CloseViewUpdater : OptimizedClosures.FSharpFunc<FSharpValueOption<ViewElement>, ViewElement, Label, Unit>
        {
            public override Unit Invoke(FSharpValueOption<ViewElement> prev, ViewElement curr, Label target) { ViewBuilders.UpdateLabel(prev, curr, target); return null; }
        }
        internal sealed class FileViewUpdater : OptimizedClosures.FSharpFunc<FSharpValueOption<ViewElement>, ViewElement, Label, Unit>
        {
            public override Unit Invoke(FSharpValueOption<ViewElement> prev, ViewElement curr, Label target) { ViewBuilders.UpdateLabel(prev, curr, target); return null; }
        }

        internal sealed class LoadingViewDiffer : LabelDiffer { }
        internal sealed class CloseViewDiffer : LabelDiffer { }
        internal sealed class FileViewDiffer : LabelDiffer { }
        internal static string aele => global::App.Layout.CachedDocumentViews.LoadingIconSource;
        internal static string aelf => global::App.Layout.CachedDocumentViews.LoadingIconGlyph;
        internal static global::Fabulous.XamarinForms.InputTypes.FontSize.Value aelg => global::App.Layout.CachedDocumentViews.LoadingFontSize;
        internal static global::Xamarin.Forms.LayoutOptions aelh => global::App.Layout.CachedDocumentViews.LoadingHorizontalAlignment;
        internal static global::Xamarin.Forms.Thickness aeli => global::App.Layout.CachedDocumentViews.LoadingMargin;
        internal static global::Xamarin.Forms.Thickness aelj => global::App.Layout.CachedDocumentViews.LoadingPadding;
        internal static global::Xamarin.Forms.Color aelk => global::App.Layout.CachedDocumentViews.LoadingTextColor;
        internal static global::Xamarin.Forms.LayoutOptions aell => global::App.Layout.CachedDocumentViews.LoadingVerticalAlignment;
        internal static global::Fabulous.AttributesBuilder aelm => global::App.Layout.CachedDocumentViews.LoadingBaseAttributes;
        internal static global::Microsoft.FSharp.Core.FSharpOption<global::Fabulous.ViewRef> aeln => global::App.Layout.CachedDocumentViews.LoadingViewRef;
        internal static global::Microsoft.FSharp.Core.FSharpOption<global::Microsoft.FSharp.Core.FSharpFunc<object, global::Microsoft.FSharp.Core.Unit>> aelo => global::App.Layout.CachedDocumentViews.LoadingCreatedCallback;
        internal static int aelp => global::App.Layout.CachedDocumentViews.LoadingKey01;
        internal static int aelq => global::App.Layout.CachedDocumentViews.LoadingKey02;
        internal static int aelr => global::App.Layout.CachedDocumentViews.LoadingKey03;
        internal static int aels => global::App.Layout.CachedDocumentViews.LoadingKey04;
        internal static int aelt => global::App.Layout.CachedDocumentViews.LoadingKey05;
        internal static int aelu => global::App.Layout.CachedDocumentViews.LoadingKey06;
        internal static int aelv => global::App.Layout.CachedDocumentViews.LoadingKey07;
        internal static int aelw => global::App.Layout.CachedDocumentViews.LoadingKey08;
        internal static int aelx => global::App.Layout.CachedDocumentViews.LoadingKey09;
        internal static int aely => global::App.Layout.CachedDocumentViews.LoadingKey10;
        internal static int aelz => global::App.Layout.CachedDocumentViews.LoadingKey11;
        internal static int aema => global::App.Layout.CachedDocumentViews.LoadingKey12;
        internal static int aemb => global::App.Layout.CachedDocumentViews.LoadingKey13;
        internal static int aemc => global::App.Layout.CachedDocumentViews.LoadingKey14;
        internal static int aemd => global::App.Layout.CachedDocumentViews.LoadingKey15;
        internal static int aeme => global::App.Layout.CachedDocumentViews.LoadingKey16;
        internal static global::Fabulous.AttributesBuilder aemf => global::App.Layout.CachedDocumentViews.LoadingBaseAttributes;
        internal static int aemg => global::App.Layout.CachedDocumentViews.LoadingKey17;
        internal static int aemh => global::App.Layout.CachedDocumentViews.LoadingKey18;
        internal static int aemi => global::App.Layout.CachedDocumentViews.LoadingKey19;
        internal static int aemj => global::App.Layout.CachedDocumentViews.LoadingKey20;
        internal static global::Fabulous.AttributesBuilder aemk => global::App.Layout.CachedDocumentViews.LoadingBaseAttributes;
        internal static int aeml => global::App.Layout.CachedDocumentViews.LoadingKey21;
        internal static int aemm => global::App.Layout.CachedDocumentViews.LoadingKey22;
        internal static int aemn => global::App.Layout.CachedDocumentViews.LoadingKey23;
        internal static int aemo => global::App.Layout.CachedDocumentViews.LoadingKey24;
        internal static int aemp => global::App.Layout.CachedDocumentViews.LoadingKey25;
        internal static int aemq => global::App.Layout.CachedDocumentViews.LoadingKey26;
        internal static int aemr => global::App.Layout.CachedDocumentViews.LoadingKey27;
        internal static int aems => global::App.Layout.CachedDocumentViews.LoadingKey28;
        internal static int aemt => global::App.Layout.CachedDocumentViews.LoadingKey29;
        internal static int aemu => global::App.Layout.CachedDocumentViews.LoadingKey30;
        internal static int aemv => global::App.Layout.CachedDocumentViews.LoadingKey31;
        internal static int aemw => global::App.Layout.CachedDocumentViews.LoadingKey32;
        internal static int aemx => global::App.Layout.CachedDocumentViews.LoadingKey33;
        internal static int aemy => global::App.Layout.CachedDocumentViews.LoadingKey34;
        internal static int aemz => global::App.Layout.CachedDocumentViews.LoadingKey35;
        internal static int aena => global::App.Layout.CachedDocumentViews.LoadingKey36;
        internal static int aenb => global::App.Layout.CachedDocumentViews.LoadingKey37;
        internal static int aenc => global::App.Layout.CachedDocumentViews.LoadingKey38;
        internal static int aend => global::App.Layout.CachedDocumentViews.LoadingKey39;
        internal static int aene => global::App.Layout.CachedDocumentViews.LoadingKey40;
        internal static int aenf => global::App.Layout.CachedDocumentViews.LoadingKey41;
        internal static int aeng => global::App.Layout.CachedDocumentViews.LoadingKey42;
        internal static int aenh => global::App.Layout.CachedDocumentViews.LoadingKey43;
        internal static int aeni => global::App.Layout.CachedDocumentViews.LoadingKey44;
        internal static int aenj => global::App.Layout.CachedDocumentViews.LoadingKey45;
        internal static int aenk => global::App.Layout.CachedDocumentViews.LoadingKey46;
        internal static int aenl => global::App.Layout.CachedDocumentViews.LoadingKey47;
        internal static int aenm => global::App.Layout.CachedDocumentViews.LoadingKey48;
        internal static int aenn => global::App.Layout.CachedDocumentViews.LoadingKey49;
        internal static int aeno => global::App.Layout.CachedDocumentViews.LoadingKey50;
        internal static int aenp => global::App.Layout.CachedDocumentViews.LoadingKey51;
        internal static int aenq => global::App.Layout.CachedDocumentViews.LoadingKey52;
        internal static int aenr => global::App.Layout.CachedDocumentViews.LoadingKey53;
        internal static int aens => global::App.Layout.CachedDocumentViews.LoadingKey54;
        internal static int aent => global::App.Layout.CachedDocumentViews.LoadingKey55;
        internal static int aenu => global::App.Layout.CachedDocumentViews.LoadingKey56;
        internal static int aenv => global::App.Layout.CachedDocumentViews.LoadingKey57;
        internal static int aenw => global::App.Layout.CachedDocumentViews.LoadingKey58;
        internal static int aenx => global::App.Layout.CachedDocumentViews.LoadingKey59;
        internal static int aeny => global::App.Layout.CachedDocumentViews.LoadingKey60;
        internal static int aenz => global::App.Layout.CachedDocumentViews.LoadingKey61;
        internal static int aeoa => global::App.Layout.CachedDocumentViews.LoadingKey62;
        internal static int aeob => global::App.Layout.CachedDocumentViews.LoadingKey63;
        internal static int aeoc => global::App.Layout.CachedDocumentViews.LoadingKey64;
        internal static int aeod => global::App.Layout.CachedDocumentViews.LoadingKey65;
        internal static int aeoe => global::App.Layout.CachedDocumentViews.LoadingKey66;
        internal static int aeof => global::App.Layout.CachedDocumentViews.LoadingKey67;
        internal static int aeog => global::App.Layout.CachedDocumentViews.LoadingKey68;
        internal static int aeoh => global::App.Layout.CachedDocumentViews.LoadingKey69;
        internal static int aeoi => global::App.Layout.CachedDocumentViews.LoadingKey70;
        internal static int aeoj => global::App.Layout.CachedDocumentViews.LoadingKey71;
        internal static int aeok => global::App.Layout.CachedDocumentViews.LoadingKey72;
        internal static int aeol => global::App.Layout.CachedDocumentViews.LoadingKey73;
        internal static int aeom => global::App.Layout.CachedDocumentViews.LoadingKey74;
        internal static int aeon => global::App.Layout.CachedDocumentViews.LoadingKey75;
        internal static int aeoo => global::App.Layout.CachedDocumentViews.LoadingKey76;
        internal static int aeop => global::App.Layout.CachedDocumentViews.LoadingKey77;
        internal static int aeoq => global::App.Layout.CachedDocumentViews.LoadingKey78;
        internal static int aeor => global::App.Layout.CachedDocumentViews.LoadingKey79;
        internal static int aeos => global::App.Layout.CachedDocumentViews.LoadingKey80;
        internal static int aeot => global::App.Layout.CachedDocumentViews.LoadingKey81;
        internal static global::Fabulous.AttributesBuilder aeou => global::App.Layout.CachedDocumentViews.LoadingBaseAttributes;
        internal static string aeov => global::App.Layout.CachedDocumentViews.CloseIconSource;
        internal static string aeow => global::App.Layout.CachedDocumentViews.CloseIconGlyph;
        internal static global::Fabulous.XamarinForms.InputTypes.FontSize.Value aeox => global::App.Layout.CachedDocumentViews.CloseFontSize;
        internal static global::Xamarin.Forms.LayoutOptions aeoy => global::App.Layout.CachedDocumentViews.CloseHorizontalAlignment;
        internal static global::Xamarin.Forms.Thickness aeoz => global::App.Layout.CachedDocumentViews.CloseMargin;
        internal static global::Xamarin.Forms.Thickness aepa => global::App.Layout.CachedDocumentViews.ClosePadding;
        internal static global::Xamarin.Forms.Color aepb => global::App.Layout.CachedDocumentViews.CloseTextColor;
        internal static global::Xamarin.Forms.LayoutOptions aepc => global::App.Layout.CachedDocumentViews.CloseVerticalAlignment;
        internal static global::Fabulous.AttributesBuilder aepd => global::App.Layout.CachedDocumentViews.CloseBaseAttributes;
        internal static global::Microsoft.FSharp.Core.FSharpOption<global::Fabulous.ViewRef> aepe => global::App.Layout.CachedDocumentViews.CloseViewRef;
        internal static global::Microsoft.FSharp.Core.FSharpOption<global::Microsoft.FSharp.Core.FSharpFunc<object, global::Microsoft.FSharp.Core.Unit>> aepf => global::App.Layout.CachedDocumentViews.CloseCreatedCallback;
        internal static int aepg => global::App.Layout.CachedDocumentViews.CloseKey01;
        internal static int aeph => global::App.Layout.CachedDocumentViews.CloseKey02;
        internal static int aepi => global::App.Layout.CachedDocumentViews.CloseKey03;
        internal static int aepj => global::App.Layout.CachedDocumentViews.CloseKey04;
        internal static int aepk => global::App.Layout.CachedDocumentViews.CloseKey05;
        internal static int aepl => global::App.Layout.CachedDocumentViews.CloseKey06;
        internal static int aepm => global::App.Layout.CachedDocumentViews.CloseKey07;
        internal static int aepn => global::App.Layout.CachedDocumentViews.CloseKey08;
        internal static int aepo => global::App.Layout.CachedDocumentViews.CloseKey09;
        internal static int aepp => global::App.Layout.CachedDocumentViews.CloseKey10;
        internal static int aepq => global::App.Layout.CachedDocumentViews.CloseKey11;
        internal static int aepr => global::App.Layout.CachedDocumentViews.CloseKey12;
        internal static int aeps => global::App.Layout.CachedDocumentViews.CloseKey13;
        internal static int aept => global::App.Layout.CachedDocumentViews.CloseKey14;
        internal static int aepu => global::App.Layout.CachedDocumentViews.CloseKey15;
        internal static int aepv => global::App.Layout.CachedDocumentViews.CloseKey16;
        internal static global::Fabulous.AttributesBuilder aepw => global::App.Layout.CachedDocumentViews.CloseBaseAttributes;
        internal static int aepx => global::App.Layout.CachedDocumentViews.CloseKey17;
        internal static int aepy => global::App.Layout.CachedDocumentViews.CloseKey18;
        internal static int aepz => global::App.Layout.CachedDocumentViews.CloseKey19;
        internal static int aeqa => global::App.Layout.CachedDocumentViews.CloseKey20;
        internal static global::Fabulous.AttributesBuilder aeqb => global::App.Layout.CachedDocumentViews.CloseBaseAttributes;
        internal static int aeqc => global::App.Layout.CachedDocumentViews.CloseKey21;
        internal static int aeqd => global::App.Layout.CachedDocumentViews.CloseKey22;
        internal static int aeqe => global::App.Layout.CachedDocumentViews.CloseKey23;
        internal static int aeqf => global::App.Layout.CachedDocumentViews.CloseKey24;
        internal static int aeqg => global::App.Layout.CachedDocumentViews.CloseKey25;
        internal static int aeqh => global::App.Layout.CachedDocumentViews.CloseKey26;
        internal static int aeqi => global::App.Layout.CachedDocumentViews.CloseKey27;
        internal static int aeqj => global::App.Layout.CachedDocumentViews.CloseKey28;
        internal static int aeqk => global::App.Layout.CachedDocumentViews.CloseKey29;
        internal static int aeql => global::App.Layout.CachedDocumentViews.CloseKey30;
        internal static int aeqm => global::App.Layout.CachedDocumentViews.CloseKey31;
        internal static int aeqn => global::App.Layout.CachedDocumentViews.CloseKey32;
        internal static int aeqo => global::App.Layout.CachedDocumentViews.CloseKey33;
        internal static int aeqp => global::App.Layout.CachedDocumentViews.CloseKey34;
        internal static int aeqq => global::App.Layout.CachedDocumentViews.CloseKey35;
        internal static int aeqr => global::App.Layout.CachedDocumentViews.CloseKey36;
        internal static int aeqs => global::App.Layout.CachedDocumentViews.CloseKey37;
        internal static int aeqt => global::App.Layout.CachedDocumentViews.CloseKey38;
        internal static int aequ => global::App.Layout.CachedDocumentViews.CloseKey39;
        internal static int aeqv => global::App.Layout.CachedDocumentViews.CloseKey40;
        internal static int aeqw => global::App.Layout.CachedDocumentViews.CloseKey41;
        internal static int aeqx => global::App.Layout.CachedDocumentViews.CloseKey42;
        internal static int aeqy => global::App.Layout.CachedDocumentViews.CloseKey43;
        internal static int aeqz => global::App.Layout.CachedDocumentViews.CloseKey44;
        internal static int aera => global::App.Layout.CachedDocumentViews.CloseKey45;
        internal static int aerb => global::App.Layout.CachedDocumentViews.CloseKey46;
        internal static int aerc => global::App.Layout.CachedDocumentViews.CloseKey47;
        internal static int aerd => global::App.Layout.CachedDocumentViews.CloseKey48;
        internal static int aere => global::App.Layout.CachedDocumentViews.CloseKey49;
        internal static int aerf => global::App.Layout.CachedDocumentViews.CloseKey50;
        internal static int aerg => global::App.Layout.CachedDocumentViews.CloseKey51;
        internal static int aerh => global::App.Layout.CachedDocumentViews.CloseKey52;
        internal static int aeri => global::App.Layout.CachedDocumentViews.CloseKey53;
        internal static int aerj => global::App.Layout.CachedDocumentViews.CloseKey54;
        internal static int aerk => global::App.Layout.CachedDocumentViews.CloseKey55;
        internal static int aerl => global::App.Layout.CachedDocumentViews.CloseKey56;
        internal static int aerm => global::App.Layout.CachedDocumentViews.CloseKey57;
        internal static int aern => global::App.Layout.CachedDocumentViews.CloseKey58;
        internal static int aero => global::App.Layout.CachedDocumentViews.CloseKey59;
        internal static int aerp => global::App.Layout.CachedDocumentViews.CloseKey60;
        internal static int aerq => global::App.Layout.CachedDocumentViews.CloseKey61;
        internal static int aerr => global::App.Layout.CachedDocumentViews.CloseKey62;
        internal static int aers => global::App.Layout.CachedDocumentViews.CloseKey63;
        internal static int aert => global::App.Layout.CachedDocumentViews.CloseKey64;
        internal static int aeru => global::App.Layout.CachedDocumentViews.CloseKey65;
        internal static int aerv => global::App.Layout.CachedDocumentViews.CloseKey66;
        internal static int aerw => global::App.Layout.CachedDocumentViews.CloseKey67;
        internal static int aerx => global::App.Layout.CachedDocumentViews.CloseKey68;
        internal static int aery => global::App.Layout.CachedDocumentViews.CloseKey69;
        internal static int aerz => global::App.Layout.CachedDocumentViews.CloseKey70;
        internal static int aesa => global::App.Layout.CachedDocumentViews.CloseKey71;
        internal static int aesb => global::App.Layout.CachedDocumentViews.CloseKey72;
        internal static int aesc => global::App.Layout.CachedDocumentViews.CloseKey73;
        internal static int aesd => global::App.Layout.CachedDocumentViews.CloseKey74;
        internal static int aese => global::App.Layout.CachedDocumentViews.CloseKey75;
        internal static int aesf => global::App.Layout.CachedDocumentViews.CloseKey76;
        internal static int aesg => global::App.Layout.CachedDocumentViews.CloseKey77;
        internal static int aesh => global::App.Layout.CachedDocumentViews.CloseKey78;
        internal static int aesi => global::App.Layout.CachedDocumentViews.CloseKey79;
        internal static int aesj => global::App.Layout.CachedDocumentViews.CloseKey80;
        internal static int aesk => global::App.Layout.CachedDocumentViews.CloseKey81;
        internal static global::Fabulous.AttributesBuilder aesl => global::App.Layout.CachedDocumentViews.CloseBaseAttributes;
        internal static string aesm => global::App.Layout.CachedDocumentViews.FileIconSource;
        internal static string aesn => global::App.Layout.CachedDocumentViews.FileIconGlyph;
        internal static global::Fabulous.XamarinForms.InputTypes.FontSize.Value aeso => global::App.Layout.CachedDocumentViews.FileFontSize;
        internal static global::Xamarin.Forms.LayoutOptions aesp => global::App.Layout.CachedDocumentViews.FileHorizontalAlignment;
        internal static global::Xamarin.Forms.Thickness aesq => global::App.Layout.CachedDocumentViews.FileMargin;
        internal static global::Xamarin.Forms.Thickness aesr => global::App.Layout.CachedDocumentViews.FilePadding;
        internal static global::Xamarin.Forms.Color aess => global::App.Layout.CachedDocumentViews.FileTextColor;
        internal static global::Xamarin.Forms.LayoutOptions aest => global::App.Layout.CachedDocumentViews.FileVerticalAlignment;
        internal static global::Fabulous.AttributesBuilder aesu => global::App.Layout.CachedDocumentViews.FileBaseAttributes;
        internal static global::Microsoft.FSharp.Core.FSharpOption<global::Fabulous.ViewRef> aesv => global::App.Layout.CachedDocumentViews.FileViewRef;
        internal static global::Microsoft.FSharp.Core.FSharpOption<global::Microsoft.FSharp.Core.FSharpFunc<object, global::Microsoft.FSharp.Core.Unit>> aesw => global::App.Layout.CachedDocumentViews.FileCreatedCallback;
        internal static int aesx => global::App.Layout.CachedDocumentViews.FileKey01;
        internal static int aesy => global::App.Layout.CachedDocumentViews.FileKey02;
        internal static int aesz => global::App.Layout.CachedDocumentViews.FileKey03;
        internal static int aeta => global::App.Layout.CachedDocumentViews.FileKey04;
        internal static int aetb => global::App.Layout.CachedDocumentViews.FileKey05;
        internal static int aetc => global::App.Layout.CachedDocumentViews.FileKey06;
        internal static int aetd => global::App.Layout.CachedDocumentViews.FileKey07;
        internal static int aete => global::App.Layout.CachedDocumentViews.FileKey08;
        internal static int aetf => global::App.Layout.CachedDocumentViews.FileKey09;
        internal static int aetg => global::App.Layout.CachedDocumentViews.FileKey10;
        internal static int aeth => global::App.Layout.CachedDocumentViews.FileKey11;
        internal static int aeti => global::App.Layout.CachedDocumentViews.FileKey12;
        internal static int aetj => global::App.Layout.CachedDocumentViews.FileKey13;
        internal static int aetk => global::App.Layout.CachedDocumentViews.FileKey14;
        internal static int aetl => global::App.Layout.CachedDocumentViews.FileKey15;
        internal static int aetm => global::App.Layout.CachedDocumentViews.FileKey16;
        internal static global::Fabulous.AttributesBuilder aetn => global::App.Layout.CachedDocumentViews.FileBaseAttributes;
        internal static int aeto => global::App.Layout.CachedDocumentViews.FileKey17;
        internal static int aetp => global::App.Layout.CachedDocumentViews.FileKey18;
        internal static int aetq => global::App.Layout.CachedDocumentViews.FileKey19;
        internal static int aetr => global::App.Layout.CachedDocumentViews.FileKey20;
        internal static global::Fabulous.AttributesBuilder aets => global::App.Layout.CachedDocumentViews.FileBaseAttributes;
        internal static int aett => global::App.Layout.CachedDocumentViews.FileKey21;
        internal static int aetu => global::App.Layout.CachedDocumentViews.FileKey22;
        internal static int aetv => global::App.Layout.CachedDocumentViews.FileKey23;
        internal static int aetw => global::App.Layout.CachedDocumentViews.FileKey24;
        internal static int aetx => global::App.Layout.CachedDocumentViews.FileKey25;
        internal static int aety => global::App.Layout.CachedDocumentViews.FileKey26;
        internal static int aetz => global::App.Layout.CachedDocumentViews.FileKey27;
        internal static int aeua => global::App.Layout.CachedDocumentViews.FileKey28;
        internal static int aeub => global::App.Layout.CachedDocumentViews.FileKey29;
        internal static int aeuc => global::App.Layout.CachedDocumentViews.FileKey30;
        internal static int aeud => global::App.Layout.CachedDocumentViews.FileKey31;
        internal static int aeue => global::App.Layout.CachedDocumentViews.FileKey32;
        internal static int aeuf => global::App.Layout.CachedDocumentViews.FileKey33;
        internal static int aeug => global::App.Layout.CachedDocumentViews.FileKey34;
        internal static int aeuh => global::App.Layout.CachedDocumentViews.FileKey35;
        internal static int aeui => global::App.Layout.CachedDocumentViews.FileKey36;
        internal static int aeuj => global::App.Layout.CachedDocumentViews.FileKey37;
        internal static int aeuk => global::App.Layout.CachedDocumentViews.FileKey38;
        internal static int aeul => global::App.Layout.CachedDocumentViews.FileKey39;
        internal static int aeum => global::App.Layout.CachedDocumentViews.FileKey40;
        internal static int aeun => global::App.Layout.CachedDocumentViews.FileKey41;
        internal static int aeuo => global::App.Layout.CachedDocumentViews.FileKey42;
        internal static int aeup => global::App.Layout.CachedDocumentViews.FileKey43;
        internal static int aeuq => global::App.Layout.CachedDocumentViews.FileKey44;
        internal static int aeur => global::App.Layout.CachedDocumentViews.FileKey45;
        internal static int aeus => global::App.Layout.CachedDocumentViews.FileKey46;
        internal static int aeut => global::App.Layout.CachedDocumentViews.FileKey47;
        internal static int aeuu => global::App.Layout.CachedDocumentViews.FileKey48;
        internal static int aeuv => global::App.Layout.CachedDocumentViews.FileKey49;
        internal static int aeuw => global::App.Layout.CachedDocumentViews.FileKey50;
        internal static int aeux => global::App.Layout.CachedDocumentViews.FileKey51;
        internal static int aeuy => global::App.Layout.CachedDocumentViews.FileKey52;
        internal static int aeuz => global::App.Layout.CachedDocumentViews.FileKey53;
        internal static int aeva => global::App.Layout.CachedDocumentViews.FileKey54;
        internal static int aevb => global::App.Layout.CachedDocumentViews.FileKey55;
        internal static int aevc => global::App.Layout.CachedDocumentViews.FileKey56;
        internal static int aevd => global::App.Layout.CachedDocumentViews.FileKey57;
        internal static int aeve => global::App.Layout.CachedDocumentViews.FileKey58;
        internal static int aevf => global::App.Layout.CachedDocumentViews.FileKey59;
        internal static int aevg => global::App.Layout.CachedDocumentViews.FileKey60;
        internal static int aevh => global::App.Layout.CachedDocumentViews.FileKey61;
        internal static int aevi => global::App.Layout.CachedDocumentViews.FileKey62;
        internal static int aevj => global::App.Layout.CachedDocumentViews.FileKey63;
        internal static int aevk => global::App.Layout.CachedDocumentViews.FileKey64;
        internal static int aevl => global::App.Layout.CachedDocumentViews.FileKey65;
        internal static int aevm => global::App.Layout.CachedDocumentViews.FileKey66;
        internal static int aevn => global::App.Layout.CachedDocumentViews.FileKey67;
        internal static int aevo => global::App.Layout.CachedDocumentViews.FileKey68;
        internal static int aevp => global::App.Layout.CachedDocumentViews.FileKey69;
        internal static int aevq => global::App.Layout.CachedDocumentViews.FileKey70;
        internal static int aevr => global::App.Layout.CachedDocumentViews.FileKey71;
        internal static int aevs => global::App.Layout.CachedDocumentViews.FileKey72;
        internal static int aevt => global::App.Layout.CachedDocumentViews.FileKey73;
        internal static int aevu => global::App.Layout.CachedDocumentViews.FileKey74;
        internal static int aevv => global::App.Layout.CachedDocumentViews.FileKey75;
        internal static int aevw => global::App.Layout.CachedDocumentViews.FileKey76;
        internal static int aevx => global::App.Layout.CachedDocumentViews.FileKey77;
        internal static int aevy => global::App.Layout.CachedDocumentViews.FileKey78;
        internal static int aevz => global::App.Layout.CachedDocumentViews.FileKey79;
        internal static int aewa => global::App.Layout.CachedDocumentViews.FileKey80;
        internal static int aewb => global::App.Layout.CachedDocumentViews.FileKey81;
        internal static global::Fabulous.AttributesBuilder aewc => global::App.Layout.CachedDocumentViews.FileBaseAttributes;
    }
}

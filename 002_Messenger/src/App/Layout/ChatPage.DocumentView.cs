namespace App.Layout
{
    /// <summary>
    /// Holds three label elements that are built once and then read-only afterwards. Each label has
    /// a block of fields: icon strings, styling values, attribute builders and integer keys. The
    /// static constructor fills the builders and creates the element from them. The three blocks
    /// differ only in their icon and in which DocumentView members they read.
    /// </summary>
    internal static class CachedDocumentViews
    {
        /// <summary>
        /// Every field in this class carries this attribute, which only keeps the debugger from
        /// listing the field in its variable windows. It does not change how the program runs.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly Fabulous.ViewElement LoadingView;

        /// <summary>
        /// Item1 and Item2 of the icon tuple are both strings. Reading them in the wrong order
        /// compiles silently.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly string LoadingIconSource = Messenger.Icons.loadingCircuit.Item1;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly string LoadingIconGlyph = Messenger.Icons.loadingCircuit.Item2;

        /// <summary>
        /// The value 24 is passed through Messenger.Fonts.size, and the resulting FontSize value is
        /// stored ready-made. All three labels use the same size.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly Fabulous.XamarinForms.InputTypes.FontSize.Value LoadingFontSize = Messenger.Fonts.size(24d);

        /// <summary>
        /// This is Center without Expand. The label is centred in whatever space its parent gives
        /// it, but it does not ask the parent for extra room.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly Xamarin.Forms.LayoutOptions LoadingHorizontalAlignment = Xamarin.Forms.LayoutOptions.Center;

        /// <summary>
        /// Thickness takes its values in the order left, top, right, bottom. So this is a 2-unit
        /// gap above the label, with nothing on the other three sides.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly Xamarin.Forms.Thickness LoadingMargin = new Xamarin.Forms.Thickness(0d, 2d, 0d, 0d);

        /// <summary>
        /// The one-argument Thickness sets all four sides to the same value, so the label has no
        /// inner spacing around its glyph.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly Xamarin.Forms.Thickness LoadingPadding = new Xamarin.Forms.Thickness(0d);

        /// <summary>
        /// A fixed colour, so the glyph stays black whatever theme the device uses.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly Xamarin.Forms.Color LoadingTextColor = Xamarin.Forms.Color.Black;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly Xamarin.Forms.LayoutOptions LoadingVerticalAlignment = Xamarin.Forms.LayoutOptions.Center;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly Fabulous.AttributesBuilder LoadingTextAttributes;

        /// <summary>
        /// Null here is F# None, meaning no view reference is set for this field.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly Microsoft.FSharp.Core.FSharpOption<Fabulous.ViewRef> LoadingViewRef = null;

        /// <summary>
        /// Null here is F# None, meaning no created callback is set for this field.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly Microsoft.FSharp.Core.FSharpOption<Microsoft.FSharp.Core.FSharpFunc<object, Microsoft.FSharp.Core.Unit>> LoadingCreatedCallback = null;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int LoadingKey01 = 0;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int LoadingKey02 = Messenger.ChatPage.DocumentView.aelp;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int LoadingKey03 = Messenger.ChatPage.DocumentView.aelq + 1;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int LoadingKey04 = Messenger.ChatPage.DocumentView.aelr + 1;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int LoadingKey05 = Messenger.ChatPage.DocumentView.aels;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int LoadingKey06 = Messenger.ChatPage.DocumentView.aelt;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int LoadingKey07 = Messenger.ChatPage.DocumentView.aelu;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int LoadingKey08 = Messenger.ChatPage.DocumentView.aelv;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int LoadingKey09 = Messenger.ChatPage.DocumentView.aelw;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int LoadingKey10 = Messenger.ChatPage.DocumentView.aelx + 1;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int LoadingKey11 = Messenger.ChatPage.DocumentView.aely + 1;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int LoadingKey12 = Messenger.ChatPage.DocumentView.aelz + 1;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int LoadingKey13 = Messenger.ChatPage.DocumentView.aema;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int LoadingKey14 = Messenger.ChatPage.DocumentView.aemb;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int LoadingKey15 = Messenger.ChatPage.DocumentView.aemc;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int LoadingKey16 = Messenger.ChatPage.DocumentView.aemd;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly Fabulous.AttributesBuilder LoadingLayoutAttributes;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int LoadingKey17 = Messenger.ChatPage.DocumentView.aeme;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int LoadingKey18 = Messenger.ChatPage.DocumentView.aemg + 1;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int LoadingKey19 = Messenger.ChatPage.DocumentView.aemh + 1;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int LoadingKey20 = Messenger.ChatPage.DocumentView.aemi + 1;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly Fabulous.AttributesBuilder LoadingRefAttributes;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int LoadingKey21 = Messenger.ChatPage.DocumentView.aemj;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int LoadingKey22 = Messenger.ChatPage.DocumentView.aeml;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int LoadingKey23 = Messenger.ChatPage.DocumentView.aemm;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int LoadingKey24 = Messenger.ChatPage.DocumentView.aemn;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int LoadingKey25 = Messenger.ChatPage.DocumentView.aemo;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int LoadingKey26 = Messenger.ChatPage.DocumentView.aemp;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int LoadingKey27 = Messenger.ChatPage.DocumentView.aemq;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int LoadingKey28 = Messenger.ChatPage.DocumentView.aemr;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int LoadingKey29 = Messenger.ChatPage.DocumentView.aems;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int LoadingKey30 = Messenger.ChatPage.DocumentView.aemt;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int LoadingKey31 = Messenger.ChatPage.DocumentView.aemu;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int LoadingKey32 = Messenger.ChatPage.DocumentView.aemv;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int LoadingKey33 = Messenger.ChatPage.DocumentView.aemw;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int LoadingKey34 = Messenger.ChatPage.DocumentView.aemx;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int LoadingKey35 = Messenger.ChatPage.DocumentView.aemy;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int LoadingKey36 = Messenger.ChatPage.DocumentView.aemz;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int LoadingKey37 = Messenger.ChatPage.DocumentView.aena;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int LoadingKey38 = Messenger.ChatPage.DocumentView.aenb;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int LoadingKey39 = Messenger.ChatPage.DocumentView.aenc;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int LoadingKey40 = Messenger.ChatPage.DocumentView.aend;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int LoadingKey41 = Messenger.ChatPage.DocumentView.aene;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int LoadingKey42 = Messenger.ChatPage.DocumentView.aenf;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int LoadingKey43 = Messenger.ChatPage.DocumentView.aeng;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int LoadingKey44 = Messenger.ChatPage.DocumentView.aenh;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int LoadingKey45 = Messenger.ChatPage.DocumentView.aeni;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int LoadingKey46 = Messenger.ChatPage.DocumentView.aenj;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int LoadingKey47 = Messenger.ChatPage.DocumentView.aenk;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int LoadingKey48 = Messenger.ChatPage.DocumentView.aenl;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int LoadingKey49 = Messenger.ChatPage.DocumentView.aenm;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int LoadingKey50 = Messenger.ChatPage.DocumentView.aenn;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int LoadingKey51 = Messenger.ChatPage.DocumentView.aeno;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int LoadingKey52 = Messenger.ChatPage.DocumentView.aenp;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int LoadingKey53 = Messenger.ChatPage.DocumentView.aenq;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int LoadingKey54 = Messenger.ChatPage.DocumentView.aenr;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int LoadingKey55 = Messenger.ChatPage.DocumentView.aens;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int LoadingKey56 = Messenger.ChatPage.DocumentView.aent;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int LoadingKey57 = Messenger.ChatPage.DocumentView.aenu;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int LoadingKey58 = Messenger.ChatPage.DocumentView.aenv;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int LoadingKey59 = Messenger.ChatPage.DocumentView.aenw;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int LoadingKey60 = Messenger.ChatPage.DocumentView.aenx;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int LoadingKey61 = Messenger.ChatPage.DocumentView.aeny;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int LoadingKey62 = Messenger.ChatPage.DocumentView.aenz;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int LoadingKey63 = Messenger.ChatPage.DocumentView.aeoa;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int LoadingKey64 = Messenger.ChatPage.DocumentView.aeob;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int LoadingKey65 = Messenger.ChatPage.DocumentView.aeoc;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int LoadingKey66 = Messenger.ChatPage.DocumentView.aeod;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int LoadingKey67 = Messenger.ChatPage.DocumentView.aeoe;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int LoadingKey68 = Messenger.ChatPage.DocumentView.aeof;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int LoadingKey69 = Messenger.ChatPage.DocumentView.aeog;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int LoadingKey70 = Messenger.ChatPage.DocumentView.aeoh;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int LoadingKey71 = Messenger.ChatPage.DocumentView.aeoi;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int LoadingKey72 = Messenger.ChatPage.DocumentView.aeoj;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int LoadingKey73 = Messenger.ChatPage.DocumentView.aeok;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int LoadingKey74 = Messenger.ChatPage.DocumentView.aeol;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int LoadingKey75 = Messenger.ChatPage.DocumentView.aeom;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int LoadingKey76 = Messenger.ChatPage.DocumentView.aeon;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int LoadingKey77 = Messenger.ChatPage.DocumentView.aeoo;

        /// <summary>
        /// CountWhenSet adds one only when aeln is set. aeln is also the view-reference option
        /// handed to AddRefAndCreated in the static constructor. So this key is one higher exactly
        /// when that method adds the reference attribute. If a different option is passed here than
        /// there, the two no longer agree.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int LoadingKey78 = CountWhenSet(Messenger.ChatPage.DocumentView.aeln, Messenger.ChatPage.DocumentView.aeop);

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int LoadingKey79 = Messenger.ChatPage.DocumentView.aeoq;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int LoadingKey80 = Messenger.ChatPage.DocumentView.aeor;

        /// <summary>
        /// This follows the same rule as LoadingKey78, but for aelo, the created-callback option
        /// that AddRefAndCreated also reads.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int LoadingKey81 = CountWhenSet(Messenger.ChatPage.DocumentView.aelo, Messenger.ChatPage.DocumentView.aeos);

        /// <summary>
        /// This builder is constructed during field initialization, so it exists before the static
        /// constructor runs. Nothing in the static constructor adds to it.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly Fabulous.AttributesBuilder LoadingBaseAttributes = new Fabulous.AttributesBuilder(Messenger.ChatPage.DocumentView.aeot);

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly Fabulous.ViewElement CloseView;

        /// <summary>
        /// The close label takes its icon from closeFilled. Its size, alignment, margin, padding
        /// and colour match the loading label's values.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly string CloseIconSource = Messenger.Icons.closeFilled.Item1;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly string CloseIconGlyph = Messenger.Icons.closeFilled.Item2;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly Fabulous.XamarinForms.InputTypes.FontSize.Value CloseFontSize = Messenger.Fonts.size(24d);

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly Xamarin.Forms.LayoutOptions CloseHorizontalAlignment = Xamarin.Forms.LayoutOptions.Center;

        /// <summary>
        /// This is the same 2-unit top-only margin as LoadingMargin.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly Xamarin.Forms.Thickness CloseMargin = new Xamarin.Forms.Thickness(0d, 2d, 0d, 0d);

        /// <summary>
        /// This is uniform zero padding, the same as LoadingPadding.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly Xamarin.Forms.Thickness ClosePadding = new Xamarin.Forms.Thickness(0d);

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly Xamarin.Forms.Color CloseTextColor = Xamarin.Forms.Color.Black;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly Xamarin.Forms.LayoutOptions CloseVerticalAlignment = Xamarin.Forms.LayoutOptions.Center;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly Fabulous.AttributesBuilder CloseTextAttributes;

        /// <summary>
        /// Null is F# None here too.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly Microsoft.FSharp.Core.FSharpOption<Fabulous.ViewRef> CloseViewRef = null;

        /// <summary>
        /// Null is F# None here too.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly Microsoft.FSharp.Core.FSharpOption<Microsoft.FSharp.Core.FSharpFunc<object, Microsoft.FSharp.Core.Unit>> CloseCreatedCallback = null;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int CloseKey01 = 0;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int CloseKey02 = Messenger.ChatPage.DocumentView.aepg;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int CloseKey03 = Messenger.ChatPage.DocumentView.aeph + 1;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int CloseKey04 = Messenger.ChatPage.DocumentView.aepi + 1;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int CloseKey05 = Messenger.ChatPage.DocumentView.aepj;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int CloseKey06 = Messenger.ChatPage.DocumentView.aepk;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int CloseKey07 = Messenger.ChatPage.DocumentView.aepl;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int CloseKey08 = Messenger.ChatPage.DocumentView.aepm;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int CloseKey09 = Messenger.ChatPage.DocumentView.aepn;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int CloseKey10 = Messenger.ChatPage.DocumentView.aepo + 1;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int CloseKey11 = Messenger.ChatPage.DocumentView.aepp + 1;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int CloseKey12 = Messenger.ChatPage.DocumentView.aepq + 1;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int CloseKey13 = Messenger.ChatPage.DocumentView.aepr;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int CloseKey14 = Messenger.ChatPage.DocumentView.aeps;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int CloseKey15 = Messenger.ChatPage.DocumentView.aept;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int CloseKey16 = Messenger.ChatPage.DocumentView.aepu;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly Fabulous.AttributesBuilder CloseLayoutAttributes;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int CloseKey17 = Messenger.ChatPage.DocumentView.aepv;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int CloseKey18 = Messenger.ChatPage.DocumentView.aepx + 1;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int CloseKey19 = Messenger.ChatPage.DocumentView.aepy + 1;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int CloseKey20 = Messenger.ChatPage.DocumentView.aepz + 1;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly Fabulous.AttributesBuilder CloseRefAttributes;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int CloseKey21 = Messenger.ChatPage.DocumentView.aeqa;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int CloseKey22 = Messenger.ChatPage.DocumentView.aeqc;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int CloseKey23 = Messenger.ChatPage.DocumentView.aeqd;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int CloseKey24 = Messenger.ChatPage.DocumentView.aeqe;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int CloseKey25 = Messenger.ChatPage.DocumentView.aeqf;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int CloseKey26 = Messenger.ChatPage.DocumentView.aeqg;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int CloseKey27 = Messenger.ChatPage.DocumentView.aeqh;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int CloseKey28 = Messenger.ChatPage.DocumentView.aeqi;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int CloseKey29 = Messenger.ChatPage.DocumentView.aeqj;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int CloseKey30 = Messenger.ChatPage.DocumentView.aeqk;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int CloseKey31 = Messenger.ChatPage.DocumentView.aeql;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int CloseKey32 = Messenger.ChatPage.DocumentView.aeqm;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int CloseKey33 = Messenger.ChatPage.DocumentView.aeqn;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int CloseKey34 = Messenger.ChatPage.DocumentView.aeqo;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int CloseKey35 = Messenger.ChatPage.DocumentView.aeqp;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int CloseKey36 = Messenger.ChatPage.DocumentView.aeqq;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int CloseKey37 = Messenger.ChatPage.DocumentView.aeqr;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int CloseKey38 = Messenger.ChatPage.DocumentView.aeqs;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int CloseKey39 = Messenger.ChatPage.DocumentView.aeqt;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int CloseKey40 = Messenger.ChatPage.DocumentView.aequ;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int CloseKey41 = Messenger.ChatPage.DocumentView.aeqv;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int CloseKey42 = Messenger.ChatPage.DocumentView.aeqw;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int CloseKey43 = Messenger.ChatPage.DocumentView.aeqx;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int CloseKey44 = Messenger.ChatPage.DocumentView.aeqy;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int CloseKey45 = Messenger.ChatPage.DocumentView.aeqz;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int CloseKey46 = Messenger.ChatPage.DocumentView.aera;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int CloseKey47 = Messenger.ChatPage.DocumentView.aerb;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int CloseKey48 = Messenger.ChatPage.DocumentView.aerc;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int CloseKey49 = Messenger.ChatPage.DocumentView.aerd;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int CloseKey50 = Messenger.ChatPage.DocumentView.aere;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int CloseKey51 = Messenger.ChatPage.DocumentView.aerf;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int CloseKey52 = Messenger.ChatPage.DocumentView.aerg;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int CloseKey53 = Messenger.ChatPage.DocumentView.aerh;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int CloseKey54 = Messenger.ChatPage.DocumentView.aeri;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int CloseKey55 = Messenger.ChatPage.DocumentView.aerj;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int CloseKey56 = Messenger.ChatPage.DocumentView.aerk;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int CloseKey57 = Messenger.ChatPage.DocumentView.aerl;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int CloseKey58 = Messenger.ChatPage.DocumentView.aerm;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int CloseKey59 = Messenger.ChatPage.DocumentView.aern;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int CloseKey60 = Messenger.ChatPage.DocumentView.aero;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int CloseKey61 = Messenger.ChatPage.DocumentView.aerp;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int CloseKey62 = Messenger.ChatPage.DocumentView.aerq;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int CloseKey63 = Messenger.ChatPage.DocumentView.aerr;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int CloseKey64 = Messenger.ChatPage.DocumentView.aers;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int CloseKey65 = Messenger.ChatPage.DocumentView.aert;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int CloseKey66 = Messenger.ChatPage.DocumentView.aeru;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int CloseKey67 = Messenger.ChatPage.DocumentView.aerv;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int CloseKey68 = Messenger.ChatPage.DocumentView.aerw;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int CloseKey69 = Messenger.ChatPage.DocumentView.aerx;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int CloseKey70 = Messenger.ChatPage.DocumentView.aery;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int CloseKey71 = Messenger.ChatPage.DocumentView.aerz;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int CloseKey72 = Messenger.ChatPage.DocumentView.aesa;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int CloseKey73 = Messenger.ChatPage.DocumentView.aesb;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int CloseKey74 = Messenger.ChatPage.DocumentView.aesc;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int CloseKey75 = Messenger.ChatPage.DocumentView.aesd;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int CloseKey76 = Messenger.ChatPage.DocumentView.aese;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int CloseKey77 = Messenger.ChatPage.DocumentView.aesf;

        /// <summary>
        /// This pairs with aepe in the same way that LoadingKey78 pairs with aeln. aepe is the
        /// view-reference option given to AddRefAndCreated for the close label.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int CloseKey78 = CountWhenSet(Messenger.ChatPage.DocumentView.aepe, Messenger.ChatPage.DocumentView.aesg);

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int CloseKey79 = Messenger.ChatPage.DocumentView.aesh;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int CloseKey80 = Messenger.ChatPage.DocumentView.aesi;

        /// <summary>
        /// This pairs with aepf, which is the created-callback option given to AddRefAndCreated for
        /// the close label.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int CloseKey81 = CountWhenSet(Messenger.ChatPage.DocumentView.aepf, Messenger.ChatPage.DocumentView.aesj);

        /// <summary>
        /// Like LoadingBaseAttributes, this builder exists before the static constructor runs, and
        /// nothing in the static constructor adds to it.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly Fabulous.AttributesBuilder CloseBaseAttributes = new Fabulous.AttributesBuilder(Messenger.ChatPage.DocumentView.aesk);

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly Fabulous.ViewElement FileView;

        /// <summary>
        /// The file label takes its icon from fileCircuit. Its styling values match the other two
        /// labels.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly string FileIconSource = Messenger.Icons.fileCircuit.Item1;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly string FileIconGlyph = Messenger.Icons.fileCircuit.Item2;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly Fabulous.XamarinForms.InputTypes.FontSize.Value FileFontSize = Messenger.Fonts.size(24d);

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly Xamarin.Forms.LayoutOptions FileHorizontalAlignment = Xamarin.Forms.LayoutOptions.Center;

        /// <summary>
        /// This is the same 2-unit top-only margin as LoadingMargin.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly Xamarin.Forms.Thickness FileMargin = new Xamarin.Forms.Thickness(0d, 2d, 0d, 0d);

        /// <summary>
        /// This is uniform zero padding, the same as LoadingPadding.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly Xamarin.Forms.Thickness FilePadding = new Xamarin.Forms.Thickness(0d);

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly Xamarin.Forms.Color FileTextColor = Xamarin.Forms.Color.Black;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly Xamarin.Forms.LayoutOptions FileVerticalAlignment = Xamarin.Forms.LayoutOptions.Center;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly Fabulous.AttributesBuilder FileTextAttributes;

        /// <summary>
        /// Null is F# None here too.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly Microsoft.FSharp.Core.FSharpOption<Fabulous.ViewRef> FileViewRef = null;

        /// <summary>
        /// Null is F# None here too.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly Microsoft.FSharp.Core.FSharpOption<Microsoft.FSharp.Core.FSharpFunc<object, Microsoft.FSharp.Core.Unit>> FileCreatedCallback = null;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int FileKey01 = 0;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int FileKey02 = Messenger.ChatPage.DocumentView.aesx;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int FileKey03 = Messenger.ChatPage.DocumentView.aesy + 1;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int FileKey04 = Messenger.ChatPage.DocumentView.aesz + 1;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int FileKey05 = Messenger.ChatPage.DocumentView.aeta;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int FileKey06 = Messenger.ChatPage.DocumentView.aetb;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int FileKey07 = Messenger.ChatPage.DocumentView.aetc;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int FileKey08 = Messenger.ChatPage.DocumentView.aetd;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int FileKey09 = Messenger.ChatPage.DocumentView.aete;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int FileKey10 = Messenger.ChatPage.DocumentView.aetf + 1;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int FileKey11 = Messenger.ChatPage.DocumentView.aetg + 1;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int FileKey12 = Messenger.ChatPage.DocumentView.aeth + 1;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int FileKey13 = Messenger.ChatPage.DocumentView.aeti;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int FileKey14 = Messenger.ChatPage.DocumentView.aetj;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int FileKey15 = Messenger.ChatPage.DocumentView.aetk;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int FileKey16 = Messenger.ChatPage.DocumentView.aetl;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly Fabulous.AttributesBuilder FileLayoutAttributes;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int FileKey17 = Messenger.ChatPage.DocumentView.aetm;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int FileKey18 = Messenger.ChatPage.DocumentView.aeto + 1;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int FileKey19 = Messenger.ChatPage.DocumentView.aetp + 1;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int FileKey20 = Messenger.ChatPage.DocumentView.aetq + 1;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly Fabulous.AttributesBuilder FileRefAttributes;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int FileKey21 = Messenger.ChatPage.DocumentView.aetr;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int FileKey22 = Messenger.ChatPage.DocumentView.aett;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int FileKey23 = Messenger.ChatPage.DocumentView.aetu;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int FileKey24 = Messenger.ChatPage.DocumentView.aetv;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int FileKey25 = Messenger.ChatPage.DocumentView.aetw;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int FileKey26 = Messenger.ChatPage.DocumentView.aetx;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int FileKey27 = Messenger.ChatPage.DocumentView.aety;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int FileKey28 = Messenger.ChatPage.DocumentView.aetz;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int FileKey29 = Messenger.ChatPage.DocumentView.aeua;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int FileKey30 = Messenger.ChatPage.DocumentView.aeub;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int FileKey31 = Messenger.ChatPage.DocumentView.aeuc;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int FileKey32 = Messenger.ChatPage.DocumentView.aeud;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int FileKey33 = Messenger.ChatPage.DocumentView.aeue;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int FileKey34 = Messenger.ChatPage.DocumentView.aeuf;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int FileKey35 = Messenger.ChatPage.DocumentView.aeug;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int FileKey36 = Messenger.ChatPage.DocumentView.aeuh;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int FileKey37 = Messenger.ChatPage.DocumentView.aeui;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int FileKey38 = Messenger.ChatPage.DocumentView.aeuj;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int FileKey39 = Messenger.ChatPage.DocumentView.aeuk;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int FileKey40 = Messenger.ChatPage.DocumentView.aeul;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int FileKey41 = Messenger.ChatPage.DocumentView.aeum;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int FileKey42 = Messenger.ChatPage.DocumentView.aeun;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int FileKey43 = Messenger.ChatPage.DocumentView.aeuo;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int FileKey44 = Messenger.ChatPage.DocumentView.aeup;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int FileKey45 = Messenger.ChatPage.DocumentView.aeuq;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int FileKey46 = Messenger.ChatPage.DocumentView.aeur;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int FileKey47 = Messenger.ChatPage.DocumentView.aeus;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int FileKey48 = Messenger.ChatPage.DocumentView.aeut;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int FileKey49 = Messenger.ChatPage.DocumentView.aeuu;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int FileKey50 = Messenger.ChatPage.DocumentView.aeuv;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int FileKey51 = Messenger.ChatPage.DocumentView.aeuw;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int FileKey52 = Messenger.ChatPage.DocumentView.aeux;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int FileKey53 = Messenger.ChatPage.DocumentView.aeuy;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int FileKey54 = Messenger.ChatPage.DocumentView.aeuz;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int FileKey55 = Messenger.ChatPage.DocumentView.aeva;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int FileKey56 = Messenger.ChatPage.DocumentView.aevb;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int FileKey57 = Messenger.ChatPage.DocumentView.aevc;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int FileKey58 = Messenger.ChatPage.DocumentView.aevd;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int FileKey59 = Messenger.ChatPage.DocumentView.aeve;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int FileKey60 = Messenger.ChatPage.DocumentView.aevf;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int FileKey61 = Messenger.ChatPage.DocumentView.aevg;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int FileKey62 = Messenger.ChatPage.DocumentView.aevh;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int FileKey63 = Messenger.ChatPage.DocumentView.aevi;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int FileKey64 = Messenger.ChatPage.DocumentView.aevj;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int FileKey65 = Messenger.ChatPage.DocumentView.aevk;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int FileKey66 = Messenger.ChatPage.DocumentView.aevl;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int FileKey67 = Messenger.ChatPage.DocumentView.aevm;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int FileKey68 = Messenger.ChatPage.DocumentView.aevn;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int FileKey69 = Messenger.ChatPage.DocumentView.aevo;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int FileKey70 = Messenger.ChatPage.DocumentView.aevp;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int FileKey71 = Messenger.ChatPage.DocumentView.aevq;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int FileKey72 = Messenger.ChatPage.DocumentView.aevr;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int FileKey73 = Messenger.ChatPage.DocumentView.aevs;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int FileKey74 = Messenger.ChatPage.DocumentView.aevt;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int FileKey75 = Messenger.ChatPage.DocumentView.aevu;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int FileKey76 = Messenger.ChatPage.DocumentView.aevv;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int FileKey77 = Messenger.ChatPage.DocumentView.aevw;

        /// <summary>
        /// This pairs with aesv, which is the view-reference option given to AddRefAndCreated for
        /// the file label.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int FileKey78 = CountWhenSet(Messenger.ChatPage.DocumentView.aesv, Messenger.ChatPage.DocumentView.aevx);

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int FileKey79 = Messenger.ChatPage.DocumentView.aevy;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int FileKey80 = Messenger.ChatPage.DocumentView.aevz;

        /// <summary>
        /// This pairs with aesw, which is the created-callback option given to AddRefAndCreated for
        /// the file label.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int FileKey81 = CountWhenSet(Messenger.ChatPage.DocumentView.aesw, Messenger.ChatPage.DocumentView.aewa);

        /// <summary>
        /// Like LoadingBaseAttributes, this builder exists before the static constructor runs, and
        /// nothing in the static constructor adds to it.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly Fabulous.AttributesBuilder FileBaseAttributes = new Fabulous.AttributesBuilder(Messenger.ChatPage.DocumentView.aewb);

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static int FileCounter;

        /// <summary>
        /// Static field initializers run first, in the order they are written, before this body
        /// starts. So every key and base builder above already holds its value by the time any Add
        /// call here runs. Each label is built in the same four steps: reference and callback
        /// attributes, then layout, then text, then the view element that takes them. The runtime
        /// runs a static constructor at most once, and guards that single run against other
        /// threads. If any step here throws, every later use of this class fails with
        /// TypeInitializationException.
        /// </summary>
        static CachedDocumentViews()
        {
            // Reference and callback attributes go into their own builder, separate from the
            // layout and text builders filled below.
            AddRefAndCreated(Messenger.ChatPage.DocumentView.aeou, Messenger.ChatPage.DocumentView.aeln, Messenger.ChatPage.DocumentView.aelo);
            // Static readonly fields can only be assigned in the static constructor. That is why
            // this field and the other builder fields without initializers get their values here.
            LoadingRefAttributes = Messenger.ChatPage.DocumentView.aeou;
            // Arguments go by position: horizontal options, margin, vertical options.
            AddLayout(Messenger.ChatPage.DocumentView.aemk, Messenger.ChatPage.DocumentView.aelh, Messenger.ChatPage.DocumentView.aeli, Messenger.ChatPage.DocumentView.aell);
            LoadingLayoutAttributes = Messenger.ChatPage.DocumentView.aemk;
            // Arguments go by position: fontFamily, fontSize, padding, text, textColor. Note that
            // text comes second to last, after padding, so it does not sit next to fontFamily.
            AddText(Messenger.ChatPage.DocumentView.aemf, Messenger.ChatPage.DocumentView.aelf, Messenger.ChatPage.DocumentView.aelg, Messenger.ChatPage.DocumentView.aelj, Messenger.ChatPage.DocumentView.aele, Messenger.ChatPage.DocumentView.aelk);
            LoadingTextAttributes = Messenger.ChatPage.DocumentView.aemf;
            // The view element is created only after its three builders are filled. It is built
            // once, so every reader of LoadingView gets the same element.
            LoadingView = Fabulous.ViewElement.Create<Xamarin.Forms.Label>(new Messenger.ChatPage.DocumentView.LoadingViewCreator(), new Messenger.ChatPage.DocumentView.LoadingViewUpdater(), new Messenger.ChatPage.DocumentView.LoadingViewDiffer(), Messenger.ChatPage.DocumentView.aelm);

            // This block repeats the loading label's steps, using the close label's builders and
            // options.
            AddRefAndCreated(Messenger.ChatPage.DocumentView.aesl, Messenger.ChatPage.DocumentView.aepe, Messenger.ChatPage.DocumentView.aepf);
            CloseRefAttributes = Messenger.ChatPage.DocumentView.aesl;
            AddLayout(Messenger.ChatPage.DocumentView.aeqb, Messenger.ChatPage.DocumentView.aeoy, Messenger.ChatPage.DocumentView.aeoz, Messenger.ChatPage.DocumentView.aepc);
            CloseLayoutAttributes = Messenger.ChatPage.DocumentView.aeqb;
            // The arguments follow the same positional order as the loading label's AddText call.
            AddText(Messenger.ChatPage.DocumentView.aepw, Messenger.ChatPage.DocumentView.aeow, Messenger.ChatPage.DocumentView.aeox, Messenger.ChatPage.DocumentView.aepa, Messenger.ChatPage.DocumentView.aeov, Messenger.ChatPage.DocumentView.aepb);
            CloseTextAttributes = Messenger.ChatPage.DocumentView.aepw;
            // The element is built once and shared by every reader of CloseView.
            CloseView = Fabulous.ViewElement.Create<Xamarin.Forms.Label>(new Messenger.ChatPage.DocumentView.CloseViewCreator(), new Messenger.ChatPage.DocumentView.CloseViewUpdater(), new Messenger.ChatPage.DocumentView.CloseViewDiffer(), Messenger.ChatPage.DocumentView.aepd);

            // This block repeats the loading label's steps, using the file label's builders and
            // options.
            AddRefAndCreated(Messenger.ChatPage.DocumentView.aewc, Messenger.ChatPage.DocumentView.aesv, Messenger.ChatPage.DocumentView.aesw);
            FileRefAttributes = Messenger.ChatPage.DocumentView.aewc;
            AddLayout(Messenger.ChatPage.DocumentView.aets, Messenger.ChatPage.DocumentView.aesp, Messenger.ChatPage.DocumentView.aesq, Messenger.ChatPage.DocumentView.aest);
            FileLayoutAttributes = Messenger.ChatPage.DocumentView.aets;
            // The arguments follow the same positional order as the loading label's AddText call.
            AddText(Messenger.ChatPage.DocumentView.aetn, Messenger.ChatPage.DocumentView.aesn, Messenger.ChatPage.DocumentView.aeso, Messenger.ChatPage.DocumentView.aesr, Messenger.ChatPage.DocumentView.aesm, Messenger.ChatPage.DocumentView.aess);
            FileTextAttributes = Messenger.ChatPage.DocumentView.aetn;
            // The element is built once and shared by every reader of FileView.
            FileView = Fabulous.ViewElement.Create<Xamarin.Forms.Label>(new Messenger.ChatPage.DocumentView.FileViewCreator(), new Messenger.ChatPage.DocumentView.FileViewUpdater(), new Messenger.ChatPage.DocumentView.FileViewDiffer(), Messenger.ChatPage.DocumentView.aesu);
        }

        /// <summary>
        /// Returns count unchanged when the option is empty and count plus one when it holds a
        /// value. For example, an empty option with a count of 5 gives 5, and a set option with a
        /// count of 5 gives 6.
        /// </summary>
        private static int CountWhenSet(object option, int count)
        {
            // An F# option is null at run time when it is None, so a null check is how "not set"
            // is detected here. Any other object, including Some wrapping a value, counts as set.
            return option == null ? count : count + 1;
        }

        /// <summary>
        /// Adds the view-reference attribute and the created-callback attribute, but each one only
        /// when its option is set. When both are None the builder is left untouched. At most two
        /// attributes are added, in the order reference then callback.
        /// </summary>
        private static void AddRefAndCreated(
            Fabulous.AttributesBuilder attributes,
            Microsoft.FSharp.Core.FSharpOption<Fabulous.ViewRef> viewRef,
            Microsoft.FSharp.Core.FSharpOption<Microsoft.FSharp.Core.FSharpFunc<object, Microsoft.FSharp.Core.Unit>> created)
        {
            // Without this null check, reading Value on None would throw NullReferenceException,
            // because None is a null reference.
            if (viewRef != null)
            {
                // Value unwraps the Some, so the builder stores the ViewRef itself rather than the
                // option around it.
                attributes.Add<Fabulous.ViewRef>(Fabulous.ViewElement.RefAttribKey, viewRef.Value);
            }
            // This is checked separately from viewRef, so either attribute can be present without
            // the other.
            if (created != null)
            {
                attributes.Add<Microsoft.FSharp.Core.FSharpFunc<object, Microsoft.FSharp.Core.Unit>>(Fabulous.ViewElement.CreatedAttribKey, created.Value);
            }
        }

        /// <summary>
        /// Writes the horizontal options, the margin and the vertical options, in that order. Both
        /// layout parameters have the same type, so swapping the first and last arguments compiles
        /// without error. Here both alignments are Center, so a swap would not show.
        /// </summary>
        private static void AddLayout(
            Fabulous.AttributesBuilder attributes,
            Xamarin.Forms.LayoutOptions horizontalOptions,
            Xamarin.Forms.Thickness margin,
            Xamarin.Forms.LayoutOptions verticalOptions)
        {
            // These three keys map to HorizontalOptions, Margin and VerticalOptions on the label.
            attributes.Add<Xamarin.Forms.LayoutOptions>(Fabulous.XamarinForms.ViewAttributes.HorizontalOptionsAttribKey, horizontalOptions);
            attributes.Add<Xamarin.Forms.Thickness>(Fabulous.XamarinForms.ViewAttributes.MarginAttribKey, margin);
            attributes.Add<Xamarin.Forms.LayoutOptions>(Fabulous.XamarinForms.ViewAttributes.VerticalOptionsAttribKey, verticalOptions);
        }

        /// <summary>
        /// Writes five attributes in a fixed order: font family, font size, padding, text and text
        /// colour. fontFamily and text are both strings, so if a caller swaps them the code still
        /// compiles, and the label then shows the font name in the icon font's place.
        /// </summary>
        private static void AddText(
            Fabulous.AttributesBuilder attributes,
            string fontFamily,
            Fabulous.XamarinForms.InputTypes.FontSize.Value fontSize,
            Xamarin.Forms.Thickness padding,
            string text,
            Xamarin.Forms.Color textColor)
        {
            // The attribute keys come from Fabulous.XamarinForms.ViewAttributes. Each key tells
            // the label's updater which Label property the stored value belongs to.
            attributes.Add<string>(Fabulous.XamarinForms.ViewAttributes.FontFamilyAttribKey, fontFamily);
            attributes.Add<Fabulous.XamarinForms.InputTypes.FontSize.Value>(Fabulous.XamarinForms.ViewAttributes.FontSizeAttribKey, fontSize);
            attributes.Add<Xamarin.Forms.Thickness>(Fabulous.XamarinForms.ViewAttributes.PaddingAttribKey, padding);
            attributes.Add<string>(Fabulous.XamarinForms.ViewAttributes.TextAttribKey, text);
            attributes.Add<Xamarin.Forms.Color>(Fabulous.XamarinForms.ViewAttributes.TextColorAttribKey, textColor);
        }
    }
}

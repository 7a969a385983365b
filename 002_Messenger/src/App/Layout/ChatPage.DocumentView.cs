/*
 * Builds three cached Xamarin.Forms label view elements for the Fabulous UI library. Each label
 * shows one glyph from Messenger.Icons: loadingCircuit, closeFilled or fileCircuit. Every label
 * gets the same styling: font size 24, centred on both axes, a top margin of 2, zero padding and
 * black text. For each label, a chain of readonly int fields counts up to the number of
 * attributes, and that count sizes the label's base AttributesBuilder. The static constructor then
 * fills the ref, layout and text builders through three shared helpers and creates each
 * ViewElement with its creator, updater and differ objects. All of this runs once, when the class
 * is first used.
 */
namespace App.Layout
{
    /// <summary>
    /// Static holder whose field initializers run in textual order before the static constructor
    /// body. Any field read by an initializer must therefore be declared above its reader; the
    /// counting chains depend on this. The class has no instance state, so every label it exposes
    /// is one shared ViewElement built once.
    /// </summary>
    internal static class CachedDocumentViews
    {
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly Fabulous.ViewElement LoadingView;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly string LoadingIconSource = Messenger.Icons.loadingCircuit.Item1;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly string LoadingIconGlyph = Messenger.Icons.loadingCircuit.Item2;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly Fabulous.XamarinForms.InputTypes.FontSize.Value LoadingFontSize = Messenger.Fonts.size(24d);

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly Xamarin.Forms.LayoutOptions LoadingHorizontalAlignment = Xamarin.Forms.LayoutOptions.Center;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly Xamarin.Forms.Thickness LoadingMargin = new Xamarin.Forms.Thickness(0d, 2d, 0d, 0d);

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly Xamarin.Forms.Thickness LoadingPadding = new Xamarin.Forms.Thickness(0d);

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly Xamarin.Forms.Color LoadingTextColor = Xamarin.Forms.Color.Black;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly Xamarin.Forms.LayoutOptions LoadingVerticalAlignment = Xamarin.Forms.LayoutOptions.Center;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly Fabulous.AttributesBuilder LoadingTextAttributes;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly Microsoft.FSharp.Core.FSharpOption<Fabulous.ViewRef> LoadingViewRef = null;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly Microsoft.FSharp.Core.FSharpOption<Microsoft.FSharp.Core.FSharpFunc<object, Microsoft.FSharp.Core.Unit>> LoadingCreatedCallback = null;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int LoadingKey01 = 0;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int LoadingKey02 = Messenger.ChatPage.DocumentView.LoadingKey01;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int LoadingKey03 = Messenger.ChatPage.DocumentView.LoadingKey02 + 1;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int LoadingKey04 = Messenger.ChatPage.DocumentView.LoadingKey03 + 1;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int LoadingKey05 = Messenger.ChatPage.DocumentView.LoadingKey04;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int LoadingKey06 = Messenger.ChatPage.DocumentView.LoadingKey05;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int LoadingKey07 = Messenger.ChatPage.DocumentView.LoadingKey06;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int LoadingKey08 = Messenger.ChatPage.DocumentView.LoadingKey07;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int LoadingKey09 = Messenger.ChatPage.DocumentView.LoadingKey08;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int LoadingKey10 = Messenger.ChatPage.DocumentView.LoadingKey09 + 1;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int LoadingKey11 = Messenger.ChatPage.DocumentView.LoadingKey10 + 1;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int LoadingKey12 = Messenger.ChatPage.DocumentView.LoadingKey11 + 1;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int LoadingKey13 = Messenger.ChatPage.DocumentView.LoadingKey12;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int LoadingKey14 = Messenger.ChatPage.DocumentView.LoadingKey13;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int LoadingKey15 = Messenger.ChatPage.DocumentView.LoadingKey14;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int LoadingKey16 = Messenger.ChatPage.DocumentView.LoadingKey15;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly Fabulous.AttributesBuilder LoadingLayoutAttributes;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int LoadingKey17 = Messenger.ChatPage.DocumentView.LoadingKey16;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int LoadingKey18 = Messenger.ChatPage.DocumentView.LoadingKey17 + 1;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int LoadingKey19 = Messenger.ChatPage.DocumentView.LoadingKey18 + 1;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int LoadingKey20 = Messenger.ChatPage.DocumentView.LoadingKey19 + 1;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly Fabulous.AttributesBuilder LoadingRefAttributes;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int LoadingKey21 = Messenger.ChatPage.DocumentView.LoadingKey20;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int LoadingKey22 = Messenger.ChatPage.DocumentView.LoadingKey21;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int LoadingKey23 = Messenger.ChatPage.DocumentView.LoadingKey22;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int LoadingKey24 = Messenger.ChatPage.DocumentView.LoadingKey23;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int LoadingKey25 = Messenger.ChatPage.DocumentView.LoadingKey24;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int LoadingKey26 = Messenger.ChatPage.DocumentView.LoadingKey25;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int LoadingKey27 = Messenger.ChatPage.DocumentView.LoadingKey26;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int LoadingKey28 = Messenger.ChatPage.DocumentView.LoadingKey27;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int LoadingKey29 = Messenger.ChatPage.DocumentView.LoadingKey28;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int LoadingKey30 = Messenger.ChatPage.DocumentView.LoadingKey29;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int LoadingKey31 = Messenger.ChatPage.DocumentView.LoadingKey30;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int LoadingKey32 = Messenger.ChatPage.DocumentView.LoadingKey31;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int LoadingKey33 = Messenger.ChatPage.DocumentView.LoadingKey32;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int LoadingKey34 = Messenger.ChatPage.DocumentView.LoadingKey33;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int LoadingKey35 = Messenger.ChatPage.DocumentView.LoadingKey34;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int LoadingKey36 = Messenger.ChatPage.DocumentView.LoadingKey35;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int LoadingKey37 = Messenger.ChatPage.DocumentView.LoadingKey36;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int LoadingKey38 = Messenger.ChatPage.DocumentView.LoadingKey37;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int LoadingKey39 = Messenger.ChatPage.DocumentView.LoadingKey38;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int LoadingKey40 = Messenger.ChatPage.DocumentView.LoadingKey39;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int LoadingKey41 = Messenger.ChatPage.DocumentView.LoadingKey40;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int LoadingKey42 = Messenger.ChatPage.DocumentView.LoadingKey41;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int LoadingKey43 = Messenger.ChatPage.DocumentView.LoadingKey42;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int LoadingKey44 = Messenger.ChatPage.DocumentView.LoadingKey43;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int LoadingKey45 = Messenger.ChatPage.DocumentView.LoadingKey44;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int LoadingKey46 = Messenger.ChatPage.DocumentView.LoadingKey45;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int LoadingKey47 = Messenger.ChatPage.DocumentView.LoadingKey46;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int LoadingKey48 = Messenger.ChatPage.DocumentView.LoadingKey47;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int LoadingKey49 = Messenger.ChatPage.DocumentView.LoadingKey48;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int LoadingKey50 = Messenger.ChatPage.DocumentView.LoadingKey49;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int LoadingKey51 = Messenger.ChatPage.DocumentView.LoadingKey50;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int LoadingKey52 = Messenger.ChatPage.DocumentView.LoadingKey51;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int LoadingKey53 = Messenger.ChatPage.DocumentView.LoadingKey52;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int LoadingKey54 = Messenger.ChatPage.DocumentView.LoadingKey53;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int LoadingKey55 = Messenger.ChatPage.DocumentView.LoadingKey54;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int LoadingKey56 = Messenger.ChatPage.DocumentView.LoadingKey55;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int LoadingKey57 = Messenger.ChatPage.DocumentView.LoadingKey56;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int LoadingKey58 = Messenger.ChatPage.DocumentView.LoadingKey57;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int LoadingKey59 = Messenger.ChatPage.DocumentView.LoadingKey58;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int LoadingKey60 = Messenger.ChatPage.DocumentView.LoadingKey59;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int LoadingKey61 = Messenger.ChatPage.DocumentView.LoadingKey60;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int LoadingKey62 = Messenger.ChatPage.DocumentView.LoadingKey61;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int LoadingKey63 = Messenger.ChatPage.DocumentView.LoadingKey62;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int LoadingKey64 = Messenger.ChatPage.DocumentView.LoadingKey63;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int LoadingKey65 = Messenger.ChatPage.DocumentView.LoadingKey64;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int LoadingKey66 = Messenger.ChatPage.DocumentView.LoadingKey65;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int LoadingKey67 = Messenger.ChatPage.DocumentView.LoadingKey66;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int LoadingKey68 = Messenger.ChatPage.DocumentView.LoadingKey67;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int LoadingKey69 = Messenger.ChatPage.DocumentView.LoadingKey68;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int LoadingKey70 = Messenger.ChatPage.DocumentView.LoadingKey69;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int LoadingKey71 = Messenger.ChatPage.DocumentView.LoadingKey70;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int LoadingKey72 = Messenger.ChatPage.DocumentView.LoadingKey71;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int LoadingKey73 = Messenger.ChatPage.DocumentView.LoadingKey72;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int LoadingKey74 = Messenger.ChatPage.DocumentView.LoadingKey73;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int LoadingKey75 = Messenger.ChatPage.DocumentView.LoadingKey74;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int LoadingKey76 = Messenger.ChatPage.DocumentView.LoadingKey75;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int LoadingKey77 = Messenger.ChatPage.DocumentView.LoadingKey76;

        /// <summary>
        /// CountWhenSet adds one only when LoadingViewRef is set. LoadingViewRef is also the view-reference option
        /// handed to AddRefAndCreated in the static constructor. So this key is one higher exactly
        /// when that method adds the reference attribute. If a different option is passed here than
        /// there, the two no longer agree.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int LoadingKey78 = CountWhenSet(Messenger.ChatPage.DocumentView.LoadingViewRef, Messenger.ChatPage.DocumentView.LoadingKey77);

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int LoadingKey79 = Messenger.ChatPage.DocumentView.LoadingKey78;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int LoadingKey80 = Messenger.ChatPage.DocumentView.LoadingKey79;

        /// <summary>
        /// This follows the same rule as LoadingKey78, but for LoadingCreatedCallback, the created-callback option
        /// that AddRefAndCreated also reads.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int LoadingKey81 = CountWhenSet(Messenger.ChatPage.DocumentView.LoadingCreatedCallback, Messenger.ChatPage.DocumentView.LoadingKey80);

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly Fabulous.AttributesBuilder LoadingBaseAttributes = new Fabulous.AttributesBuilder(Messenger.ChatPage.DocumentView.LoadingKey81);

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly Fabulous.ViewElement CloseView;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly string CloseIconSource = Messenger.Icons.closeFilled.Item1;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly string CloseIconGlyph = Messenger.Icons.closeFilled.Item2;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly Fabulous.XamarinForms.InputTypes.FontSize.Value CloseFontSize = Messenger.Fonts.size(24d);

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly Xamarin.Forms.LayoutOptions CloseHorizontalAlignment = Xamarin.Forms.LayoutOptions.Center;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly Xamarin.Forms.Thickness CloseMargin = new Xamarin.Forms.Thickness(0d, 2d, 0d, 0d);

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly Xamarin.Forms.Thickness ClosePadding = new Xamarin.Forms.Thickness(0d);

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly Xamarin.Forms.Color CloseTextColor = Xamarin.Forms.Color.Black;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly Xamarin.Forms.LayoutOptions CloseVerticalAlignment = Xamarin.Forms.LayoutOptions.Center;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly Fabulous.AttributesBuilder CloseTextAttributes;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly Microsoft.FSharp.Core.FSharpOption<Fabulous.ViewRef> CloseViewRef = null;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly Microsoft.FSharp.Core.FSharpOption<Microsoft.FSharp.Core.FSharpFunc<object, Microsoft.FSharp.Core.Unit>> CloseCreatedCallback = null;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int CloseKey01 = 0;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int CloseKey02 = Messenger.ChatPage.DocumentView.CloseKey01;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int CloseKey03 = Messenger.ChatPage.DocumentView.CloseKey02 + 1;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int CloseKey04 = Messenger.ChatPage.DocumentView.CloseKey03 + 1;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int CloseKey05 = Messenger.ChatPage.DocumentView.CloseKey04;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int CloseKey06 = Messenger.ChatPage.DocumentView.CloseKey05;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int CloseKey07 = Messenger.ChatPage.DocumentView.CloseKey06;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int CloseKey08 = Messenger.ChatPage.DocumentView.CloseKey07;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int CloseKey09 = Messenger.ChatPage.DocumentView.CloseKey08;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int CloseKey10 = Messenger.ChatPage.DocumentView.CloseKey09 + 1;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int CloseKey11 = Messenger.ChatPage.DocumentView.CloseKey10 + 1;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int CloseKey12 = Messenger.ChatPage.DocumentView.CloseKey11 + 1;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int CloseKey13 = Messenger.ChatPage.DocumentView.CloseKey12;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int CloseKey14 = Messenger.ChatPage.DocumentView.CloseKey13;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int CloseKey15 = Messenger.ChatPage.DocumentView.CloseKey14;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int CloseKey16 = Messenger.ChatPage.DocumentView.CloseKey15;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly Fabulous.AttributesBuilder CloseLayoutAttributes;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int CloseKey17 = Messenger.ChatPage.DocumentView.CloseKey16;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int CloseKey18 = Messenger.ChatPage.DocumentView.CloseKey17 + 1;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int CloseKey19 = Messenger.ChatPage.DocumentView.CloseKey18 + 1;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int CloseKey20 = Messenger.ChatPage.DocumentView.CloseKey19 + 1;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly Fabulous.AttributesBuilder CloseRefAttributes;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int CloseKey21 = Messenger.ChatPage.DocumentView.CloseKey20;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int CloseKey22 = Messenger.ChatPage.DocumentView.CloseKey21;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int CloseKey23 = Messenger.ChatPage.DocumentView.CloseKey22;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int CloseKey24 = Messenger.ChatPage.DocumentView.CloseKey23;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int CloseKey25 = Messenger.ChatPage.DocumentView.CloseKey24;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int CloseKey26 = Messenger.ChatPage.DocumentView.CloseKey25;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int CloseKey27 = Messenger.ChatPage.DocumentView.CloseKey26;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int CloseKey28 = Messenger.ChatPage.DocumentView.CloseKey27;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int CloseKey29 = Messenger.ChatPage.DocumentView.CloseKey28;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int CloseKey30 = Messenger.ChatPage.DocumentView.CloseKey29;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int CloseKey31 = Messenger.ChatPage.DocumentView.CloseKey30;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int CloseKey32 = Messenger.ChatPage.DocumentView.CloseKey31;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int CloseKey33 = Messenger.ChatPage.DocumentView.CloseKey32;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int CloseKey34 = Messenger.ChatPage.DocumentView.CloseKey33;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int CloseKey35 = Messenger.ChatPage.DocumentView.CloseKey34;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int CloseKey36 = Messenger.ChatPage.DocumentView.CloseKey35;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int CloseKey37 = Messenger.ChatPage.DocumentView.CloseKey36;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int CloseKey38 = Messenger.ChatPage.DocumentView.CloseKey37;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int CloseKey39 = Messenger.ChatPage.DocumentView.CloseKey38;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int CloseKey40 = Messenger.ChatPage.DocumentView.CloseKey39;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int CloseKey41 = Messenger.ChatPage.DocumentView.CloseKey40;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int CloseKey42 = Messenger.ChatPage.DocumentView.CloseKey41;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int CloseKey43 = Messenger.ChatPage.DocumentView.CloseKey42;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int CloseKey44 = Messenger.ChatPage.DocumentView.CloseKey43;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int CloseKey45 = Messenger.ChatPage.DocumentView.CloseKey44;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int CloseKey46 = Messenger.ChatPage.DocumentView.CloseKey45;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int CloseKey47 = Messenger.ChatPage.DocumentView.CloseKey46;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int CloseKey48 = Messenger.ChatPage.DocumentView.CloseKey47;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int CloseKey49 = Messenger.ChatPage.DocumentView.CloseKey48;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int CloseKey50 = Messenger.ChatPage.DocumentView.CloseKey49;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int CloseKey51 = Messenger.ChatPage.DocumentView.CloseKey50;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int CloseKey52 = Messenger.ChatPage.DocumentView.CloseKey51;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int CloseKey53 = Messenger.ChatPage.DocumentView.CloseKey52;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int CloseKey54 = Messenger.ChatPage.DocumentView.CloseKey53;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int CloseKey55 = Messenger.ChatPage.DocumentView.CloseKey54;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int CloseKey56 = Messenger.ChatPage.DocumentView.CloseKey55;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int CloseKey57 = Messenger.ChatPage.DocumentView.CloseKey56;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int CloseKey58 = Messenger.ChatPage.DocumentView.CloseKey57;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int CloseKey59 = Messenger.ChatPage.DocumentView.CloseKey58;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int CloseKey60 = Messenger.ChatPage.DocumentView.CloseKey59;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int CloseKey61 = Messenger.ChatPage.DocumentView.CloseKey60;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int CloseKey62 = Messenger.ChatPage.DocumentView.CloseKey61;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int CloseKey63 = Messenger.ChatPage.DocumentView.CloseKey62;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int CloseKey64 = Messenger.ChatPage.DocumentView.CloseKey63;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int CloseKey65 = Messenger.ChatPage.DocumentView.CloseKey64;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int CloseKey66 = Messenger.ChatPage.DocumentView.CloseKey65;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int CloseKey67 = Messenger.ChatPage.DocumentView.CloseKey66;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int CloseKey68 = Messenger.ChatPage.DocumentView.CloseKey67;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int CloseKey69 = Messenger.ChatPage.DocumentView.CloseKey68;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int CloseKey70 = Messenger.ChatPage.DocumentView.CloseKey69;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int CloseKey71 = Messenger.ChatPage.DocumentView.CloseKey70;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int CloseKey72 = Messenger.ChatPage.DocumentView.CloseKey71;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int CloseKey73 = Messenger.ChatPage.DocumentView.CloseKey72;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int CloseKey74 = Messenger.ChatPage.DocumentView.CloseKey73;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int CloseKey75 = Messenger.ChatPage.DocumentView.CloseKey74;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int CloseKey76 = Messenger.ChatPage.DocumentView.CloseKey75;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int CloseKey77 = Messenger.ChatPage.DocumentView.CloseKey76;

        /// <summary>
        /// This pairs with CloseViewRef in the same way that LoadingKey78 pairs with LoadingViewRef. CloseViewRef is the
        /// view-reference option given to AddRefAndCreated for the close label.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int CloseKey78 = CountWhenSet(Messenger.ChatPage.DocumentView.CloseViewRef, Messenger.ChatPage.DocumentView.CloseKey77);

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int CloseKey79 = Messenger.ChatPage.DocumentView.CloseKey78;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int CloseKey80 = Messenger.ChatPage.DocumentView.CloseKey79;

        /// <summary>
        /// This pairs with CloseCreatedCallback, which is the created-callback option given to AddRefAndCreated for
        /// the close label.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int CloseKey81 = CountWhenSet(Messenger.ChatPage.DocumentView.CloseCreatedCallback, Messenger.ChatPage.DocumentView.CloseKey80);

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly Fabulous.AttributesBuilder CloseBaseAttributes = new Fabulous.AttributesBuilder(Messenger.ChatPage.DocumentView.CloseKey81);

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly Fabulous.ViewElement FileView;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly string FileIconSource = Messenger.Icons.fileCircuit.Item1;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly string FileIconGlyph = Messenger.Icons.fileCircuit.Item2;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly Fabulous.XamarinForms.InputTypes.FontSize.Value FileFontSize = Messenger.Fonts.size(24d);

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly Xamarin.Forms.LayoutOptions FileHorizontalAlignment = Xamarin.Forms.LayoutOptions.Center;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly Xamarin.Forms.Thickness FileMargin = new Xamarin.Forms.Thickness(0d, 2d, 0d, 0d);

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly Xamarin.Forms.Thickness FilePadding = new Xamarin.Forms.Thickness(0d);

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly Xamarin.Forms.Color FileTextColor = Xamarin.Forms.Color.Black;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly Xamarin.Forms.LayoutOptions FileVerticalAlignment = Xamarin.Forms.LayoutOptions.Center;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly Fabulous.AttributesBuilder FileTextAttributes;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly Microsoft.FSharp.Core.FSharpOption<Fabulous.ViewRef> FileViewRef = null;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly Microsoft.FSharp.Core.FSharpOption<Microsoft.FSharp.Core.FSharpFunc<object, Microsoft.FSharp.Core.Unit>> FileCreatedCallback = null;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int FileKey01 = 0;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int FileKey02 = Messenger.ChatPage.DocumentView.FileKey01;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int FileKey03 = Messenger.ChatPage.DocumentView.FileKey02 + 1;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int FileKey04 = Messenger.ChatPage.DocumentView.FileKey03 + 1;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int FileKey05 = Messenger.ChatPage.DocumentView.FileKey04;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int FileKey06 = Messenger.ChatPage.DocumentView.FileKey05;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int FileKey07 = Messenger.ChatPage.DocumentView.FileKey06;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int FileKey08 = Messenger.ChatPage.DocumentView.FileKey07;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int FileKey09 = Messenger.ChatPage.DocumentView.FileKey08;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int FileKey10 = Messenger.ChatPage.DocumentView.FileKey09 + 1;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int FileKey11 = Messenger.ChatPage.DocumentView.FileKey10 + 1;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int FileKey12 = Messenger.ChatPage.DocumentView.FileKey11 + 1;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int FileKey13 = Messenger.ChatPage.DocumentView.FileKey12;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int FileKey14 = Messenger.ChatPage.DocumentView.FileKey13;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int FileKey15 = Messenger.ChatPage.DocumentView.FileKey14;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int FileKey16 = Messenger.ChatPage.DocumentView.FileKey15;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly Fabulous.AttributesBuilder FileLayoutAttributes;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int FileKey17 = Messenger.ChatPage.DocumentView.FileKey16;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int FileKey18 = Messenger.ChatPage.DocumentView.FileKey17 + 1;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int FileKey19 = Messenger.ChatPage.DocumentView.FileKey18 + 1;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int FileKey20 = Messenger.ChatPage.DocumentView.FileKey19 + 1;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly Fabulous.AttributesBuilder FileRefAttributes;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int FileKey21 = Messenger.ChatPage.DocumentView.FileKey20;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int FileKey22 = Messenger.ChatPage.DocumentView.FileKey21;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int FileKey23 = Messenger.ChatPage.DocumentView.FileKey22;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int FileKey24 = Messenger.ChatPage.DocumentView.FileKey23;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int FileKey25 = Messenger.ChatPage.DocumentView.FileKey24;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int FileKey26 = Messenger.ChatPage.DocumentView.FileKey25;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int FileKey27 = Messenger.ChatPage.DocumentView.FileKey26;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int FileKey28 = Messenger.ChatPage.DocumentView.FileKey27;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int FileKey29 = Messenger.ChatPage.DocumentView.FileKey28;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int FileKey30 = Messenger.ChatPage.DocumentView.FileKey29;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int FileKey31 = Messenger.ChatPage.DocumentView.FileKey30;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int FileKey32 = Messenger.ChatPage.DocumentView.FileKey31;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int FileKey33 = Messenger.ChatPage.DocumentView.FileKey32;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int FileKey34 = Messenger.ChatPage.DocumentView.FileKey33;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int FileKey35 = Messenger.ChatPage.DocumentView.FileKey34;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int FileKey36 = Messenger.ChatPage.DocumentView.FileKey35;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int FileKey37 = Messenger.ChatPage.DocumentView.FileKey36;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int FileKey38 = Messenger.ChatPage.DocumentView.FileKey37;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int FileKey39 = Messenger.ChatPage.DocumentView.FileKey38;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int FileKey40 = Messenger.ChatPage.DocumentView.FileKey39;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int FileKey41 = Messenger.ChatPage.DocumentView.FileKey40;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int FileKey42 = Messenger.ChatPage.DocumentView.FileKey41;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int FileKey43 = Messenger.ChatPage.DocumentView.FileKey42;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int FileKey44 = Messenger.ChatPage.DocumentView.FileKey43;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int FileKey45 = Messenger.ChatPage.DocumentView.FileKey44;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int FileKey46 = Messenger.ChatPage.DocumentView.FileKey45;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int FileKey47 = Messenger.ChatPage.DocumentView.FileKey46;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int FileKey48 = Messenger.ChatPage.DocumentView.FileKey47;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int FileKey49 = Messenger.ChatPage.DocumentView.FileKey48;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int FileKey50 = Messenger.ChatPage.DocumentView.FileKey49;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int FileKey51 = Messenger.ChatPage.DocumentView.FileKey50;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int FileKey52 = Messenger.ChatPage.DocumentView.FileKey51;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int FileKey53 = Messenger.ChatPage.DocumentView.FileKey52;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int FileKey54 = Messenger.ChatPage.DocumentView.FileKey53;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int FileKey55 = Messenger.ChatPage.DocumentView.FileKey54;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int FileKey56 = Messenger.ChatPage.DocumentView.FileKey55;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int FileKey57 = Messenger.ChatPage.DocumentView.FileKey56;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int FileKey58 = Messenger.ChatPage.DocumentView.FileKey57;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int FileKey59 = Messenger.ChatPage.DocumentView.FileKey58;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int FileKey60 = Messenger.ChatPage.DocumentView.FileKey59;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int FileKey61 = Messenger.ChatPage.DocumentView.FileKey60;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int FileKey62 = Messenger.ChatPage.DocumentView.FileKey61;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int FileKey63 = Messenger.ChatPage.DocumentView.FileKey62;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int FileKey64 = Messenger.ChatPage.DocumentView.FileKey63;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int FileKey65 = Messenger.ChatPage.DocumentView.FileKey64;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int FileKey66 = Messenger.ChatPage.DocumentView.FileKey65;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int FileKey67 = Messenger.ChatPage.DocumentView.FileKey66;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int FileKey68 = Messenger.ChatPage.DocumentView.FileKey67;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int FileKey69 = Messenger.ChatPage.DocumentView.FileKey68;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int FileKey70 = Messenger.ChatPage.DocumentView.FileKey69;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int FileKey71 = Messenger.ChatPage.DocumentView.FileKey70;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int FileKey72 = Messenger.ChatPage.DocumentView.FileKey71;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int FileKey73 = Messenger.ChatPage.DocumentView.FileKey72;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int FileKey74 = Messenger.ChatPage.DocumentView.FileKey73;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int FileKey75 = Messenger.ChatPage.DocumentView.FileKey74;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int FileKey76 = Messenger.ChatPage.DocumentView.FileKey75;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int FileKey77 = Messenger.ChatPage.DocumentView.FileKey76;

        /// <summary>
        /// This pairs with FileViewRef, which is the view-reference option given to AddRefAndCreated for
        /// the file label.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int FileKey78 = CountWhenSet(Messenger.ChatPage.DocumentView.FileViewRef, Messenger.ChatPage.DocumentView.FileKey77);

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int FileKey79 = Messenger.ChatPage.DocumentView.FileKey78;

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int FileKey80 = Messenger.ChatPage.DocumentView.FileKey79;

        /// <summary>
        /// This pairs with FileCreatedCallback, which is the created-callback option given to AddRefAndCreated for
        /// the file label.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly int FileKey81 = CountWhenSet(Messenger.ChatPage.DocumentView.FileCreatedCallback, Messenger.ChatPage.DocumentView.FileKey80);

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly Fabulous.AttributesBuilder FileBaseAttributes = new Fabulous.AttributesBuilder(Messenger.ChatPage.DocumentView.FileKey81);

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static int FileCounter;

        /// <summary>
        /// Runs once, after every field initializer above has finished, so every count and base
        /// builder already exists. It has three blocks with the same shape, in the order loading,
        /// close, file. Each block fills the ref builder, then the layout builder, then the text
        /// builder, assigns each one right after it is filled, and creates the view element last.
        /// If any helper throws, the type fails to initialize, and later use of the class throws
        /// TypeInitializationException.
        /// </summary>
        static CachedDocumentViews()
        {
            // Both options are None, so this call adds no attribute to the builder it receives.
            // Its result would only change if LoadingViewRef or LoadingCreatedCallback were set.
            // In that case LoadingKey78 or LoadingKey81 would already have counted the change.
            AddRefAndCreated(Messenger.ChatPage.DocumentView.LoadingRefAttributes, Messenger.ChatPage.DocumentView.LoadingViewRef, Messenger.ChatPage.DocumentView.LoadingCreatedCallback);
            // Stores the builder that AddRefAndCreated worked on into this class's field. Reading
            // it after the call means the field holds whatever the helper added.
            LoadingRefAttributes = Messenger.ChatPage.DocumentView.LoadingRefAttributes;
            // Adds three entries in the order horizontal options, margin, vertical options.
            AddLayout(Messenger.ChatPage.DocumentView.LoadingLayoutAttributes, Messenger.ChatPage.DocumentView.LoadingHorizontalAlignment, Messenger.ChatPage.DocumentView.LoadingMargin, Messenger.ChatPage.DocumentView.LoadingVerticalAlignment);
            // Assigned only after AddLayout has finished.
            LoadingLayoutAttributes = Messenger.ChatPage.DocumentView.LoadingLayoutAttributes;
            // The argument order follows the AddText parameter list: IconGlyph goes to fontFamily
            // and IconSource goes to text. Swapping these two arguments swaps which string is
            // shown and which names the font.
            AddText(Messenger.ChatPage.DocumentView.LoadingTextAttributes, Messenger.ChatPage.DocumentView.LoadingIconGlyph, Messenger.ChatPage.DocumentView.LoadingFontSize, Messenger.ChatPage.DocumentView.LoadingPadding, Messenger.ChatPage.DocumentView.LoadingIconSource, Messenger.ChatPage.DocumentView.LoadingTextColor);
            // Assigned after all five text entries have been added.
            LoadingTextAttributes = Messenger.ChatPage.DocumentView.LoadingTextAttributes;
            // Creates the Label element from new creator, updater and differ objects plus
            // LoadingBaseAttributes, whose count was fixed at 8 during field initialization. This
            // is the last step of the loading block.
            LoadingView = Fabulous.ViewElement.Create<Xamarin.Forms.Label>(new Messenger.ChatPage.DocumentView.LoadingViewCreator(), new Messenger.ChatPage.DocumentView.LoadingViewUpdater(), new Messenger.ChatPage.DocumentView.LoadingViewDiffer(), Messenger.ChatPage.DocumentView.LoadingBaseAttributes);

            // Same step as the loading block, using the close label's None options, so nothing is
            // added.
            AddRefAndCreated(Messenger.ChatPage.DocumentView.CloseRefAttributes, Messenger.ChatPage.DocumentView.CloseViewRef, Messenger.ChatPage.DocumentView.CloseCreatedCallback);
            // Captures the close ref builder after the helper has run.
            CloseRefAttributes = Messenger.ChatPage.DocumentView.CloseRefAttributes;
            // Adds the close label's centring and top margin of 2.
            AddLayout(Messenger.ChatPage.DocumentView.CloseLayoutAttributes, Messenger.ChatPage.DocumentView.CloseHorizontalAlignment, Messenger.ChatPage.DocumentView.CloseMargin, Messenger.ChatPage.DocumentView.CloseVerticalAlignment);
            // Captures the close layout builder after its three additions.
            CloseLayoutAttributes = Messenger.ChatPage.DocumentView.CloseLayoutAttributes;
            // The close glyph's Item2 goes in as fontFamily and its Item1 as text, the same
            // mapping as the loading label.
            AddText(Messenger.ChatPage.DocumentView.CloseTextAttributes, Messenger.ChatPage.DocumentView.CloseIconGlyph, Messenger.ChatPage.DocumentView.CloseFontSize, Messenger.ChatPage.DocumentView.ClosePadding, Messenger.ChatPage.DocumentView.CloseIconSource, Messenger.ChatPage.DocumentView.CloseTextColor);
            // Captures the close text builder after its five additions.
            CloseTextAttributes = Messenger.ChatPage.DocumentView.CloseTextAttributes;
            // Builds the close Label from its own creator, updater, differ and
            // CloseBaseAttributes.
            CloseView = Fabulous.ViewElement.Create<Xamarin.Forms.Label>(new Messenger.ChatPage.DocumentView.CloseViewCreator(), new Messenger.ChatPage.DocumentView.CloseViewUpdater(), new Messenger.ChatPage.DocumentView.CloseViewDiffer(), Messenger.ChatPage.DocumentView.CloseBaseAttributes);

            // The ref step for the file label; both options are None, so nothing is added.
            AddRefAndCreated(Messenger.ChatPage.DocumentView.FileRefAttributes, Messenger.ChatPage.DocumentView.FileViewRef, Messenger.ChatPage.DocumentView.FileCreatedCallback);
            // Captures the file ref builder.
            FileRefAttributes = Messenger.ChatPage.DocumentView.FileRefAttributes;
            // Adds the file label's layout entries.
            AddLayout(Messenger.ChatPage.DocumentView.FileLayoutAttributes, Messenger.ChatPage.DocumentView.FileHorizontalAlignment, Messenger.ChatPage.DocumentView.FileMargin, Messenger.ChatPage.DocumentView.FileVerticalAlignment);
            // Captures the file layout builder.
            FileLayoutAttributes = Messenger.ChatPage.DocumentView.FileLayoutAttributes;
            // The file glyph's strings follow the same fontFamily and text mapping as the other
            // two labels.
            AddText(Messenger.ChatPage.DocumentView.FileTextAttributes, Messenger.ChatPage.DocumentView.FileIconGlyph, Messenger.ChatPage.DocumentView.FileFontSize, Messenger.ChatPage.DocumentView.FilePadding, Messenger.ChatPage.DocumentView.FileIconSource, Messenger.ChatPage.DocumentView.FileTextColor);
            // Captures the file text builder.
            FileTextAttributes = Messenger.ChatPage.DocumentView.FileTextAttributes;
            // Final statement: builds the file Label element from its creator, updater, differ and
            // FileBaseAttributes.
            FileView = Fabulous.ViewElement.Create<Xamarin.Forms.Label>(new Messenger.ChatPage.DocumentView.FileViewCreator(), new Messenger.ChatPage.DocumentView.FileViewUpdater(), new Messenger.ChatPage.DocumentView.FileViewDiffer(), Messenger.ChatPage.DocumentView.FileBaseAttributes);
        }

        /// <summary>
        /// Takes object so that it accepts either option type: the view-ref option or the
        /// created-callback option. Because F# None is stored as null, a null check is enough to
        /// tell whether the option is set. It adds at most 1 per call, so each label's total can
        /// rise from 8 to at most 10.
        /// </summary>
        private static int CountWhenSet(object option, int count)
        {
            // Example: with count 8, a None option returns 8 and a Some option returns 9. The
            // option's inner value is never read, so Some wrapping a null value still counts as
            // set.
            return option == null ? count : count + 1;
        }

        /// <summary>
        /// Adds up to two entries, one for each option that is Some. It makes the same null checks
        /// as CountWhenSet, which keeps the builder's contents in line with the precomputed count.
        /// </summary>
        private static void AddRefAndCreated(
            Fabulous.AttributesBuilder attributes,
            Microsoft.FSharp.Core.FSharpOption<Fabulous.ViewRef> viewRef,
            Microsoft.FSharp.Core.FSharpOption<Microsoft.FSharp.Core.FSharpFunc<object, Microsoft.FSharp.Core.Unit>> created)
        {
            // A null option is None, so the ref attribute is left out entirely rather than stored
            // as an empty value.
            if (viewRef != null)
            {
                // The unwrapped ViewRef is stored under Fabulous's ref key, which the framework
                // uses to bind the ref to the created control.
                attributes.Add<Fabulous.ViewRef>(Fabulous.ViewElement.RefAttribKey, viewRef.Value);
            }
            // This check does not depend on the first one, so a callback can be added with or
            // without a ref.
            if (created != null)
            {
                // Stores the unwrapped callback, which takes an object and returns unit, under
                // Fabulous's created key.
                attributes.Add<Microsoft.FSharp.Core.FSharpFunc<object, Microsoft.FSharp.Core.Unit>>(Fabulous.ViewElement.CreatedAttribKey, created.Value);
            }
        }

        /// <summary>
        /// Always adds exactly three entries, whatever the values are. This fixed count is part of
        /// what the key chains total to 8.
        /// </summary>
        private static void AddLayout(
            Fabulous.AttributesBuilder attributes,
            Xamarin.Forms.LayoutOptions horizontalOptions,
            Xamarin.Forms.Thickness margin,
            Xamarin.Forms.LayoutOptions verticalOptions)
        {
            // The order of these three Add calls is the order in which the entries go into the
            // builder. Adding a fourth call raises the attribute total past the count computed by
            // each key chain.
            attributes.Add<Xamarin.Forms.LayoutOptions>(Fabulous.XamarinForms.ViewAttributes.HorizontalOptionsAttribKey, horizontalOptions);
            attributes.Add<Xamarin.Forms.Thickness>(Fabulous.XamarinForms.ViewAttributes.MarginAttribKey, margin);
            attributes.Add<Xamarin.Forms.LayoutOptions>(Fabulous.XamarinForms.ViewAttributes.VerticalOptionsAttribKey, verticalOptions);
        }

        /// <summary>
        /// Always adds exactly five entries. Its parameter order is fontFamily, fontSize, padding,
        /// text, textColor; callers must pass their strings in this order, because both strings
        /// have the same type and the compiler cannot catch a swap.
        /// </summary>
        private static void AddText(
            Fabulous.AttributesBuilder attributes,
            string fontFamily,
            Fabulous.XamarinForms.InputTypes.FontSize.Value fontSize,
            Xamarin.Forms.Thickness padding,
            string text,
            Xamarin.Forms.Color textColor)
        {
            // Stores the first string argument under the font family key. Every caller in this
            // class passes an icon tuple's Item2 here.
            attributes.Add<string>(Fabulous.XamarinForms.ViewAttributes.FontFamilyAttribKey, fontFamily);
            // Stores the wrapped 24 font size.
            attributes.Add<Fabulous.XamarinForms.InputTypes.FontSize.Value>(Fabulous.XamarinForms.ViewAttributes.FontSizeAttribKey, fontSize);
            // Stores the zero padding.
            attributes.Add<Xamarin.Forms.Thickness>(Fabulous.XamarinForms.ViewAttributes.PaddingAttribKey, padding);
            // Stores the second string argument under the text key. Every caller passes an icon
            // tuple's Item1 here.
            attributes.Add<string>(Fabulous.XamarinForms.ViewAttributes.TextAttribKey, text);
            // Last of the five entries: the text colour, which is black for all three labels.
            attributes.Add<Xamarin.Forms.Color>(Fabulous.XamarinForms.ViewAttributes.TextColorAttribKey, textColor);
        }
    }
}

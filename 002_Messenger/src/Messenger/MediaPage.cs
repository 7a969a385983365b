/*
 * Builds Fabulous view descriptions for the two icon buttons in MediaPage.View.Header, and exposes
 * values kept in Messenger.StartupCode.MediaPage through static getters. backButton and
 * shareButton follow the same path. An icon pair from Icons supplies the glyph and font family for
 * a white Label. That Label becomes the content of a padded ContentView, and a
 * TapGestureRecognizer whose command is built from the caller's dispatch function is attached to
 * the ContentView. Each ViewElement is created from a factory, an updater, a third handler object
 * and an AttributesBuilder sized to the number of attributes added to it; the getters after the
 * two methods only return members of StartupCode.MediaPage.
 */
using Fabulous;
using Fabulous.XamarinForms;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;

namespace Messenger
{
  public static partial class MediaPage
  {
    public static partial class View
    {
      [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Module)]
      public static partial class Header
      {
        /// <summary>
        /// Returns a description of a tappable left-arrow button, not a live control; dispatch is
        /// the message sink handed to the tap command, so each call yields a fresh element tree
        /// bound to that dispatch.
        /// </summary>
        public static ViewElement backButton(FSharpFunc<MediaPage.Message, Unit> dispatch)
        {
          // White is applied only to the label's text colour; the container gets no background
          // colour of its own.
          global::Xamarin.Forms.Color color = global::Xamarin.Forms.Color.White;
          // The Thickness(double) constructor gives the same 6.0 padding on all four sides.
          // Because the tap recognizer sits on the container, this padding widens the tappable
          // area around the glyph.
          global::Xamarin.Forms.Thickness thickness = new global::Xamarin.Forms.Thickness(6.0);
          // BackTapCommand is built from dispatch and becomes the Command of the tap recognizer,
          // so a tap runs it with unit.
          FSharpFunc<Unit, Unit> fn = new MediaPage.View.Header.BackTapCommand(dispatch);
          // Icons.arrowLeft is a pair: its first item becomes the label text and its second item
          // the font family.
          string text = Icons.arrowLeft.Item1;
          string fontFamily = Icons.arrowLeft.Item2;
          // The size is always Some 24.0 here, so the mapped option below is always Some.
          FSharpOption<double> fontSize = FSharpOption<double>.Some(24.0);

          // Capacity 1 matches the single Command attribute added next.
          AttributesBuilder tapAttributes = new AttributesBuilder(1);
          tapAttributes.Add<FSharpFunc<Unit, Unit>>(ViewAttributes.CommandAttribKey, fn);
          // Cons onto Empty gives a one-item list holding only the tap recognizer; it is turned
          // into an array later because the GestureRecognizers attribute is typed ViewElement[].
          FSharpList<ViewElement> gestureRecognizers = FSharpList<ViewElement>.Cons(
            ViewElement.Create<global::Xamarin.Forms.TapGestureRecognizer>(
              new MediaPage.View.Header.BackTapRecognizerFactory(),
              new MediaPage.View.Header.BackTapRecognizerUpdater(),
              new MediaPage.View.Header.BackTapRecognizerAttacher(),
              tapAttributes),
            FSharpList<ViewElement>.Empty);

          // OptionModule.Map turns Some 24.0 into Some of a FontSize.Value through
          // FontSizeConverter; a None input would stay None.
          FSharpOption<global::Fabulous.XamarinForms.InputTypes.FontSize.Value> fontSizeValue =
            OptionModule.Map<double, global::Fabulous.XamarinForms.InputTypes.FontSize.Value>(new MediaPage.View.Header.FontSizeConverter(), fontSize);

          // The capacity counts the attributes added below: HorizontalOptions, VerticalOptions,
          // FontFamily, Text and TextColor make 5, and FontSize adds a sixth when present. With
          // Some 24.0 the size is 6.
          AttributesBuilder labelAttributes = new AttributesBuilder(fontSizeValue == null ? 5 : 6);
          labelAttributes.Add<global::Xamarin.Forms.LayoutOptions>(ViewAttributes.HorizontalOptionsAttribKey, global::Xamarin.Forms.LayoutOptions.Center);
          labelAttributes.Add<global::Xamarin.Forms.LayoutOptions>(ViewAttributes.VerticalOptionsAttribKey, global::Xamarin.Forms.LayoutOptions.Center);
          labelAttributes.Add<string>(ViewAttributes.FontFamilyAttribKey, fontFamily);
          // F# represents None as null, so this test skips FontSize exactly when the mapped option
          // is None.
          if (fontSizeValue != null)
          {
            labelAttributes.Add<global::Fabulous.XamarinForms.InputTypes.FontSize.Value>(ViewAttributes.FontSizeAttribKey, fontSizeValue.Value);
          }
          labelAttributes.Add<string>(ViewAttributes.TextAttribKey, text);
          labelAttributes.Add<global::Xamarin.Forms.Color>(ViewAttributes.TextColorAttribKey, color);
          // The label is created from the factory, updater and third handler passed in, together
          // with the five or six attributes just collected; it is centred inside its container on
          // both axes.
          ViewElement label = ViewElement.Create<global::Xamarin.Forms.Label>(
            new MediaPage.View.Header.BackLabelFactory(),
            new MediaPage.View.Header.BackLabelUpdater(),
            new MediaPage.View.Header.BackLabelAttacher(),
            labelAttributes);

          // Capacity 6 matches the six attributes added below: Created, GestureRecognizers, both
          // layout options, Padding and Content.
          AttributesBuilder containerAttributes = new AttributesBuilder(6);
          // The Created attribute holds a function that receives the ContentView as an object once
          // the control is instantiated.
          containerAttributes.Add<FSharpFunc<object, Unit>>(ViewElement.CreatedAttribKey, new MediaPage.View.Header.BackLabelCreatedHandler());
          // ArrayModule.OfList converts the one-item recognizer list to the array type this
          // attribute key expects.
          containerAttributes.Add<ViewElement[]>(ViewAttributes.GestureRecognizersAttribKey, ArrayModule.OfList<ViewElement>(gestureRecognizers));
          containerAttributes.Add<global::Xamarin.Forms.LayoutOptions>(ViewAttributes.HorizontalOptionsAttribKey, global::Xamarin.Forms.LayoutOptions.CenterAndExpand);
          containerAttributes.Add<global::Xamarin.Forms.LayoutOptions>(ViewAttributes.VerticalOptionsAttribKey, global::Xamarin.Forms.LayoutOptions.CenterAndExpand);
          containerAttributes.Add<global::Xamarin.Forms.Thickness>(ViewAttributes.PaddingAttribKey, thickness);
          // The label is the container's only content, so the glyph sits inside the padded,
          // tappable area.
          containerAttributes.Add<ViewElement>(ViewAttributes.ContentAttribKey, label);
          ViewElement container = ViewElement.Create<global::Xamarin.Forms.ContentView>(
            new MediaPage.View.Header.BackContainerFactory(),
            new MediaPage.View.Header.BackContainerUpdater(),
            new MediaPage.View.Header.BackContainerAttacher(),
            containerAttributes);

          // The returned element carries HorizontalOptions StartAndExpand in place of the
          // CenterAndExpand set in containerAttributes, which places the back button toward the
          // start edge.
          return container.WithAttribute<global::Xamarin.Forms.LayoutOptions>(ViewAttributes.HorizontalOptionsAttribKey, global::Xamarin.Forms.LayoutOptions.StartAndExpand);
        }

        /// <summary>
        /// Builds the share button with the same structure and sizes as backButton. It differs only
        /// in using the shareFilled glyph, a ShareAction command, its own factory, updater and
        /// handler objects, and an EndAndExpand horizontal placement.
        /// </summary>
        public static ViewElement shareButton(FSharpFunc<MediaPage.Message, Unit> dispatch)
        {
          global::Xamarin.Forms.Color color = global::Xamarin.Forms.Color.White;
          global::Xamarin.Forms.Thickness thickness = new global::Xamarin.Forms.Thickness(6.0);
          // ShareAction wraps dispatch the same way BackTapCommand does for the back button, and
          // becomes the recognizer's Command.
          FSharpFunc<Unit, Unit> fn = new MediaPage.View.Header.ShareAction(dispatch);
          // Icons.shareFilled is read as a pair in the same way: glyph text first, font family
          // second.
          string text = Icons.shareFilled.Item1;
          string fontFamily = Icons.shareFilled.Item2;
          FSharpOption<double> fontSize = FSharpOption<double>.Some(24.0);

          AttributesBuilder tapAttributes = new AttributesBuilder(1);
          tapAttributes.Add<FSharpFunc<Unit, Unit>>(ViewAttributes.CommandAttribKey, fn);
          FSharpList<ViewElement> gestureRecognizers = FSharpList<ViewElement>.Cons(
            ViewElement.Create<global::Xamarin.Forms.TapGestureRecognizer>(
              new MediaPage.View.Header.ShareTapRecognizerFactory(),
              new MediaPage.View.Header.ShareTapRecognizerUpdater(),
              new MediaPage.View.Header.EmptyKeyedUpdater3(),
              tapAttributes),
            FSharpList<ViewElement>.Empty);

          // The conversion goes through FontSizeFactory2 instead of FontSizeConverter; with Some
          // 24.0 the result is again Some.
          FSharpOption<global::Fabulous.XamarinForms.InputTypes.FontSize.Value> fontSizeValue =
            OptionModule.Map<double, global::Fabulous.XamarinForms.InputTypes.FontSize.Value>(new MediaPage.View.Header.FontSizeFactory2(), fontSize);

          // The same count as for the back label applies: 5 attributes without a font size and 6
          // with one, so 6 here.
          AttributesBuilder labelAttributes = new AttributesBuilder(fontSizeValue == null ? 5 : 6);
          labelAttributes.Add<global::Xamarin.Forms.LayoutOptions>(ViewAttributes.HorizontalOptionsAttribKey, global::Xamarin.Forms.LayoutOptions.Center);
          labelAttributes.Add<global::Xamarin.Forms.LayoutOptions>(ViewAttributes.VerticalOptionsAttribKey, global::Xamarin.Forms.LayoutOptions.Center);
          labelAttributes.Add<string>(ViewAttributes.FontFamilyAttribKey, fontFamily);
          if (fontSizeValue != null)
          {
            labelAttributes.Add<global::Fabulous.XamarinForms.InputTypes.FontSize.Value>(ViewAttributes.FontSizeAttribKey, fontSizeValue.Value);
          }
          labelAttributes.Add<string>(ViewAttributes.TextAttribKey, text);
          labelAttributes.Add<global::Xamarin.Forms.Color>(ViewAttributes.TextColorAttribKey, color);
          ViewElement label = ViewElement.Create<global::Xamarin.Forms.Label>(
            new MediaPage.View.Header.LabelFactory2(),
            new MediaPage.View.Header.LabelUpdater2(),
            new MediaPage.View.Header.EmptyKeyedUpdater4(),
            labelAttributes);

          AttributesBuilder containerAttributes = new AttributesBuilder(6);
          // The created function for the share container is ContentViewFirstResponderSetter2,
          // which is a different object from the back button's BackLabelCreatedHandler.
          containerAttributes.Add<FSharpFunc<object, Unit>>(ViewElement.CreatedAttribKey, new MediaPage.View.Header.ContentViewFirstResponderSetter2());
          containerAttributes.Add<ViewElement[]>(ViewAttributes.GestureRecognizersAttribKey, ArrayModule.OfList<ViewElement>(gestureRecognizers));
          containerAttributes.Add<global::Xamarin.Forms.LayoutOptions>(ViewAttributes.HorizontalOptionsAttribKey, global::Xamarin.Forms.LayoutOptions.CenterAndExpand);
          containerAttributes.Add<global::Xamarin.Forms.LayoutOptions>(ViewAttributes.VerticalOptionsAttribKey, global::Xamarin.Forms.LayoutOptions.CenterAndExpand);
          containerAttributes.Add<global::Xamarin.Forms.Thickness>(ViewAttributes.PaddingAttribKey, thickness);
          containerAttributes.Add<ViewElement>(ViewAttributes.ContentAttribKey, label);
          ViewElement container = ViewElement.Create<global::Xamarin.Forms.ContentView>(
            new MediaPage.View.Header.ContentViewFactory2(),
            new MediaPage.View.Header.ContentViewUpdater2(),
            new MediaPage.View.Header.EmptyKeyedUpdater5(),
            containerAttributes);

          // EndAndExpand replaces the CenterAndExpand set above. Alongside the back button's
          // StartAndExpand, this sends the two buttons toward opposite ends of a horizontal row.
          return container.WithAttribute<global::Xamarin.Forms.LayoutOptions>(ViewAttributes.HorizontalOptionsAttribKey, global::Xamarin.Forms.LayoutOptions.EndAndExpand);
        }

        /// <summary>
        /// background only returns HeaderView from StartupCode.MediaPage; it builds nothing itself,
        /// so each read yields whatever that member currently holds.
        /// </summary>
        [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Value)]
        public static ViewElement background
        {
          get { return global::Messenger.StartupCode.MediaPage.HeaderView; }
        }

        /// <summary>
        /// The getters from here on are internal. Each one forwards a single StartupCode.MediaPage
        /// member and has no logic of its own.
        /// </summary>
        [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Value)]
        internal static FSharpList<ViewElement> GestureRecognizers
        {
          get { return global::Messenger.StartupCode.MediaPage.HeaderChildren; }
        }

        [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Value)]
        internal static AttributesBuilder TapAttributes
        {
          get { return global::Messenger.StartupCode.MediaPage.HeaderBackgroundAttributes; }
        }

        [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Value)]
        internal static AttributesBuilder LabelAttributes
        {
          // The property name and the member it reads differ: LabelAttributes returns
          // HeaderBackgroundColor. A caller gets whatever that member holds, whatever the property
          // name suggests.
          get { return global::Messenger.StartupCode.MediaPage.HeaderBackgroundColor; }
        }

        [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Value)]
        internal static AttributesBuilder ContentAttributes
        {
          // ContentAttributes reads HeaderFrameAttributes, another AttributesBuilder held by the
          // startup holder.
          get { return global::Messenger.StartupCode.MediaPage.HeaderFrameAttributes; }
        }

        [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Value)]
        internal static AttributesBuilder ShareAttributes
        {
          get { return global::Messenger.StartupCode.MediaPage.HeaderGridBackgroundColor; }
        }

        [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Value)]
        internal static AttributesBuilder ButtonAttributes
        {
          get { return global::Messenger.StartupCode.MediaPage.HeaderGridAttributes; }
        }

        /// <summary>
        /// DimensionList exposes an F# list of Dimension values taken from HeaderColumnDefinitions;
        /// F# lists are immutable, so callers cannot change it in place.
        /// </summary>
        [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Value)]
        internal static FSharpList<global::Fabulous.XamarinForms.InputTypes.Dimension> DimensionList
        {
          get { return global::Messenger.StartupCode.MediaPage.HeaderColumnDefinitions; }
        }

        [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Value)]
        internal static AttributesBuilder DimensionAttributes
        {
          get { return global::Messenger.StartupCode.MediaPage.HeaderGridCompleteAttributes; }
        }

        /// <summary>
        /// The option may be None, which F# stores as null, so callers must test for it before
        /// reading Value.
        /// </summary>
        [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Value)]
        internal static FSharpOption<ViewRef> ViewRefOption
        {
          get { return global::Messenger.StartupCode.MediaPage.HeaderRef; }
        }

        /// <summary>
        /// CreatedHandler is optional as well: a null result means no function is present, and Some
        /// wraps a function taking the created object.
        /// </summary>
        [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Value)]
        internal static FSharpOption<FSharpFunc<object, Unit>> CreatedHandler
        {
          get { return global::Messenger.StartupCode.MediaPage.HeaderCreatedHandler; }
        }

        /// <summary>
        /// Offset1 opens a run of int getters, and each OffsetN reads the HeaderKey member with the
        /// matching number. Being a value type, the returned int is copied out, so changing it at
        /// the call site leaves the holder untouched.
        /// </summary>
        [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Value)]
        internal static int Offset1
        {
          get { return global::Messenger.StartupCode.MediaPage.HeaderKeyOne; }
        }

        [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Value)]
        internal static int Offset2
        {
          get { return global::Messenger.StartupCode.MediaPage.HeaderKeyTwo; }
        }

        [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Value)]
        internal static int Offset3
        {
          get { return global::Messenger.StartupCode.MediaPage.HeaderKeyThree; }
        }

        [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Value)]
        internal static int Offset4
        {
          get { return global::Messenger.StartupCode.MediaPage.HeaderKeyFour; }
        }

        [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Value)]
        internal static int Offset5
        {
          get { return global::Messenger.StartupCode.MediaPage.HeaderKeyFive; }
        }

        /// <summary>
        /// FooterAttributes is the one AttributesBuilder getter inside the int run; it reads
        /// HeaderRowAttributes, and the numbering resumes with Offset6 after it.
        /// </summary>
        [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Value)]
        internal static AttributesBuilder FooterAttributes
        {
          get { return global::Messenger.StartupCode.MediaPage.HeaderRowAttributes; }
        }

        /// <summary>
        /// The numbering continues unbroken after FooterAttributes: Offset6 reads HeaderKeySix
        /// rather than shifting by one.
        /// </summary>
        [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Value)]
        internal static int Offset6
        {
          get { return global::Messenger.StartupCode.MediaPage.HeaderKeySix; }
        }

        [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Value)]
        internal static int Offset7
        {
          get { return global::Messenger.StartupCode.MediaPage.HeaderKeySeven; }
        }

        [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Value)]
        internal static int Offset8
        {
          get { return global::Messenger.StartupCode.MediaPage.HeaderKeyEight; }
        }

        [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Value)]
        internal static int Offset9
        {
          get { return global::Messenger.StartupCode.MediaPage.HeaderKeyNine; }
        }

        [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Value)]
        internal static int Offset10
        {
          get { return global::Messenger.StartupCode.MediaPage.HeaderKeyTen; }
        }

        [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Value)]
        internal static int Offset11
        {
          get { return global::Messenger.StartupCode.MediaPage.HeaderKeyEleven; }
        }

        [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Value)]
        internal static int Offset12
        {
          get { return global::Messenger.StartupCode.MediaPage.HeaderKeyTwelve; }
        }

        [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Value)]
        internal static int Offset13
        {
          get { return global::Messenger.StartupCode.MediaPage.HeaderKeyThirteen; }
        }

        [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Value)]
        internal static int Offset14
        {
          get { return global::Messenger.StartupCode.MediaPage.HeaderKeyFourteen; }
        }

        [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Value)]
        internal static int Offset15
        {
          get { return global::Messenger.StartupCode.MediaPage.HeaderKeyFifteen; }
        }

        [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Value)]
        internal static int Offset16
        {
          get { return global::Messenger.StartupCode.MediaPage.HeaderKeySixteen; }
        }

        [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Value)]
        internal static int Offset17
        {
          get { return global::Messenger.StartupCode.MediaPage.HeaderKeySeventeen; }
        }

        [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Value)]
        internal static int Offset18
        {
          get { return global::Messenger.StartupCode.MediaPage.HeaderKeyEighteen; }
        }

        [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Value)]
        internal static int Offset19
        {
          get { return global::Messenger.StartupCode.MediaPage.HeaderKeyNineteen; }
        }

        /// <summary>
        /// Like the others in this run, Offset20 only forwards its HeaderKey member and does no
        /// arithmetic on it.
        /// </summary>
        [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Value)]
        internal static int Offset20
        {
          get { return global::Messenger.StartupCode.MediaPage.HeaderKeyTwenty; }
        }

        [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Value)]
        internal static int Offset21
        {
          get { return global::Messenger.StartupCode.MediaPage.HeaderKeyTwentyOne; }
        }

        [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Value)]
        internal static int Offset22
        {
          get { return global::Messenger.StartupCode.MediaPage.HeaderKeyTwentyTwo; }
        }

        [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Value)]
        internal static int Offset23
        {
          get { return global::Messenger.StartupCode.MediaPage.HeaderKeyTwentyThree; }
        }

        [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Value)]
        internal static int Offset24
        {
          get { return global::Messenger.StartupCode.MediaPage.HeaderKeyTwentyFour; }
        }

        [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Value)]
        internal static int Offset25
        {
          get { return global::Messenger.StartupCode.MediaPage.HeaderKeyTwentyFive; }
        }

        [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Value)]
        internal static int Offset26
        {
          get { return global::Messenger.StartupCode.MediaPage.HeaderKeyTwentySix; }
        }

        [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Value)]
        internal static int Offset27
        {
          get { return global::Messenger.StartupCode.MediaPage.HeaderKeyTwentySeven; }
        }

        [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Value)]
        internal static int Offset28
        {
          get { return global::Messenger.StartupCode.MediaPage.HeaderKeyTwentyEight; }
        }

        [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Value)]
        internal static int Offset29
        {
          get { return global::Messenger.StartupCode.MediaPage.HeaderKeyTwentyNine; }
        }

        [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Value)]
        internal static int Offset30
        {
          get { return global::Messenger.StartupCode.MediaPage.HeaderKeyThirty; }
        }

        [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Value)]
        internal static int Offset31
        {
          get { return global::Messenger.StartupCode.MediaPage.HeaderKeyThirtyOne; }
        }

        [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Value)]
        internal static int Offset32
        {
          get { return global::Messenger.StartupCode.MediaPage.HeaderKeyThirtyTwo; }
        }

        [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Value)]
        internal static int Offset33
        {
          get { return global::Messenger.StartupCode.MediaPage.HeaderKeyThirtyThree; }
        }

        [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Value)]
        internal static int Offset34
        {
          get { return global::Messenger.StartupCode.MediaPage.HeaderKeyThirtyFour; }
        }

        [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Value)]
        internal static int Offset35
        {
          get { return global::Messenger.StartupCode.MediaPage.HeaderKeyThirtyFive; }
        }

        /// <summary>
        /// Offset36 still follows the same rule, pairing its number with the HeaderKey member of
        /// the same number.
        /// </summary>
        [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Value)]
        internal static int Offset36
        {
          get { return global::Messenger.StartupCode.MediaPage.HeaderKeyThirtySix; }
        }

        [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Value)]
        internal static int Offset37
        {
          get { return global::Messenger.StartupCode.MediaPage.HeaderKeyThirtySeven; }
        }

        [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Value)]
        internal static int Offset38
        {
          get { return global::Messenger.StartupCode.MediaPage.HeaderKeyThirtyEight; }
        }

        [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Value)]
        internal static int Offset39
        {
          get { return global::Messenger.StartupCode.MediaPage.HeaderKeyThirtyNine; }
        }

        [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Value)]
        internal static int Offset40
        {
          get { return global::Messenger.StartupCode.MediaPage.HeaderKeyForty; }
        }

        /// <summary>
        /// Offset41 ends the run, which gives 41 int getters from Offset1 to Offset41 reading
        /// HeaderKeyOne through HeaderKeyFortyOne in the same order.
        /// </summary>
        [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Value)]
        internal static int Offset41
        {
          get { return global::Messenger.StartupCode.MediaPage.HeaderKeyFortyOne; }
        }
      }
    }
  }
}

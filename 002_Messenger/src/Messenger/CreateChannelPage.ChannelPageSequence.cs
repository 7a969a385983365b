/*
 * Builds the children of the create channel page's absolute layout as a lazy sequence of view
 * elements, one per call to GenerateNext. ProgramCounter records where the last call stopped. Each
 * call either sets current and returns 1 to yield it, or returns 0 to end. The first call picks
 * the content from model.Step.Tag: a step grid, top panel and bottomView; a channel type grid and
 * bottomView; or every element of createStepContent. All three paths then finish with the dimming
 * overlay and the loading indicator, so these two come last and are drawn above the content. The
 * Build methods only read model and the captured values, and each returns new view elements.
 */
using System.Collections.Generic;
using Fabulous;
using Fabulous.XamarinForms;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Core.CompilerServices;
using Xamarin.Forms;
using InputTypes = Fabulous.XamarinForms.InputTypes;

using LabelParams = Messenger.StartPage.LabelParams;
namespace Messenger
{
  public static partial class CreateChannelPage
  {
    internal sealed partial class ChannelPageSequence : GeneratedSequenceBase<ViewElement>
    {
      /// <summary>
      /// Runs one step of the state machine. For tag 3 the first call reaches default, yields the
      /// channel type grid and sets 6. The next calls yield bottomView and set 7, then the overlay
      /// and 8, then the indicator and 9. The call at 9 sets 10 and returns 0, and any later call
      /// at 10 also returns 0.
      /// </summary>
      public override int GenerateNext(ref IEnumerable<ViewElement> next)
      {
        switch (ProgramCounter)
        {
          // Ends the createStepContent enumeration early. It disposes the enumerator and still
          // yields the overlay, so the indicator follows as usual.
          case 1:
            CloseEnumerator();
            return YieldOverlay();
          // This state pulls the next element from the createStepContent enumerator.
          case 2:
            return YieldNextOrOverlay();
          // The step grid path continues here with the top panel and then with bottomView at state
          // 4.
          case 3:
            ProgramCounter = 4;
            current = BuildTopPanel();
            return 1;
          case 4:
            ProgramCounter = 5;
            current = bottomView;
            return 1;
          // Both grid paths join here after bottomView. The overlay they yield is followed by the
          // indicator at state 8.
          case 5:
          case 7:
            return YieldOverlay();
          case 6:
            ProgramCounter = 7;
            current = bottomView;
            return 1;
          case 8:
            ProgramCounter = 9;
            current = BuildLoadingIndicator();
            return 1;
          // Moving to 10 makes the end sticky. State 9 and state 10 both clear current and return
          // 0, so calls after the end yield nothing.
          case 9:
            ProgramCounter = 10;
            current = null;
            return 0;
          case 10:
            current = null;
            return 0;
          default:
            // Tags 1 and 2 share the step grid and tag 3 shows the channel type grid. Any other
            // tag falls through and yields every element of createStepContent before the overlay.
            switch (model.Step.Tag)
            {
              case 1:
              case 2:
                ProgramCounter = 3;
                current = BuildStepGrid();
                return 1;
              case 3:
                ProgramCounter = 6;
                current = BuildChannelTypeGrid();
                return 1;
            }
            // Only tags other than 1, 2 and 3 reach this point. The enumerator is kept in @enum
            // across calls so that later calls at state 2 resume it instead of starting over.
            @enum = createStepContent(getMargin, bottomView, null).GetEnumerator();
            ProgramCounter = 1;
            return YieldNextOrOverlay();
        }
      }

      /// <summary>
      /// While createStepContent still has elements, the counter stays at 2 so the next call comes back here.
      /// </summary>
      private int YieldNextOrOverlay()
      {
        if (@enum.MoveNext())
        {
          ProgramCounter = 2;
          current = @enum.Current;
          return 1;
        }
        // CloseEnumerator has to run before YieldOverlay. It sets the counter to 10, and
        // YieldOverlay then overwrites that with 8. In the other order the sequence would end
        // without the overlay and the indicator. With an empty createStepContent the first
        // MoveNext already fails, so the overlay is the first element yielded.
        CloseEnumerator();
        return YieldOverlay();
      }

      private void CloseEnumerator()
      {
        ProgramCounter = 10;
        if (@enum != null)
        {
          @enum.Dispose();
        }
        @enum = null;
      }

      /// <summary>
      /// Yields the overlay and moves to state 8, where the loading indicator comes next.
      /// </summary>
      private int YieldOverlay()
      {
        ProgramCounter = 8;
        current = BuildOverlay();
        return 1;
      }

      /// <summary>
      /// Back arrow at the top left of the layout. A Label with the icon text and icon font is
      /// wrapped in a padded ContentView. Its tap gesture carries BackCommandHandler, built on
      /// dispatch.
      /// </summary>
      private ViewElement BuildTopPanel()
      {
        var tapAttributes = new AttributesBuilder(1);
        tapAttributes.Add<FSharpFunc<Unit, Unit>>(ViewAttributes.CommandAttribKey, new BackCommandHandler(dispatch));
        var gestures = new[]
        {
          ViewElement.Create<TapGestureRecognizer>(new BackTapRecognizerFactory(), new BackTapRecognizerUpdater(), new BackTapRecognizerCreatedHandler(), tapAttributes)
        };

        // Mapping Some(24) always gives Some, so fontSize is never null here. The label builder is
        // sized (2) + 4 = 6, which matches its six Adds. With None it would be 1 + 4 = 5, matching
        // the five Adds left when FontSize is skipped.
        var fontSize = OptionModule.Map<double, InputTypes.FontSize.Value>(new BackFontSizeMapper(), FSharpOption<double>.Some(24d));
        var labelAttributes = new AttributesBuilder((fontSize == null ? 1 : 2) + 4);
        labelAttributes.Add(ViewAttributes.HorizontalOptionsAttribKey, LayoutOptions.Center);
        labelAttributes.Add(ViewAttributes.VerticalOptionsAttribKey, LayoutOptions.Center);
        labelAttributes.Add(ViewAttributes.FontFamilyAttribKey, Icons.arrowLeft.Item2);
        if (fontSize != null)
        {
          labelAttributes.Add(ViewAttributes.FontSizeAttribKey, fontSize.Value);
        }
        // Icons.arrowLeft is a pair: Item1 is the glyph text and Item2 the font family that draws
        // it.
        labelAttributes.Add(ViewAttributes.TextAttribKey, Icons.arrowLeft.Item1);
        labelAttributes.Add(ViewAttributes.TextColorAttribKey, Color.White);
        var arrowLabel = ViewElement.Create<Label>(new BackLabelFactory(), new BackLabelUpdater(), new BackLabelCreatedHandler(), labelAttributes);

        var contentAttributes = new AttributesBuilder(6);
        contentAttributes.Add<FSharpFunc<object, Unit>>(ViewElement.CreatedAttribKey, new BackLabelCreatedCallback());
        contentAttributes.Add(ViewAttributes.GestureRecognizersAttribKey, gestures);
        contentAttributes.Add(ViewAttributes.HorizontalOptionsAttribKey, LayoutOptions.CenterAndExpand);
        contentAttributes.Add(ViewAttributes.VerticalOptionsAttribKey, LayoutOptions.CenterAndExpand);
        contentAttributes.Add(ViewAttributes.PaddingAttribKey, new Thickness(6d));
        contentAttributes.Add(ViewAttributes.ContentAttribKey, arrowLabel);

        // PositionProportional with bounds (0, 0, AutoSize, AutoSize) places the panel at the top
        // left corner at its natural size.
        return ViewElement.Create<ContentView>(new ContentViewFactory(), new ContentViewUpdater(), new ContentViewCreatedHandler(), contentAttributes)
          .WithAttribute(ViewAttributes.LayoutFlagsAttribKey, AbsoluteLayoutFlags.PositionProportional)
          .WithAttribute(ViewAttributes.LayoutBoundsAttribKey, new Rectangle(0d, 0d, AbsoluteLayout.AutoSize, AbsoluteLayout.AutoSize));
      }

      /// <summary>
      /// Grid that fills the whole layout through All flags and bounds 0, 0, 1, 1. Its children
      /// come from ChannelInfoItemsSequence, made into an array by SeqModule.ToArray.
      /// </summary>
      private ViewElement BuildStepGrid()
      {
        var children = SeqModule.ToArray<ViewElement>(new ChannelInfoItemsSequence(model, channelName, channelDescription, channelType, channelLink, null, 0, null));
        // Two Star rows split the grid height equally between them.
        var rows = new[] { InputTypes.Dimension.Star, InputTypes.Dimension.Star };

        var attributes = new AttributesBuilder(2);
        attributes.Add(ViewAttributes.RowDefinitionsAttribKey, rows);
        attributes.Add(ViewAttributes.ChildrenAttribKey, children);

        return ViewElement.Create<Grid>(new GridViewFactory(), new GridViewUpdater(), new GridViewCreatedHandler(), attributes)
          .WithAttribute(ViewAttributes.LayoutFlagsAttribKey, AbsoluteLayoutFlags.All)
          .WithAttribute(ViewAttributes.LayoutBoundsAttribKey, new Rectangle(0d, 0d, 1d, 1d));
      }

      /// <summary>
      /// The same arrow as BuildTopPanel, but it is black and gets no layout bounds, because it
      /// sits inside the header stack. Its tap carries CommandHandlerWithModel, built from model
      /// and dispatch.
      /// </summary>
      private ViewElement BuildChannelTypeBackButton()
      {
        var tapAttributes = new AttributesBuilder(1);
        tapAttributes.Add<FSharpFunc<Unit, Unit>>(ViewAttributes.CommandAttribKey, new CommandHandlerWithModel(model, dispatch));
        var gestures = new[]
        {
          ViewElement.Create<TapGestureRecognizer>(new CopyTapRecognizerFactory(), new CopyTapRecognizerUpdater(), new CopyTapRecognizerCreatedHandler(), tapAttributes)
        };

        var fontSize = OptionModule.Map<double, InputTypes.FontSize.Value>(new CopyFontSizeMapper(), FSharpOption<double>.Some(24d));
        var labelAttributes = new AttributesBuilder((fontSize == null ? 1 : 2) + 4);
        labelAttributes.Add(ViewAttributes.HorizontalOptionsAttribKey, LayoutOptions.Center);
        labelAttributes.Add(ViewAttributes.VerticalOptionsAttribKey, LayoutOptions.Center);
        labelAttributes.Add(ViewAttributes.FontFamilyAttribKey, Icons.arrowLeft.Item2);
        if (fontSize != null)
        {
          labelAttributes.Add(ViewAttributes.FontSizeAttribKey, fontSize.Value);
        }
        labelAttributes.Add(ViewAttributes.TextAttribKey, Icons.arrowLeft.Item1);
        labelAttributes.Add(ViewAttributes.TextColorAttribKey, Color.Black);
        var arrowLabel = ViewElement.Create<Label>(new ChannelTypeLabelFactory(), new ChannelTypeLabelUpdater(), new ChannelTypeLabelCreatedHandler(), labelAttributes);

        var contentAttributes = new AttributesBuilder(6);
        contentAttributes.Add<FSharpFunc<object, Unit>>(ViewElement.CreatedAttribKey, new ChannelTypeLabelCreatedCallback());
        contentAttributes.Add(ViewAttributes.GestureRecognizersAttribKey, gestures);
        contentAttributes.Add(ViewAttributes.HorizontalOptionsAttribKey, LayoutOptions.CenterAndExpand);
        contentAttributes.Add(ViewAttributes.VerticalOptionsAttribKey, LayoutOptions.CenterAndExpand);
        contentAttributes.Add(ViewAttributes.PaddingAttribKey, new Thickness(6d));
        contentAttributes.Add(ViewAttributes.ContentAttribKey, arrowLabel);

        return ViewElement.Create<ContentView>(new ChannelTypeContentViewFactory(), new ChannelTypeContentViewUpdater(), new ChannelTypeContentViewCreatedHandler(), contentAttributes);
      }

      /// <summary>
      /// Grid of eight rows, 0 to 7: header, public choice, private choice, description, link
      /// title, link view, status label and copy link label.
      /// </summary>
      private ViewElement BuildChannelTypeGrid()
      {
        var backButton = BuildChannelTypeBackButton();

        var titleAttributes = new AttributesBuilder(5);
        titleAttributes.Add(ViewAttributes.HorizontalOptionsAttribKey, LayoutOptions.Start);
        titleAttributes.Add(ViewAttributes.MarginAttribKey, new Thickness(26d, 0d, 0d, 0d));
        titleAttributes.Add(ViewAttributes.FontAttributesAttribKey, FontAttributes.Bold);
        titleAttributes.Add(ViewAttributes.FontSizeAttribKey, Fonts.size(20d));
        titleAttributes.Add(ViewAttributes.TextAttribKey, global::Localization.Resources.CreateChannelPage_ChannelType);
        var title = ViewElement.Create<Label>(new ChannelTypeTextLabelFactory(), new ChannelTypeTextLabelUpdater(), new ChannelTypeTextLabelCreatedHandler(), titleAttributes);

        // Horizontal stack with the back button to the left of the bold title. Its 12 unit bottom
        // margin separates it from the type choices below.
        var headerAttributes = new AttributesBuilder(4);
        headerAttributes.Add(ViewAttributes.HorizontalOptionsAttribKey, LayoutOptions.Start);
        headerAttributes.Add(ViewAttributes.MarginAttribKey, new Thickness(0d, 0d, 0d, 12d));
        headerAttributes.Add(ViewAttributes.ChildrenAttribKey, new[] { backButton, title });
        headerAttributes.Add(ViewAttributes.StackLayoutOrientationAttribKey, StackOrientation.Horizontal);
        var header = ViewElement.Create<StackLayout>(new ChannelTypeStackFactory(), new ChannelTypeStackUpdater(), new ChannelTypeStackCreatedHandler(), headerAttributes);

        ViewElement linkView;
        // Public channels get the link view from linkEntry. Every other type gets BuildStatusLabel in
        // row 5.
        if (model.ChannelType.Equals(CreateChannelPage.Type.Public))
        {
          linkView = linkEntry(model, dispatch, null);
        }
        else
        {
          linkView = BuildStatusLabel(model, null);
        }

        // Each element gets its row index here. The indexes match the order of the children given
        // to the grid further down.
        var headerRow = header.WithAttribute(ViewAttributes.RowAttribKey, 0);
        // typeChoice builds one selectable option per type from the same model and dispatch, so
        // the public and private rows differ only in label text and Type value.
        var publicRow = typeChoice(model, dispatch, global::Localization.Resources.CreateChannelPage_Public, CreateChannelPage.Type.Public).WithAttribute(ViewAttributes.RowAttribKey, 1);
        var privateRow = typeChoice(model, dispatch, global::Localization.Resources.CreateChannelPage_Private, CreateChannelPage.Type.Private).WithAttribute(ViewAttributes.RowAttribKey, 2);

        var descriptionAttributes = new AttributesBuilder(5);
        descriptionAttributes.Add(ViewAttributes.MarginAttribKey, new Thickness(0d, 17d, 0d, 0d));
        // Character spacing depends on the platform: 0.4 on Android and -0.88 everywhere else.
        descriptionAttributes.Add(ViewAttributes.CharacterSpacingAttribKey, Runtime.isAndroid ? 0.4 : -0.88);
        descriptionAttributes.Add(ViewAttributes.FontSizeAttribKey, LabelParams.getFontSize(12d, 13d));
        descriptionAttributes.Add(ViewAttributes.TextAttribKey, global::Localization.Resources.CreateChannelPage_ButtonActionDesctiption);
        descriptionAttributes.Add(ViewAttributes.TextColorAttribKey, Colors.basic_dark06);
        var descriptionRow = ViewElement.Create<Label>(new LabelFactory3(), new LabelUpdater3(), new ObjectKeyedNoOpUpdater7(), descriptionAttributes).WithAttribute(ViewAttributes.RowAttribKey, 3);

        var linkTitleAttributes = new AttributesBuilder(4);
        linkTitleAttributes.Add(ViewAttributes.MarginAttribKey, new Thickness(0d, 36d, 0d, 0d));
        linkTitleAttributes.Add(ViewAttributes.FontSizeAttribKey, Fonts.size(12d));
        linkTitleAttributes.Add(ViewAttributes.TextAttribKey, global::Localization.Resources.CreateChannelPage_ChannelLink);
        // The link title is drawn in Colors.basic_dark038 on Android and in plain black on other
        // platforms.
        linkTitleAttributes.Add(ViewAttributes.TextColorAttribKey, Runtime.isAndroid ? Colors.basic_dark038 : Color.Black);
        var linkTitleRow = ViewElement.Create<Label>(new ChannelLinkLabelFactory(), new ChannelLinkLabelUpdater(), new ChannelLinkLabelCreatedHandler(), linkTitleAttributes).WithAttribute(ViewAttributes.RowAttribKey, 4);

        var linkRow = linkView.WithAttribute(ViewAttributes.RowAttribKey, 5);

        var status = model.LinkStatus;
        // While IsCreating is set the label says Checking. Otherwise it shows the text in Url.
        var statusText = status.IsCreating ? global::Localization.Resources.CreateChannelPage_Checking : status.Url;
        // The label stays hidden whenever Url is empty, even while checking, and it never shows
        // for a non public type.
        var statusVisible = status.Url.Length != 0 && model.ChannelType.Equals(CreateChannelPage.Type.Public);
        Color statusColor;
        // IsCreated is tested first, so it turns the label green even when IsCreating is also set.
        if (status.IsCreated)
        {
          statusColor = Color.Green;
        }
        else if (status.IsCreating)
        {
          statusColor = Color.FromHex("8a000000");
        }
        else
        {
          // Any status that is neither created nor creating is drawn in red.
          statusColor = Color.Red;
        }

        var statusAttributes = new AttributesBuilder(7);
        statusAttributes.Add(ViewAttributes.IsVisibleAttribKey, statusVisible);
        statusAttributes.Add(ViewAttributes.HorizontalOptionsAttribKey, LayoutOptions.Start);
        statusAttributes.Add(ViewAttributes.MarginAttribKey, new Thickness(0d, 0d, 0d, 0d));
        statusAttributes.Add(ViewAttributes.VerticalOptionsAttribKey, LayoutOptions.Center);
        statusAttributes.Add(ViewAttributes.FontSizeAttribKey, Fonts.size(12d));
        statusAttributes.Add(ViewAttributes.TextAttribKey, statusText);
        statusAttributes.Add(ViewAttributes.TextColorAttribKey, statusColor);
        var statusRow = ViewElement.Create<Label>(new CopyLinkLabelFactory(), new CopyLinkLabelUpdater(), new CopyLinkLabelCreatedHandler(), statusAttributes).WithAttribute(ViewAttributes.RowAttribKey, 6);

        // The copy label's gesture recognizers come from ChannelLinkSequence over link and are
        // copied into an array.
        var copyGestures = SeqModule.ToArray<ViewElement>(new ChannelLinkSequence(link, 0, null));
        var copyAttributes = new AttributesBuilder(5);
        copyAttributes.Add(ViewAttributes.GestureRecognizersAttribKey, copyGestures);
        copyAttributes.Add(ViewAttributes.MarginAttribKey, new Thickness(0d, 28d, 0d, 0d));
        copyAttributes.Add(ViewAttributes.FontSizeAttribKey, Fonts.size(16d));
        copyAttributes.Add(ViewAttributes.TextAttribKey, global::Localization.Resources.CreateChannelPage_CopyLink);
        copyAttributes.Add(ViewAttributes.TextColorAttribKey, Color.Black);
        var copyRow = ViewElement.Create<Label>(new LabelFactory6(), new LabelUpdater6(), new ObjectKeyedNoOpUpdater10(), copyAttributes).WithAttribute(ViewAttributes.RowAttribKey, 7);

        // All eight rows are Auto, so each row is as tall as its content and no row is stretched
        // to fill leftover space.
        var rows = new[]
        {
          InputTypes.Dimension.Auto, InputTypes.Dimension.Auto, InputTypes.Dimension.Auto, InputTypes.Dimension.Auto,
          InputTypes.Dimension.Auto, InputTypes.Dimension.Auto, InputTypes.Dimension.Auto, InputTypes.Dimension.Auto
        };

        var gridAttributes = new AttributesBuilder(5);
        gridAttributes.Add(ViewAttributes.HorizontalOptionsAttribKey, LayoutOptions.FillAndExpand);
        gridAttributes.Add(ViewAttributes.MarginAttribKey, new Thickness(16d, 19d, 0d, 0d));
        gridAttributes.Add(ViewAttributes.VerticalOptionsAttribKey, LayoutOptions.FillAndExpand);
        gridAttributes.Add(ViewAttributes.RowDefinitionsAttribKey, rows);
        gridAttributes.Add(ViewAttributes.ChildrenAttribKey, new[] { headerRow, publicRow, privateRow, descriptionRow, linkTitleRow, linkRow, statusRow, copyRow });

        // Like the step grid, this grid covers the whole layout with All flags and bounds 0, 0, 1,
        // 1.
        return ViewElement.Create<Grid>(new GridFactory(), new GridUpdater(), new GridAttachedPropertiesUpdater(), gridAttributes)
          .WithAttribute(ViewAttributes.LayoutFlagsAttribKey, AbsoluteLayoutFlags.All)
          .WithAttribute(ViewAttributes.LayoutBoundsAttribKey, new Rectangle(0d, 0d, 1d, 1d));
      }

      /// <summary>
      /// The overlay covers the whole layout and shows only while model.IsBusy is set. It is black at
      /// opacity 0.5, so it dims the content under it.
      /// </summary>
      private ViewElement BuildOverlay()
      {
        var attributes = new AttributesBuilder(3);
        attributes.Add(ViewAttributes.IsVisibleAttribKey, model.IsBusy);
        attributes.Add(ViewAttributes.OpacityAttribKey, 0.5);
        attributes.Add(ViewAttributes.ColorAttribKey, Color.Black);

        return ViewElement.Create<BoxView>(new BoxViewFactory(), new BoxViewUpdater(), new ObjectKeyedNoOpUpdater11(), attributes)
          .WithAttribute(ViewAttributes.LayoutFlagsAttribKey, AbsoluteLayoutFlags.All)
          .WithAttribute(ViewAttributes.LayoutBoundsAttribKey, new Rectangle(0d, 0d, 1d, 1d));
      }

      /// <summary>
      /// The spinner follows the same IsBusy flag as the overlay. It is centered because
      /// PositionProportional at 0.5, 0.5 with AutoSize places it in the middle at its natural
      /// size.
      /// </summary>
      private ViewElement BuildLoadingIndicator()
      {
        var attributes = new AttributesBuilder(3);
        attributes.Add(ViewAttributes.IsVisibleAttribKey, model.IsBusy);
        attributes.Add(ViewAttributes.ColorAttribKey, Colors.marigold);
        // IsRunning is always true, so whether the spinner shows depends on IsVisible alone.
        attributes.Add(ViewAttributes.IsRunningAttribKey, true);

        return ViewElement.Create<ActivityIndicator>(new ActivityIndicatorFactory(), new ActivityIndicatorUpdater(), new LoadingIndicatorCreatedHandler(), attributes)
          .WithAttribute(ViewAttributes.LayoutFlagsAttribKey, AbsoluteLayoutFlags.PositionProportional)
          .WithAttribute(ViewAttributes.LayoutBoundsAttribKey, new Rectangle(0.5, 0.5, AbsoluteLayout.AutoSize, AbsoluteLayout.AutoSize));
      }
    }
  }
}

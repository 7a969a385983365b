/*
 * Builds the share extension's chat-selection page as a Fabulous view tree, from a model that must
 * be in the Selecting case. The header, peer list, comment field and cancel button are each built
 * as a ViewElement from an AttributesBuilder. They are then passed, together with a flag saying
 * whether any peer is selected, to ChatRowsEnumerable, which yields the page rows.
 * RowDimensionsEnumerable gets the same flag, so the row sizes match those rows. dispatch is
 * handed to every handler, so taps and text edits become Messages, and the result is wrapped in a
 * padded ContentView.
 */
using Fabulous;
using Fabulous.XamarinForms;
using Messenger.Xamarin.Effects;
using Messenger.Xamarin.InputField;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Xamarin.Forms;
using Dimension = Fabulous.XamarinForms.InputTypes.Dimension;
using View = Xamarin.Forms.View;

namespace Messenger.ShareExtension;

public static partial class App
{
    /// <summary>
    /// The Unit argument is never read; the page depends only on model and dispatch.
    /// </summary>
    internal static ViewElement BuildSharePage(Model model, FSharpFunc<Message, Unit> dispatch, Unit unitVar)
    {
        // The cast through object throws InvalidCastException unless the model is the Selecting
        // case, so callers must only use this page in that state.
        var selecting = (Model.Selecting)(object)model;
        var selectingModel = selecting.item;

        // Search button in the header
        var searchGlyph = Icons.selveliaSearch.Item1;
        // Item1 of the icon tuple is used as the label text and Item2 as its font family.
        var searchFontFamily = Icons.selveliaSearch.Item2;
        var searchFontSize = Fonts.size(22d);

        // Each builder's capacity matches the number of Add calls made on it; the tap builder
        // holds only the command.
        var tapAttributes = new AttributesBuilder(1);
        // The tap command is a SendCommandHandler that holds dispatch, so a tap on the search
        // glyph reaches the update loop through that handler.
        tapAttributes.Add<FSharpFunc<Unit, Unit>>(ViewAttributes.CommandAttribKey, new SendCommandHandler(dispatch));
        // A one-element F# list, turned into an array when it is stored as the label's gesture
        // recognizers.
        var gestureRecognizers = FSharpList<ViewElement>.Cons(
            ViewElement.Create<TapGestureRecognizer>(new TapGestureRecognizerCreator(), new TapGestureRecognizerUpdater(), new TapGestureRecognizerApplier(), tapAttributes),
            FSharpList<ViewElement>.Empty);

        var searchAttributes = new AttributesBuilder(9);
        searchAttributes.Add(ViewAttributes.GestureRecognizersAttribKey, ArrayModule.OfList(gestureRecognizers));
        searchAttributes.Add(ViewAttributes.HorizontalOptionsAttribKey, LayoutOptions.Start);
        searchAttributes.Add(ViewAttributes.FontFamilyAttribKey, searchFontFamily);
        searchAttributes.Add(ViewAttributes.FontSizeAttribKey, searchFontSize);
        searchAttributes.Add(ViewAttributes.HorizontalTextAlignmentAttribKey, TextAlignment.Start);
        // Two-value Thickness: 16 horizontally and 16 vertically.
        searchAttributes.Add(ViewAttributes.PaddingAttribKey, new global::Xamarin.Forms.Thickness(16d, 16d));
        searchAttributes.Add(ViewAttributes.TextAttribKey, searchGlyph);
        searchAttributes.Add(ViewAttributes.TextColorAttribKey, Colors.sea_green);
        searchAttributes.Add(ViewAttributes.VerticalTextAlignmentAttribKey, TextAlignment.Center);
        // The search control is a tappable Label showing a font glyph, not a Button.
        var searchButton = ViewElement.Create<Label>(new LabelCreator(), new LabelUpdater(), new LabelApplier(), searchAttributes);

        // "Send" label
        var sendAttributes = new AttributesBuilder(6);
        sendAttributes.Add(ViewAttributes.FontAttributesAttribKey, FontAttributes.Bold);
        sendAttributes.Add(ViewAttributes.FontSizeAttribKey, Fonts.size(17d));
        sendAttributes.Add(ViewAttributes.HorizontalTextAlignmentAttribKey, TextAlignment.Center);
        sendAttributes.Add(ViewAttributes.TextAttribKey, global::Localization.Resources.SharePage_Send);
        sendAttributes.Add(ViewAttributes.TextColorAttribKey, Theme.themedBlackOrWhiteColor);
        sendAttributes.Add(ViewAttributes.VerticalTextAlignmentAttribKey, TextAlignment.Center);
        var sendLabel = ViewElement.Create<Label>(new SendLabelCreator(), new SendLabelUpdater(), new SendLabelApplier(), sendAttributes);

        // "Choose chats" label
        var chooseChatsAttributes = new AttributesBuilder(6);
        chooseChatsAttributes.Add(ViewAttributes.HorizontalOptionsAttribKey, LayoutOptions.FillAndExpand);
        chooseChatsAttributes.Add(ViewAttributes.FontSizeAttribKey, Fonts.size(12d));
        chooseChatsAttributes.Add(ViewAttributes.HorizontalTextAlignmentAttribKey, TextAlignment.Center);
        chooseChatsAttributes.Add(ViewAttributes.TextAttribKey, global::Localization.Resources.SharePage_ChooseChats);
        chooseChatsAttributes.Add(ViewAttributes.TextColorAttribKey, Color.LightGray);
        chooseChatsAttributes.Add(ViewAttributes.VerticalTextAlignmentAttribKey, TextAlignment.Center);
        var chooseChatsLabel = ViewElement.Create<Label>(new ChooseChatsLabelCreator(), new ChooseChatsLabelUpdater(), new ChooseChatsLabelApplier(), chooseChatsAttributes);

        var selectionAttributes = new AttributesBuilder(4);
        // The key gives this stack a stable identity, so Fabulous can match it to the same element
        // between renders instead of recreating it.
        selectionAttributes.Add(ViewElement.KeyAttribKey, "selection_model");
        selectionAttributes.Add(ViewAttributes.ChildrenAttribKey, ArrayModule.OfList(FSharpList<ViewElement>.Cons(sendLabel, FSharpList<ViewElement>.Cons(chooseChatsLabel, FSharpList<ViewElement>.Empty))));
        selectionAttributes.Add(ViewAttributes.StackLayoutOrientationAttribKey, StackOrientation.Vertical);
        selectionAttributes.Add(ViewAttributes.SpacingAttribKey, 2d);
        var selectionStack = ViewElement.Create<StackLayout>(new StackLayoutCreator(), new StackLayoutUpdater(), new StackLayoutApplier(), selectionAttributes);

        // Header grid
        var headerChildren = FSharpList<ViewElement>.Cons(searchButton, FSharpList<ViewElement>.Cons(selectionStack.WithAttribute(ViewAttributes.ColumnAttribKey, 1), FSharpList<ViewElement>.Empty));
        // Star, Auto, Star columns: the search glyph sits in column 0, and the selection stack
        // sits in the auto-sized column 1 between two equal star columns.
        var headerColumns = FSharpList<Dimension>.Cons(Dimension.Star, FSharpList<Dimension>.Cons(Dimension.Auto, FSharpList<Dimension>.Cons(Dimension.Star, FSharpList<Dimension>.Empty)));
        var headerAttributes = new AttributesBuilder(2);
        headerAttributes.Add(ViewAttributes.ColumnDefinitionsAttribKey, ArrayModule.OfList(headerColumns));
        headerAttributes.Add(ViewAttributes.ChildrenAttribKey, ArrayModule.OfList(headerChildren));
        var header = ViewElement.Create<Grid>(new GridCreator(), new GridUpdater(), new GridApplier(), headerAttributes);

        // Chosen chats
        var peersScroll = scrollViewForPeers("Main", selectingModel.Common, dispatch, ListModule.Truncate(40, selectingModel.Common.PeerIds));
        // The scroll view is wrapped twice: the inner wrap has zero thickness and the themed
        // background, and the outer wrap has a bottom thickness of 1 in commentBackgroundColor.
        var peersPanel = CreatePaddedColor(new global::Xamarin.Forms.Thickness(0d), Theme.themedWhiteOrBlackColor).Invoke(peersScroll);
        var peersSection = CreatePaddedColor(new global::Xamarin.Forms.Thickness(0d, 0d, 0d, 1d), Colors.commentBackgroundColor).Invoke(peersPanel);

        // Comment field
        var inputAttributes = new AttributesBuilder(9);
        inputAttributes.Add(ViewAttributes.BackgroundColorAttribKey, Colors.commentBackgroundColor);
        inputAttributes.Add(ViewAttributes.FlowDirectionAttribKey, Local.flowDirection);
        inputAttributes.Add(ViewAttributes.MarginAttribKey, new global::Xamarin.Forms.Thickness(0d, 8d));
        inputAttributes.Add(ViewAttributes.PlaceholderAttribKey, global::Localization.Resources.SharePage_SendComment);
        inputAttributes.Add(ViewAttributes.PlaceholderColorAttribKey, Colors.darkGray);
        inputAttributes.Add(ViewAttributes.TextColorAttribKey, Color.Black);
        // TextChangedHandler's Invoke is wrapped in a standard EventHandler delegate, so each text
        // change goes to dispatch.
        inputAttributes.Add(ViewAttributes.TextChangedAttribKey, new System.EventHandler<TextChangedEventArgs>(new TextChangedHandler(dispatch).Invoke));
        inputAttributes.Add(ViewAttributes.HorizontalTextAlignmentAttribKey, TextAlignment.Center);
        new OptionalDoubleApplier(inputAttributes).Invoke(8d);

        // The input field is placed in grid row 2 of the page grid.
        var inputField = ViewElement.Create<InputFieldControl>(new InputFieldCreator(), new InputFieldUpdater(), CreateScalarAttacher<object>(), inputAttributes)
            .WithAttribute(ViewAttributes.RowAttribKey, 2);
        // When PlaceholderText is Some, the mapper builds a view from that text and inputField;
        // when it is None, the plain inputField is used.
        var commentView = OptionModule.DefaultValue(inputField, OptionModule.Map<string, ViewElement>(new PlaceholderViewMapper(inputField), selectingModel.Common.PlaceholderText));

        var cancel = cancelButton(dispatch);
        // True once at least one peer is selected. The same value drives both the row contents and
        // the row sizes, so they stay aligned.
        var hasSelection = selectingModel.Common.SelectedPeers.Count > 0;
        // The enumerable is materialized into an F# list once, before it is stored as the grid's
        // children.
        var rows = SeqModule.ToList<ViewElement>(new ChatRowsEnumerable(dispatch, selectingModel, header, peersSection, commentView, cancel, hasSelection, 0, null));

        // Page grid
        var columns = FSharpList<Dimension>.Cons(Dimension.Star, FSharpList<Dimension>.Empty);
        // The keyboard margin effect is attached to the page grid, not to the input field.
        var effects = FSharpList<ViewElement>.Cons(
            ViewElement.Create<KeyboardMarginEffectRouter>(new KeyboardMarginRouterCreator(), new KeyboardMarginRouterApplier(), CreateEffectAttacher<object>(), new AttributesBuilder(0)),
            FSharpList<ViewElement>.Empty);
        // The row definitions come from the same hasSelection flag, so their count matches the
        // rows built above.
        var rowDimensions = SeqModule.ToList<Dimension>(new RowDimensionsEnumerable(hasSelection, 0, null));

        var gridAttributes = new AttributesBuilder(5);
        // A stable key for the page grid, used by Fabulous when it diffs renders.
        gridAttributes.Add(ViewElement.KeyAttribKey, "peer_view");
        gridAttributes.Add(ViewAttributes.EffectsAttribKey, ArrayModule.OfList(effects));
        gridAttributes.Add(ViewAttributes.ColumnDefinitionsAttribKey, ArrayModule.OfList(columns));
        gridAttributes.Add(ViewAttributes.RowDefinitionsAttribKey, ArrayModule.OfList(rowDimensions));
        gridAttributes.Add(ViewAttributes.ChildrenAttribKey, ArrayModule.OfList(rows));
        var peerGrid = ViewElement.Create<Grid>(new PeerGridCreator(), new PeerGridUpdater(), new PeerGridApplier(), gridAttributes);

        // The 16-unit padding on all sides is passed through safePadding together with the model's
        // ApplySafeArea flag.
        var padding = SafeArea.safePadding(new global::Xamarin.Forms.Thickness(16d), selectingModel.Common.ApplySafeArea);
        var contentAttributes = new AttributesBuilder(3);
        contentAttributes.Add(ViewAttributes.BackgroundColorAttribKey, Theme.themedWhiteOrBlackColor);
        contentAttributes.Add(ViewAttributes.PaddingAttribKey, padding);
        contentAttributes.Add(ViewAttributes.ContentAttribKey, peerGrid);
        // The root ContentView gives the whole page the themed background behind the padded grid.
        return ViewElement.Create<ContentView>(new ContentViewCreator(), new ContentViewUpdater(), new ContentViewApplier(), contentAttributes);
    }
}

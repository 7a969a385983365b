/*
 * Builds a Fabulous view description of a search bar: a grid with one row list and two columns,
 * holding an extended search bar and a cancel label. The column layout, the cancel glyph or text
 * and the margins are chosen from the platform and from whether the search status is disabled.
 * Typing dispatches an Enabled status carrying the new text, built through the caller's message
 * factory. Tapping the cancel label dispatches Disabled through the same factory. Every optional
 * argument falls back to a default, and each child key is derived from the caller's key.
 */
namespace Messenger.SharedControls
{
	using System;
	using System.Linq;
	using Fabulous;
	using Fabulous.XamarinForms;
	using static Fabulous.XamarinForms.InputTypes;
	using Messenger.Models.ChatsInfoPage;
	using global::Xamarin.Forms;
	using global::Localization;
	using Messenger.Xamarin;
	using Microsoft.FSharp.Collections;
	using Microsoft.FSharp.Core;
	using Messenger.Xamarin.ExtendedSearchBar;

	[Serializable]
	public partial class SearchBar
	{
		// The bar's default row height (47 on iOS, 40 elsewhere) and corner radius.
		internal static double defaultHeight => Runtime.isiOS ? 47d : 40d;

		internal static double defaultCornerRadius => 7d;

		/// <summary>
		/// Returns a new element tree on each call, so the caller's model (searchStatus,
		/// searchPattern) alone decides what is shown. An F# None optional argument arrives as
		/// null, which is why the effects check below compares with null.
		/// </summary>
		public static ViewElement DrawSearchBar<TMessage>(FSharpFunc<TMessage, Unit> dispatch, SearchStatus searchStatus, string searchPattern,
			FSharpFunc<SearchStatus, TMessage> updateSearchStatusMessage, FSharpFunc<Unit, Unit> focused,
			string key, [OptionalArgument] FSharpOption<double> cornerRadius,
			[OptionalArgument] FSharpOption<string> placeholder,
			[OptionalArgument] FSharpOption<FSharpFunc<Unit, Unit>> unfocused,
			[OptionalArgument] FSharpOption<FSharpList<ViewElement>> searchBarEffects,
			[OptionalArgument] FSharpOption<double> sideMargin,
			[OptionalArgument] FSharpOption<bool> adjustMarginOnStatusChange,
			[OptionalArgument] FSharpOption<double> height,
			[OptionalArgument] FSharpOption<global::Xamarin.Forms.Color> placeholderColor,
			[OptionalArgument] FSharpOption<global::Xamarin.Forms.Color> backgroundColor,
			[OptionalArgument] FSharpOption<global::Xamarin.Forms.Color> textColor,
			[OptionalArgument] FSharpOption<global::Xamarin.Forms.Color> cornerColor)
		{
			// DefaultWith takes a thunk, so the localized search text is only read when no
			// placeholder was passed.
			var defaultPlaceholder =
				OptionModule.DefaultWith(FuncConvert.FromFunc(() => Resources.ChatsInfoPage_Search), placeholder);
			var defaultPlaceholderColor = OptionModule.DefaultValue(Colors.darkGray, placeholderColor);
			var defaultBackgroundColor = OptionModule.DefaultValue(Colors.searchBackground, backgroundColor);
			var defaultCornerColor = OptionModule.DefaultValue(global::Xamarin.Forms.Color.White, cornerColor);
			var defaultTextColor = OptionModule.DefaultValue(global::Xamarin.Forms.Color.Black, textColor);
			var defaultAdjustMarginOnChange = OptionModule.DefaultValue(true, adjustMarginOnStatusChange);
			// A supplied height is mapped through one closure, and when it is absent another
			// closure provides the value. The result is later turned into an array and used as the
			// grid's row definitions.
			var defaultHeight = OptionModule.DefaultWith(new global::App.Layout.SearchBarClosures.DefaultRowDefinitionsProvider(),
				OptionModule.Map(new global::App.Layout.SearchBarClosures.HeightToRowDefinitions(), height));
			var defaultCornerRadius = OptionModule.DefaultWith(new global::App.Layout.SearchBarClosures.DefaultCornerRadiusProvider(), cornerRadius);
			string cancelButtonText, buttonFont;
			double buttonFontSize;
			global::Xamarin.Forms.Color buttonTextColor;
			// On Android the cancel control shows the arrow-left icon, with Item1 as its text and
			// Item2 as its font, at size 24. Other platforms show the localized Cancel word at
			// size 17 in the main font.
			if (Runtime.isAndroid)
			{
				cancelButtonText = Icons.arrowLeft.Item1;
				buttonFont = Icons.arrowLeft.Item2;
				buttonFontSize = 24;
				buttonTextColor = Colors.darkGray;
			}
			else
			{
				cancelButtonText = Resources.ChatsInfoPage_Cancel;
				buttonFont = global::Messenger.Fonts.mainRegular;
				buttonFontSize = 17;
				buttonTextColor = Colors.selveliaGreen;
			}
			
			bool isCancelButtonVisible;
			int searchIconColumn, cancellButtonRow;
			FSharpList<Dimension> columnDefinitionsCollection;
			global::Xamarin.Forms.LayoutOptions searchIconAlignment;
			// Three layouts follow. Disabled has columns Star and Auto with the cancel label
			// hidden. Enabled on Android has columns of 30 and Star, with the back arrow in column
			// 0 and the bar in column 1. Any other enabled case has columns of Star and 67, with
			// the bar in column 0. cancellButtonRow is used as a column index when the children
			// are placed.
			if (searchStatus.IsDisabled)
			{
				isCancelButtonVisible = false;
				searchIconColumn = 0;
				cancellButtonRow = 1;
				columnDefinitionsCollection = FSharpList<Dimension>.Cons(Dimension.Star,
					FSharpList<Dimension>.Cons(Dimension.Auto, FSharpList<Dimension>.Empty));
				searchIconAlignment = global::Xamarin.Forms.LayoutOptions.Fill;
			}
			else if (Runtime.isAndroid)
			{
				isCancelButtonVisible = true;
				cancellButtonRow = 0;
				searchIconColumn = 1;
				columnDefinitionsCollection = FSharpList<Dimension>.Cons(Dimension.NewAbsolute(30),
					FSharpList<Dimension>.Cons(Dimension.Star, FSharpList<Dimension>.Empty));
				searchIconAlignment = global::Xamarin.Forms.LayoutOptions.StartAndExpand;
			}
			else
			{
				isCancelButtonVisible = true;
				searchIconColumn = 0;
				cancellButtonRow = 1;
				columnDefinitionsCollection = FSharpList<Dimension>.Cons(Dimension.Star,
					FSharpList<Dimension>.Cons(Dimension.NewAbsolute(67), FSharpList<Dimension>.Empty));
				searchIconAlignment = global::Xamarin.Forms.LayoutOptions.EndAndExpand;
			}

			// The capacity matches the number of Add calls: 17 fixed attributes, plus 1 when
			// effects are given, for 18.
			var searchBarAttributes = new AttributesBuilder(searchBarEffects == null ? 17 : 18);
			// A key of "chats" gives "chats_search_bar", so several bars on one page keep distinct
			// keys.
			searchBarAttributes.Add(ViewElement.KeyAttribKey, $"{key}_search_bar");
			if (searchBarEffects != null)
			{
				searchBarAttributes.Add(ViewAttributes.EffectsAttribKey, searchBarEffects.Value.ToArray());
			}
			searchBarAttributes.Add(ViewAttributes.BackgroundColorAttribKey, defaultBackgroundColor);
			searchBarAttributes.Add(ViewAttributes.FlowDirectionAttribKey, Local.flowDirection);
			// The focused callback is always invoked with the unit value. The unfocused one is
			// optional, and Iterate calls it only when it is Some.
			searchBarAttributes.Add(ViewAttributes.VisualElementFocusedAttribKey,
				new EventHandler<FocusEventArgs>((_, args) => focused.Invoke(null)));
			searchBarAttributes.Add(ViewAttributes.VisualElementUnfocusedAttribKey,
				new EventHandler<FocusEventArgs>((_, args) =>
					OptionModule.Iterate(FuncConvert.FromAction<FSharpFunc<Unit, Unit>>(handler => handler.Invoke(null)), unfocused)));
			searchBarAttributes.Add(ViewAttributes.HorizontalOptionsAttribKey, global::Xamarin.Forms.LayoutOptions.FillAndExpand);
			searchBarAttributes.Add(ViewAttributes.MarginAttribKey, new global::Xamarin.Forms.Thickness(0));
			searchBarAttributes.Add(ViewAttributes.VerticalOptionsAttribKey, global::Xamarin.Forms.LayoutOptions.Start);
			searchBarAttributes.Add(ViewAttributes.PlaceholderAttribKey, defaultPlaceholder);
			searchBarAttributes.Add(ViewAttributes.PlaceholderColorAttribKey, defaultPlaceholderColor);
			searchBarAttributes.Add(ViewAttributes.TextAttribKey, searchPattern);
			searchBarAttributes.Add(ViewAttributes.TextColorAttribKey, defaultTextColor);
			// Every text change dispatches Enabled with the new text, even when the status was
			// Disabled, so typing also re-enables search.
			searchBarAttributes.Add(ViewAttributes.TextChangedAttribKey,
				new EventHandler<TextChangedEventArgs>((sender, args) =>
					dispatch.Invoke(updateSearchStatusMessage.Invoke(SearchStatus.NewEnabled(args.NewTextValue)))));
			searchBarAttributes.Add(ViewAttributes.FontFamilyAttribKey, global::Messenger.Fonts.mainRegular);
			searchBarAttributes.Add(ViewAttributes.FontSizeAttribKey, Fonts.size(17));
			searchBarAttributes.Add(global::Fabulous.Messenger.ExtendedSearchBar.SearchBarExtensions.CornerRadiusAttribKey, defaultCornerRadius);
			searchBarAttributes.Add(global::Fabulous.Messenger.ExtendedSearchBar.SearchBarExtensions.CornerColorAttribKey, defaultCornerColor);

			// The constructor, the updater and the attached-property updater let Fabulous create
			// the extended search bar once and then apply only the attributes that differ between
			// renders.
			var searchBar = ViewElement.Create(
				FuncConvert.FromFunc(() => new SearchBarMessage()),
				FuncConvert.FromAction<FSharpValueOption<ViewElement>, ViewElement, SearchBarMessage>(
					(previous, current, target) => new global::Fabulous.Messenger.ExtendedSearchBar.SearchBarExtensions.SearchBarUpdater().Invoke(previous, current, target)),
				FuncConvert.FromAction<int, FSharpValueOption<ViewElement>, ViewElement, object>(
					(property, previous, current, target) => ViewBuilders.UpdateSearchBarAttachedProperties(property, previous, current, target)),
				searchBarAttributes);

			// The only attribute is the command. A tap dispatches Disabled, which on the next
			// render hides the label and returns the grid to the disabled layout.
			var cancelTapAttributes = new AttributesBuilder(1);
			cancelTapAttributes.Add(ViewAttributes.CommandAttribKey,
				FuncConvert.FromAction(() => dispatch.Invoke(updateSearchStatusMessage.Invoke(SearchStatus.Disabled))));
			var cancelTapGestures = FSharpList<ViewElement>.Cons(ViewElement.Create(
				FuncConvert.FromFunc(() => ViewBuilders.CreateTapGestureRecognizer()),
				FuncConvert.FromAction<FSharpValueOption<ViewElement>, ViewElement, TapGestureRecognizer>(
					(previous, current, target) => ViewBuilders.UpdateTapGestureRecognizer(previous, current, target)),
				FuncConvert.FromAction<int, FSharpValueOption<ViewElement>, ViewElement, object>(
					(property, previous, current, target) => ViewBuilders.UpdateTapGestureRecognizerAttachedProperties(property, previous, current, target)),
				cancelTapAttributes), FSharpList<ViewElement>.Empty);

			// This holds ten attributes, matching the ten Add calls below.
			var cancelButtonAttributes = new AttributesBuilder(10);
			cancelButtonAttributes.Add(ViewElement.KeyAttribKey, $"{key}_search_cancel_button");
			cancelButtonAttributes.Add(ViewAttributes.IsVisibleAttribKey, isCancelButtonVisible);
			cancelButtonAttributes.Add(ViewAttributes.GestureRecognizersAttribKey, cancelTapGestures.ToArray());
			cancelButtonAttributes.Add(ViewAttributes.HorizontalOptionsAttribKey, searchIconAlignment);
			cancelButtonAttributes.Add(ViewAttributes.VerticalOptionsAttribKey, global::Xamarin.Forms.LayoutOptions.CenterAndExpand);
			cancelButtonAttributes.Add(ViewAttributes.FontFamilyAttribKey, buttonFont);
			cancelButtonAttributes.Add(ViewAttributes.FontSizeAttribKey, Fonts.size(buttonFontSize));
			// The top padding is 4 on iOS and 8 elsewhere. The right padding is 12 and the bottom
			// padding is 4.
			cancelButtonAttributes.Add(ViewAttributes.PaddingAttribKey,
				new global::Xamarin.Forms.Thickness(0, Runtime.isiOS ? 4 : 8, 12, 4));
			cancelButtonAttributes.Add(ViewAttributes.TextAttribKey, cancelButtonText);
			cancelButtonAttributes.Add(ViewAttributes.TextColorAttribKey, buttonTextColor);

			// The cancel control is a Label that reacts only through the tap gesture added above,
			// not a Button.
			var cancelButton = ViewElement.Create(
				FuncConvert.FromFunc(() => ViewBuilders.CreateLabel()),
				FuncConvert.FromAction<FSharpValueOption<ViewElement>, ViewElement, Label>(
					(previous, current, target) => ViewBuilders.UpdateLabel(previous, current, target)),
				FuncConvert.FromAction<int, FSharpValueOption<ViewElement>, ViewElement, object>(
					(property, previous, current, target) => ViewBuilders.UpdateLabelAttachedProperties(property, previous, current, target)),
				cancelButtonAttributes);

			// Placement example for Android while enabled: the search bar goes to column 1 and the
			// arrow label to column 0. For the disabled case the bar takes column 0 and the hidden
			// label column 1.
			var searchBarElements = FSharpList<ViewElement>.Cons(
				ViewElementExtensions.column(searchIconColumn, ViewElementExtensions.padding(new global::Xamarin.Forms.Thickness(0), searchBar)),
				FSharpList<ViewElement>.Cons(
					ViewElementExtensions.column(cancellButtonRow, cancelButton),
					FSharpList<ViewElement>.Empty));

			var defaultHorizonantalAlignment = global::Xamarin.Forms.LayoutOptions.FillAndExpand;
			// The left and right margins default to 16 when no side margin is given.
			var defaultSearchBarMargin =
				OptionModule.DefaultWith(FuncConvert.FromFunc(() => 16.0), sideMargin);
			// A disabled bar, or one with margin adjustment turned off, gets a top margin of 18.
			// An enabled bar gets 0 on iOS and 12 elsewhere. For example, an enabled bar on
			// Android with the defaults gets a margin of 16,12,16,0.
			var searchBarMargin = searchStatus.Equals(SearchStatus.Disabled) || !defaultAdjustMarginOnChange
				? new global::Xamarin.Forms.Thickness(left: defaultSearchBarMargin, top: 18, right: defaultSearchBarMargin, bottom: 0)
				: new global::Xamarin.Forms.Thickness(left: defaultSearchBarMargin, top: Runtime.isiOS ? 0 : 12, right: defaultSearchBarMargin, bottom: 0);

			// This holds eight attributes, matching the eight Add calls below.
			var gridAttributes = new AttributesBuilder(8);
			gridAttributes.Add(ViewElement.KeyAttribKey, $"{key}_parent_grid");
			gridAttributes.Add(ViewAttributes.HorizontalOptionsAttribKey, defaultHorizonantalAlignment);
			gridAttributes.Add(ViewAttributes.MarginAttribKey, searchBarMargin);
			gridAttributes.Add(ViewAttributes.PaddingAttribKey, new global::Xamarin.Forms.Thickness(0));
			gridAttributes.Add(ViewAttributes.ColumnDefinitionsAttribKey, columnDefinitionsCollection.ToArray());
			// With no column spacing, the 30 and 67 absolute columns are exactly the width left
			// for the cancel label next to the star column.
			gridAttributes.Add(ViewAttributes.ColumnSpacingAttribKey, 0.0);
			gridAttributes.Add(ViewAttributes.RowDefinitionsAttribKey, defaultHeight.ToArray());
			gridAttributes.Add(ViewAttributes.ChildrenAttribKey, searchBarElements.ToArray());

			// The grid is the root that is returned. The caller's key, with "_parent_grid"
			// appended, lets Fabulous match it across renders.
			return ViewElement.Create(
				FuncConvert.FromFunc(() => ViewBuilders.CreateGrid()),
				FuncConvert.FromAction<FSharpValueOption<ViewElement>, ViewElement, Grid>(
					(previous, current, target) => ViewBuilders.UpdateGrid(previous, current, target)),
				FuncConvert.FromAction<int, FSharpValueOption<ViewElement>, ViewElement, object>(
					(property, previous, current, target) => ViewBuilders.UpdateGridAttachedProperties(property, previous, current, target)),
				gridAttributes);
		}
	}
}

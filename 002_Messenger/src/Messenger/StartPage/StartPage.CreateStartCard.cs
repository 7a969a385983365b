/*
 * Builds the Fabulous view tree for one start-page card: an icon area, a bold header and a wrapped
 * description stacked in a four-row grid. Each element's typed attribute values are collected in
 * an AttributesBuilder, which is passed with that element's own factory, updater and reconciler to
 * ViewElement.Create. The three children are then placed in the card grid by row index. A tap on
 * the icon area sends a message through the given dispatch function. Platform checks change the
 * header's letter spacing and, on iOS, the grid's top padding.
 */
using Fabulous;
using Fabulous.XamarinForms;
using Microsoft.FSharp.Core;
using Xamarin.Forms;

namespace Messenger.StartPage {
	public static partial class StartPage {

		internal static ViewElement CreateStartCard (FSharpFunc<Models.Message, Unit> dispatch, string header, string description, string image) {
			var icon = getIcon (image);

			// Each builder's capacity equals the number of Add calls that follow it: 1 here, then
			// 4, 9, 10, and 5 or 6 for the grid. Keep it in step when adding or removing an
			// attribute.
			var tapAttributes = new AttributesBuilder (1);
			// The command is a DispatchCommand built from dispatch, which is how a tap reaches the
			// message loop.
			tapAttributes.Add<FSharpFunc<Unit, Unit>> (ViewAttributes.CommandAttribKey, new DispatchCommand (dispatch));
			var tapGesture = ViewElement.Create<TapGestureRecognizer> (
				new TapGestureRecognizerFactory (),
				new TapGestureRecognizerUpdater (),
				new TapGestureRecognizerReconciler (),
				tapAttributes);

			var layoutAttributes = new AttributesBuilder (4);
			// The gesture is attached only to the icon layout, so taps on the header or
			// description labels do not go through it.
			layoutAttributes.Add<ViewElement[]> (ViewAttributes.GestureRecognizersAttribKey, new [] { tapGesture });
			layoutAttributes.Add<LayoutOptions> (ViewAttributes.HorizontalOptionsAttribKey, LayoutOptions.Fill);
			layoutAttributes.Add<LayoutOptions> (ViewAttributes.VerticalOptionsAttribKey, LayoutOptions.Fill);
			layoutAttributes.Add<ViewElement[]> (ViewAttributes.ChildrenAttribKey, new [] { icon });
			var iconLayout = ViewElement.Create<AbsoluteLayout> (
				new AbsoluteLayoutFactory (),
				new AbsoluteLayoutUpdater (),
				new AbsoluteLayoutReconciler (),
				layoutAttributes).WithAttribute<int> (ViewAttributes.RowAttribKey, 0);

			var headerAttributes = new AttributesBuilder (9);
			headerAttributes.Add<LayoutOptions> (ViewAttributes.HorizontalOptionsAttribKey, LayoutOptions.Center);
			headerAttributes.Add<Thickness> (ViewAttributes.MarginAttribKey, new Thickness (0, 12, 0, 0));
			// Letter spacing is 0.25 on Android and 0.38 on every other platform.
			headerAttributes.Add<double> (ViewAttributes.CharacterSpacingAttribKey, Runtime.isAndroid ? 0.25 : 0.38);
			headerAttributes.Add<FontAttributes> (ViewAttributes.FontAttributesAttribKey, FontAttributes.Bold);
			headerAttributes.Add<string> (ViewAttributes.FontFamilyAttribKey, Fonts.mainSemibold);
			headerAttributes.Add<InputTypes.FontSize.Value> (ViewAttributes.FontSizeAttribKey, Fonts.size (20));
			headerAttributes.Add<TextAlignment> (ViewAttributes.HorizontalTextAlignmentAttribKey, TextAlignment.Center);
			headerAttributes.Add<string> (ViewAttributes.TextAttribKey, header);
			headerAttributes.Add<Color> (ViewAttributes.TextColorAttribKey, Colors.basic_dark87);
			var headerLabel = ViewElement.Create<Label> (
				new HeaderLabelFactory (),
				new HeaderLabelUpdater (),
				new HeaderLabelReconciler (),
				headerAttributes).WithAttribute<int> (ViewAttributes.RowAttribKey, 2);

			var descriptionAttributes = new AttributesBuilder (10);
			descriptionAttributes.Add<LayoutOptions> (ViewAttributes.HorizontalOptionsAttribKey, LayoutOptions.Center);
			// Thickness order is left, top, right, bottom: 24 on each side, 8 above and nothing
			// below.
			descriptionAttributes.Add<Thickness> (ViewAttributes.MarginAttribKey, new Thickness (24, 8, 24, 0));
			descriptionAttributes.Add<LayoutOptions> (ViewAttributes.VerticalOptionsAttribKey, LayoutOptions.Start);
			descriptionAttributes.Add<string> (ViewAttributes.FontFamilyAttribKey, Fonts.mainRegular);
			descriptionAttributes.Add<InputTypes.FontSize.Value> (ViewAttributes.FontSizeAttribKey, LabelParams.getFontSize (14, 15));
			descriptionAttributes.Add<TextAlignment> (ViewAttributes.HorizontalTextAlignmentAttribKey, TextAlignment.Center);
			descriptionAttributes.Add<LineBreakMode> (ViewAttributes.LineBreakModeAttribKey, LineBreakMode.WordWrap);
			descriptionAttributes.Add<double> (ViewAttributes.LineHeightAttribKey, 1.2);
			descriptionAttributes.Add<string> (ViewAttributes.TextAttribKey, description);
			descriptionAttributes.Add<Color> (ViewAttributes.TextColorAttribKey, Colors.basic_dark06);
			var descriptionLabel = ViewElement.Create<Label> (
				new DescriptionLabelFactory (),
				new DescriptionLabelUpdater (),
				new DescriptionLabelReconciler (),
				descriptionAttributes).WithAttribute<int> (ViewAttributes.RowAttribKey, 3);

			var hasPadding = Runtime.isiOS;
			// The capacity is 6 on iOS to make room for the extra padding attribute, and 5
			// elsewhere.
			var gridAttributes = new AttributesBuilder (hasPadding ? 6 : 5);
			// The header text doubles as the element key, so two cards with equal headers get
			// equal keys.
			gridAttributes.Add<string> (ViewElement.KeyAttribKey, header);
			gridAttributes.Add<LayoutOptions> (ViewAttributes.HorizontalOptionsAttribKey, LayoutOptions.Fill);
			gridAttributes.Add<LayoutOptions> (ViewAttributes.VerticalOptionsAttribKey, LayoutOptions.Fill);
			if (hasPadding)
				gridAttributes.Add<Thickness> (ViewAttributes.PaddingAttribKey, new Thickness (0, -Messenger.Platform.Device.SystemSafeAreaInsets.Top, 0, 0));
			// The icon sits in row 0 and row 1 is an Auto row with no child. The header goes in
			// row 2 and the description in row 3. The two star rows split the height left after
			// the Auto rows 2:1, so with 300 left the icon gets 200 and the description 100.
			gridAttributes.Add<InputTypes.Dimension[]> (ViewAttributes.RowDefinitionsAttribKey, new [] {
				InputTypes.Dimension.NewStars (2),
				InputTypes.Dimension.Auto,
				InputTypes.Dimension.Auto,
				InputTypes.Dimension.Star
			});
			gridAttributes.Add<ViewElement[]> (ViewAttributes.ChildrenAttribKey, new [] { iconLayout, headerLabel, descriptionLabel });

			return ViewElement.Create<Grid> (
				new CardGridFactory (),
				new CardGridUpdater (),
				new CardGridReconciler (),
				gridAttributes);
		}
	}
}

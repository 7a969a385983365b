/*
 * Builds the Fabulous view for editing a group's or channel's name and description. The view is a
 * four-row grid: a bold header label and an input field for the name, then the same pair for the
 * description. Each keystroke in a field dispatches NameChanged or DescriptionChanged with the new
 * text, and losing focus goes to a handler built around the same dispatch function.
 * HeaderAttributes and InputAttributes supply the shared styling, so rows of the same kind look
 * alike. Whether the peer is a channel decides only which header texts are shown.
 */
using Fabulous;
using Fabulous.XamarinForms;
using Localization;
using Messenger.Xamarin;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using System;
using System.Collections.Generic;
using Xamarin.Forms;

namespace Messenger.CommunicationProfile
{
    public static partial class CommunicationEditPage
    {
        internal static IEnumerable<ViewElement> BuildEditView(CommunicationEditPage.Model model, FSharpFunc<CommunicationEditPage.Message, Unit> dispatch, Unit unitVar)
        {
            // A channel's page takes the channel page's labels.
            bool channel = Shared.SystemTypes.Peer.TryGetChannelId(model.peer.Id) != null;
            // Only the header texts switch on this flag; both entries use the group page's
            // placeholder resources whether or not the peer is a channel.
            string greeting = channel ? Resources.CreateChannelPage_PlaceName : Resources.CommunicationEditPage_GroupName;

            ViewElement nameLabel = ViewElement.Create<Label>(
                new LabelCreator(),
                new LabelPropertyUpdater(),
                new LabelEquate(),
                HeaderAttributes(greeting, new Thickness(0.0)))
                .WithAttribute<int>(ViewAttributes.RowAttribKey, 0);

            // The field shows model.name, and every text change sends NameChanged back through
            // dispatch. This keeps the model in step with what the user types, so the next render
            // passes the same text back in.
            ViewElement nameEntry = ViewElement.Create<Messenger.Xamarin.InputField.InputFieldControl>(
                new EntryCreator(),
                new EntryViewUpdater(),
                updateAttachedProperties<object>(),
                InputAttributes(model.name, Resources.CommunicationEditPage_EnterName, new EntryFocusForwarder(dispatch).Invoke))
                .WithAttribute<int>(ViewAttributes.RowAttribKey, 1)
                .WithAttribute<EventHandler<TextChangedEventArgs>>(ViewAttributes.TextChangedAttribKey, (_, a) => dispatch.Invoke(new Message.NameChanged(a.NewTextValue)));

            // This header gets a top margin of 16, while the name header has none. The grid's row
            // spacing is zero, so this margin alone separates the description from the name field
            // above it.
            ViewElement descriptionLabel = ViewElement.Create<Label>(
                new HintLabelFactory(),
                new HintLabelUpdate(),
                new HintLabelEquate(),
                HeaderAttributes(channel ? Resources.CreateChannelPage_Description : Resources.CommunicationEditPage_GroupDescription, new Thickness(0.0, 16.0, 0.0, 0.0)))
                .WithAttribute<int>(ViewAttributes.RowAttribKey, 2);

            // A description of None is shown as an empty field instead of failing on Value; it is
            // read only when IsSome is true.
            string description = FSharpOption<string>.get_IsSome(model.description) ? model.description.Value : string.Empty;
            ViewElement descriptionEntry = ViewElement.Create<Messenger.Xamarin.InputField.InputFieldControl>(
                new InputFieldFactory(),
                new EntryAttributeUpdater(),
                yhw<object>(),
                InputAttributes(description, Resources.CommunicationEditPage_EnterDescription, new FocusEventDispatcher(dispatch).Invoke))
                .WithAttribute<int>(ViewAttributes.RowAttribKey, 3)
                .WithAttribute<EventHandler<TextChangedEventArgs>>(ViewAttributes.TextChangedAttribKey, (_, a) => dispatch.Invoke(new Message.DescriptionChanged(a.NewTextValue)));

            // The capacity of 5 matches the five attributes added below. If an attribute is added,
            // raise the capacity with it.
            AttributesBuilder gridAttributes = new AttributesBuilder(5);
            gridAttributes.Add<Color>(ViewAttributes.BackgroundColorAttribKey, Color.White);
            gridAttributes.Add<Thickness>(ViewAttributes.MarginAttribKey, new Thickness(8.0, 16.0));
            // There is one Auto row for each child. The RowAttribKey values 0 to 3 set on the
            // children place them in these rows in order, so adding a child needs a new row
            // definition as well as its row index.
            gridAttributes.Add<InputTypes.Dimension[]>(ViewAttributes.RowDefinitionsAttribKey, new InputTypes.Dimension[4]
            {
                InputTypes.Dimension.Auto,
                InputTypes.Dimension.Auto,
                InputTypes.Dimension.Auto,
                InputTypes.Dimension.Auto
            });
            gridAttributes.Add<double>(ViewAttributes.RowSpacingAttribKey, 0.0);
            gridAttributes.Add<ViewElement[]>(ViewAttributes.ChildrenAttribKey, new ViewElement[4]
            {
                nameLabel,
                nameEntry,
                descriptionLabel,
                descriptionEntry
            });

            ViewElement grid = ViewElement.Create<Grid>(
                new GridFactory2(),
                new GridUpdate(),
                new GridAttachedPropertiesUpdater(),
                gridAttributes)
                .WithAttribute<AbsoluteLayoutFlags>(ViewAttributes.LayoutFlagsAttribKey, AbsoluteLayoutFlags.All);

            // With LayoutFlags set to All, every bound is proportional to the parent. The grid
            // spans the full width (1.0) and 0.6 of the height, and the x of 1.0 and y of 1.1 are
            // proportional positions, not pixels.
            return SeqModule.Singleton<ViewElement>(grid.WithAttribute<Rectangle>(ViewAttributes.LayoutBoundsAttribKey, new Rectangle(1.0, 1.1, 1.0, 0.6)));
        }

        private static AttributesBuilder HeaderAttributes(string text, Thickness margin)
        {
            AttributesBuilder attributes = new AttributesBuilder(5);
            attributes.Add<LayoutOptions>(ViewAttributes.HorizontalOptionsAttribKey, LayoutOptions.Start);
            attributes.Add<Thickness>(ViewAttributes.MarginAttribKey, margin);
            attributes.Add<FontAttributes>(ViewAttributes.FontAttributesAttribKey, FontAttributes.Bold);
            // Fonts.size turns the plain 16.0 into the FontSize value type that this attribute key
            // expects.
            attributes.Add<InputTypes.FontSize.Value>(ViewAttributes.FontSizeAttribKey, Fonts.size(16.0));
            attributes.Add<string>(ViewAttributes.TextAttribKey, text);
            return attributes;
        }

        private static AttributesBuilder InputAttributes(string text, string placeholder, EventHandler<FocusEventArgs> unfocused)
        {
            // The capacity of 9 matches the nine attributes added here.
            AttributesBuilder attributes = new AttributesBuilder(9);
            attributes.Add<Color>(ViewAttributes.BackgroundColorAttribKey, Color.White);
            // The flow direction comes from the localization settings, so fields follow the layout
            // direction of the current language.
            attributes.Add<FlowDirection>(ViewAttributes.FlowDirectionAttribKey, Local.flowDirection);
            attributes.Add<EventHandler<FocusEventArgs>>(ViewAttributes.VisualElementUnfocusedAttribKey, unfocused);
            attributes.Add<LayoutOptions>(ViewAttributes.HorizontalOptionsAttribKey, LayoutOptions.FillAndExpand);
            attributes.Add<Thickness>(ViewAttributes.MarginAttribKey, new Thickness(8.0, 0.0));
            attributes.Add<string>(ViewAttributes.PlaceholderAttribKey, placeholder);
            attributes.Add<string>(ViewAttributes.TextAttribKey, text);
            attributes.Add<Color>(ViewAttributes.TextColorAttribKey, Color.Black);
            // The clear button appears only while the field is being edited, not when it is merely
            // showing text.
            attributes.Add<ClearButtonVisibility>(ViewAttributes.ClearButtonVisibilityAttribKey, ClearButtonVisibility.WhileEditing);
            return attributes;
        }
    }
}

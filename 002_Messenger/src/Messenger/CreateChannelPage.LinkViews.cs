/*
 * Builds two Fabulous label elements for the create-channel page, each returned as a one-element
 * sequence. BuildLinkStatusView reads the model's link_state to choose the status text and
 * attaches gesture recognizers produced by a ChildElementsSequence over the same model.
 * BuildChannelLinkView takes no model and always yields the same localized link title. Both fill
 * an AttributesBuilder and pass it to ViewElement.Create<Label> along with their own create,
 * update and reconcile objects.
 */
using System.Collections.Generic;
using System.Linq;
using Fabulous;
using Fabulous.XamarinForms;
using Messenger;
using Xamarin.Essentials;
using static Fabulous.XamarinForms.View;
using Xamarin.Forms;
using Localization;

namespace Messenger
{
    public static partial class CreateChannelPage
    {
        /// <summary>
        /// The status text follows a fixed priority: error message first, then the localized
        /// "creating" text, then empty. For example, with err true and create_link true, the label
        /// shows error_message.
        /// </summary>
        internal static IEnumerable<ViewElement> BuildLinkStatusView(CreateChannelPage.Model model, Microsoft.FSharp.Core.Unit unitVar)
        {
            string the_text;
            bool pattern_matching_result = model.link_state.err;
            string the_text_below;
            // The error check must stay ahead of create_link. Swapping them would hide an error
            // behind the "creating" text whenever both flags are set.
            if (pattern_matching_result)
            {
                the_text_below = model.link_state.error_message;
            }
            else if (model.link_state.create_link)
            {
                the_text_below = Resources.CreateChannelPage_Creating;
            }
            else
            {
                // Fallback: with no error and no creation in progress, the label is empty.
                the_text_below = "";
            }

            the_text = the_text_below;

            var fontSize = Fonts.size(16.0);
            // The recognizer sequence is built from the model starting at 0 with null. It is
            // materialized to a list here and turned into an array when stored as an attribute.
            var list = Microsoft.FSharp.Collections.SeqModule.ToList<ViewElement>(new CreateChannelPage.ChildElementsSequence(model, 0, null));

            var layoutOptions = LayoutOptions.Start;
            var thickness = new Thickness(8.0);
            var textColor = Color.Black;
            var layoutOptions2 = LayoutOptions.Center;
            // Capacity 8 matches the eight attributes added below.
            var attributesBuilder = new AttributesBuilder(8);
            attributesBuilder.Add(ViewAttributes.GestureRecognizersAttribKey, Microsoft.FSharp.Collections.ArrayModule.OfList<Fabulous.ViewElement>(list));
            attributesBuilder.Add(ViewAttributes.HorizontalOptionsAttribKey, layoutOptions);
            attributesBuilder.Add(ViewAttributes.VerticalOptionsAttribKey, layoutOptions2);
            var attributesBuilder2 = attributesBuilder;
            attributesBuilder2.Add(ViewAttributes.FontSizeAttribKey, fontSize);
            attributesBuilder2.Add(ViewAttributes.LineBreakModeAttribKey, LineBreakMode.CharacterWrap);
            attributesBuilder2.Add(ViewAttributes.PaddingAttribKey, thickness);
            attributesBuilder2.Add(ViewAttributes.TextAttribKey, the_text);
            attributesBuilder2.Add(ViewAttributes.TextColorAttribKey, textColor);

            var attributesBuilder3 = attributesBuilder2;

            // The caller gets one label wrapped in a sequence.
            return Microsoft.FSharp.Collections.SeqModule.Singleton<ViewElement>(ViewElement.Create<Label>(new CreateChannelPage.CreateStatusLabel(), new CreateChannelPage.UpdateStatusLabel(), new CreateChannelPage.ReconcileStatusLabel(), attributesBuilder3));
        }
        /// <summary>
        /// Unlike the status view, this label never depends on model state.
        /// </summary>
        internal static IEnumerable<ViewElement> BuildChannelLinkView(Microsoft.FSharp.Core.Unit unitVar)
        {
            var the_text = Resources.CreateChannelPage_ChannelLink;
            var fontSize = Fonts.size(16.0);
            var layoutOptions = LayoutOptions.Start;
            // Only the bottom edge gets a margin, 19 units.
            var thickness = new Thickness(0.0, 0.0, 0.0, 19.0);
            // Capacity 4 matches the four attributes added below.
            var attributesBuilder = new AttributesBuilder(4);
            attributesBuilder.Add(ViewAttributes.HorizontalOptionsAttribKey, layoutOptions);
            attributesBuilder.Add(ViewAttributes.MarginAttribKey, thickness);
            var attributesBuilder2 = attributesBuilder;
            attributesBuilder2.Add(ViewAttributes.FontSizeAttribKey, fontSize);
            attributesBuilder2.Add(ViewAttributes.TextAttribKey, the_text);
            var value = attributesBuilder2;
            return Microsoft.FSharp.Collections.SeqModule.Singleton<ViewElement>(ViewElement.Create<Label>(new CreateChannelPage.CreateLinkTitleLabel(), new CreateChannelPage.UpdateLinkTitleLabel(), new CreateChannelPage.ReconcileLinkTitleLabel(), value));
        }
    }
}

/*
 * Keeps the search bar's text alignment and the native search view's text direction in step with
 * the element's flow direction, updating both on every flow-direction property change.
 */
using System.ComponentModel;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using Messenger.Xamarin.ExtendedSearchBar;

namespace Messenger.Android.Xamarin.Renderers
{
    public partial class ExtendedSearchBarRenderer : SearchBarRenderer
    {
        /// <summary>
        /// Sets the start margin to zero only when the layout parameters carry margins. A null
        /// view, or parameters without margins, is left unchanged.
        /// </summary>
        internal void removeStartMargin(global::Android.Views.View view)
        {
            if (view != null)
            {
                var layoutParams = view.LayoutParameters;
                if (layoutParams is global::Android.Views.ViewGroup.MarginLayoutParams marginLayoutParams)
                {
                    marginLayoutParams.MarginStart = 0;
                }
            }
        }

        protected override void OnElementPropertyChanged(object s, PropertyChangedEventArgs e)
        {
            base.OnElementPropertyChanged(s, e);

            if (string.Equals(e.PropertyName, VisualElement.FlowDirectionProperty.PropertyName))
            {
                var control = (SearchBarMessage)this.Element;
                // The native view tagged search_bar receives the text direction. The cast requires
                // the element to be a SearchBarMessage.
                var layout1 = this.Control.FindViewWithTag("search_bar");

                // Right-to-left aligns text to the end. Every other flow direction, including
                // MatchParent, gets start alignment and left-to-right text.
                if (control.FlowDirection == FlowDirection.RightToLeft)
                {
                    control.HorizontalTextAlignment = TextAlignment.End;
                    layout1.TextDirection = global::Android.Views.TextDirection.Rtl;
                }
                else
                {
                    control.HorizontalTextAlignment = TextAlignment.Start;
                    layout1.TextDirection = global::Android.Views.TextDirection.Ltr;
                }
            }
        }
    }
}

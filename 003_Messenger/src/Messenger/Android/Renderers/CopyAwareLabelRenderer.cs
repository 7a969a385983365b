/*
 * Makes the Android text view behind each Forms label selectable once the native control exists,
 * so users can select and copy its text.
 */
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

namespace Messenger.Android.Renderers
{
    public class CopyAwareLabelRenderer : LabelRenderer
    {
        protected override void OnElementChanged(ElementChangedEventArgs<Label> e)
        {
            base.OnElementChanged(e);

            var view = this.Control;
            if (view != null)
            {
                this.Control.SetTextIsSelectable(true);
            }
        }
    }
}

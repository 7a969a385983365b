/*
 * Page renderer for the extended content page. After the base renderer handles a property change,
 * it calls setUseSafeArea whenever the changed property is UseSafeArea. Element changes go
 * straight to the base renderer.
 */
using System.ComponentModel;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using Messenger.Xamarin.ExtendedContentPage;

namespace Messenger.Android.Xamarin.Renderers
{
    public class ExtendedContentPageRenderer : PageRenderer
    {
        internal void setUseSafeArea()
        {
        }

        protected override void OnElementChanged(ElementChangedEventArgs<Page> args)
        {
            base.OnElementChanged(args);
        }

        protected override void OnElementPropertyChanged(object s, PropertyChangedEventArgs e)
        {
            base.OnElementPropertyChanged(s, e);

            if (string.Equals(e.PropertyName, ExtendedContentPageModule.UseSafeArea.PropertyName))
            {
                this.setUseSafeArea();
            }
        }
    }
}

using Android.Content;
using Messenger.Xamarin.ExtendedImage;
using Xamarin.Forms.Platform.Android.FastRenderers;

namespace Messenger.Xamarin.Renderers
{
    /// <summary>
    /// The image view of an ExtendedImageView; ExtendedImageHandler reads its element's transformations and signature when
    /// Glide builds the request.
    /// </summary>
    public class ExtendedImageRenderer : ImageRenderer
    {
        public ExtendedImageRenderer(Context context) : base(context)
        {
        }

        public ExtendedImageView GetElement => (ExtendedImageView)this.Element;
    }
}

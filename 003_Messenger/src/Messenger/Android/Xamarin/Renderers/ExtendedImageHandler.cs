/*
 * Adds per-element options to Glide image loads for extended images. When the target view is an
 * ExtendedImageRenderer, the handler reads the element's Signature and Transformations properties,
 * sets a cache signature, and maps the F# transformation cases to Glide ones. It then starts the
 * load into that view and returns true to claim the request. Any other image view gets false and
 * is left for other handlers.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Android.Glide;
using Android.Widget;
using Bumptech.Glide;
using Bumptech.Glide.Load;
using Bumptech.Glide.Load.Resource.Bitmap;
using Bumptech.Glide.Request;
using Bumptech.Glide.Signature;
using Microsoft.FSharp.Collections;
using Messenger.Xamarin.ExtendedImage;
using Messenger.Xamarin.Renderers;
using Xamarin.Forms;

namespace Messenger.Android.Xamarin.Renderers
{
    public class ExtendedImageHandler : IGlideHandler
    {
        bool IGlideHandler.Build(ImageView imageView, ImageSource source, RequestBuilder builder, CancellationToken cancellationToken)
        {
            if (imageView is ExtendedImageRenderer extendedImageView)
            {
                // With a null builder nothing is loaded, but the request is still claimed by
                // returning true below.
                if (builder != null)
                {
                    var transformations = extendedImageView.GetElement.GetPropertyIfSet(ExtendedImageModule.Transformations, FSharpList<Transformation>.Empty);
                    var signature = extendedImageView.GetElement.GetPropertyIfSet<string>(ExtendedImageModule.Signature, null);

                    // Apply Signature
                    if (signature != null)
                    {
                        // ObjectKey folds the string into Glide's cache key, so a new signature
                        // string makes Glide treat the image as new instead of reusing a cached
                        // copy.
                        var key = new ObjectKey(new Java.Lang.String(signature));
                        builder.SetSignature(key);
                    }

                    // Apply Transformations
                    if (transformations.Length > 0)
                    {
                        // The list order is kept, and passing several transformations to Transform
                        // applies them one after another.
                        var glideTransformations = toGlideTransformation(transformations).ToArray();
                        var options = new RequestOptions().Transform(glideTransformations);
                        // Only on this path is a thumbnail at one tenth of the target size
                        // requested first, to show while the full image loads.
                        builder
                            .Thumbnail(0.1f)
                            .Apply(options)
                            .Into(imageView);
                    }
                    else
                    {
                        builder.Into(imageView);
                    }
                }

                // Tell Glide we triggered the download so another handler doesn't try again
                return true;
            }

            return false;
        }

        // This function transforms a list of transformations in Xamarin (F#) to Glide
        internal FSharpList<ITransformation> toGlideTransformation(IEnumerable<Transformation> transformations)
        {
            return SeqModule.ToList(transformations.Select(transformation =>
            {
                ITransformation result;
                if (transformation.IsCircle)
                {
                    result = new CircleCrop();
                }
                else if (transformation.IsRoundedCorners)
                {
                    var cornerRadius = ((Transformation.RoundedCorners)transformation).Item;
                    // Only the TopLeft radius is used, truncated to int, and it is applied to
                    // every corner: for example, 8.7 gives a radius of 8 on all four.
                    result = new RoundedCorners((int)cornerRadius.TopLeft);
                }
                else if (transformation.IsCrop)
                {
                    result = new CenterCrop();
                }
                else
                {
                    result = new FitCenter();
                }
                return result;
            }));
        }
    }
}

using System;
using System.Linq;
using Fabulous;
using MtProto.Api.Scheme.Common;
using Xamarin.Forms;

namespace Messenger
{
    /// <summary>
    /// The parts of Avatars its callers name and Avatars.cs lacks: the background of an avatar
    /// without a photo (one colour per peer id), the stored photo in a circle, and the thumbnail
    /// (smallest) and big (largest) size of a photo.
    /// </summary>
    public static partial class Avatars
    {
        static readonly Color[] colors =
        {
            Color.FromHex("#E17076"), Color.FromHex("#FAA774"), Color.FromHex("#A695E7"), Color.FromHex("#7BC862"),
            Color.FromHex("#6EC9CB"), Color.FromHex("#65AADD"), Color.FromHex("#EE7AAE"),
        };

        internal static Color getColor(long id) => colors[(int)(Math.Abs(id % colors.Length))];

        /// <summary>The stored photo (image store key hash) in a circle.</summary>
        internal static ViewElement getPhotoCircleAvatar(double size, string hash, string automationId) =>
            circleAvatar(size, Shared.Storage.Storage.Images.GetPath(hash), automationId);

        internal sealed partial class AvatarFactoryClosure
        {
            public override ViewElement Invoke(string path) => circleAvatar(size, path, automationId);
        }

        public static partial class Helpers
        {
            public static PhotoSizeEntry getThumbFromPhotoItem(PhotoEntry photo) =>
                getPhotoSizeItem(photo.Sizes).OrderBy(s => s.W * s.H).First();

            public static PhotoSizeEntry getBigFromPhotoItem(PhotoEntry photo) =>
                getPhotoSizeItem(photo.Sizes).OrderBy(s => s.W * s.H).Last();
        }
    }
}

// Android host stand-in: android.media.ThumbnailUtils; there is no video decoder on the host, so a video's thumbnail is an
// empty 96x96 bitmap.
using System.Threading.Tasks;
using Android.Graphics;

namespace Android.Media
{
	public enum ThumbnailKind { MiniKind = 1, FullScreenKind = 2, MicroKind = 3 }

	public partial class ThumbnailUtils
	{
		public static Bitmap CreateVideoThumbnail (string filePath, ThumbnailKind kind) => System.IO.File.Exists (filePath) ? new Bitmap (96, 96) : null;
		public static Task<Bitmap> CreateVideoThumbnailAsync (string filePath, ThumbnailKind kind) => Task.FromResult (CreateVideoThumbnail (filePath, kind));
	}
}

// Android host stand-in: plain replacement of Mono.Android's Android.Graphics.Format enum (pixel formats).
namespace Android.Graphics
{
	public enum Format
	{
		Unknown = 0,
	}
}

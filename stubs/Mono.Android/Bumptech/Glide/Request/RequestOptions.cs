// Android host stand-in: plain replacement of com.bumptech.glide.request.RequestOptions; holds the transformations set on it.
using Bumptech.Glide.Load;

namespace Bumptech.Glide.Request
{
	public partial class RequestOptions : Java.Lang.Object
	{
		public ITransformation [] Transformations { get; private set; } = new ITransformation [0];
		public RequestOptions Transform (params ITransformation [] transformations) { Transformations = transformations; return this; }
	}
}

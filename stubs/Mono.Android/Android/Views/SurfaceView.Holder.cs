// Android host stand-in: SurfaceView.Holder, which keeps its callbacks; the host never creates a surface, so none is called.
using System.Collections.Generic;

namespace Android.Views
{
	public partial class SurfaceView
	{
		SurfaceHolder holder;
		public ISurfaceHolder Holder => holder ??= new SurfaceHolder ();

		sealed class SurfaceHolder : Java.Lang.Object, ISurfaceHolder
		{
			readonly List<ISurfaceHolderCallback> callbacks = new List<ISurfaceHolderCallback> ();
			public SurfaceHolder () : base (Java.Interop.HandleTable.NewHandle (), Android.Runtime.JniHandleOwnership.TransferLocalRef) { }
			public void AddCallback (ISurfaceHolderCallback callback) => callbacks.Add (callback);
			public void RemoveCallback (ISurfaceHolderCallback callback) => callbacks.Remove (callback);
		}
	}
}

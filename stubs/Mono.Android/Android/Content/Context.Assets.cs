// Android host stand-in: Context.Assets, the app's asset files (the stand-in's AssetManager).
namespace Android.Content
{
	public abstract partial class Context
	{
		static Android.Content.Res.AssetManager assets;
		public virtual Android.Content.Res.AssetManager Assets
			=> assets ??= new Android.Content.Res.AssetManager (Java.Interop.HandleTable.NewHandle (), Android.Runtime.JniHandleOwnership.TransferLocalRef);
	}
}

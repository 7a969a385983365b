// Android host stand-in: android.content.ContextWrapper's base context; calls go to it when there is one.
namespace Android.Content
{
	public partial class ContextWrapper
	{
		Context baseContext;
		public Context BaseContext => baseContext;
		protected virtual void AttachBaseContext (Context @base) { if (baseContext == null) baseContext = @base; }
		public override Android.Content.Res.Resources Resources => baseContext != null && baseContext != this ? baseContext.Resources : base.Resources;
	}
}

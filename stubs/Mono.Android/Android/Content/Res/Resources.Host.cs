// Android host stand-in: android.content.res.Resources' configuration and display metrics (a phone screen, density 2.75).
namespace Android.Content.Res
{
	public partial class Resources
	{
		readonly Configuration configuration;
		Android.Util.DisplayMetrics metrics;
		public Resources (Configuration configuration) { this.configuration = configuration ?? new Configuration (); }
		public virtual Configuration Configuration => configuration;
		public virtual Android.Util.DisplayMetrics DisplayMetrics => metrics ??= new Android.Util.DisplayMetrics ();
	}
}

/*
 * Wraps an Android context so that its resources resolve against a chosen locale. Wrap sets the
 * locale on the configuration taken from the context's resources, then builds a configuration
 * context from it, and the returned ContextWrapper wraps that context.
 */
using Android.Content;
using Android.Content.Res;
using Android.OS;
using Java.Util;

namespace Messenger.Android
{
	public class ContextWrapperExt : ContextWrapper
	{
		public ContextWrapperExt(Context baseContext)
			: base(baseContext)
		{
		}

		public static ContextWrapper Wrap(Context context, Locale newLocale)
		{
			Context context2 = context;
			Resources resources = context2.Resources;
			global::Android.Content.Res.Configuration configuration = resources.Configuration;
			// From API 24 the single-entry locale list is also set, both on the configuration and
			// as the process-wide default list.
			if (Build.VERSION.SdkInt >= BuildVersionCodes.N)
			{
				configuration.SetLocale(newLocale);
				LocaleList defaultLocaleList = new LocaleList(new Locale[]
				{
					newLocale
				});
				LocaleList.Default = defaultLocaleList;
				configuration.Locales = defaultLocaleList;
				context2 = context2.CreateConfigurationContext(configuration);
			}
			else
			{
				configuration.SetLocale(newLocale);
				context2 = context2.CreateConfigurationContext(configuration);
			}
			return new ContextWrapper(context2);
		}
	}
}

// Android host stand-in: android.app.PendingIntent.send(Context, int, Intent): sends the intent with the fill-in intent's extras
// added (how a notification action hands over the reply typed into it).
using Android.Content;

namespace Android.App
{
	public sealed partial class PendingIntent
	{
		public void Send (Context context, Result code, Intent intent)
		{
			if (intent == null) {
				Send ();
				return;
			}
			var filled = new Intent (Intent);
			filled.PutExtras (intent.Extras);
			new PendingIntent (Context, filled, RequestCode, kind).Send ();
		}
	}
}

// Android host stand-in: android.app.Activity's results. An activity started for a result on the host is kept as the
// activity's pending request; the host answers it (SetPendingResult) as the other app would, through OnActivityResult.
using Android.Content;

namespace Android.App
{
	public enum Result { Canceled = 0, Ok = -1, FirstUser = 1 }

	public partial class Activity
	{
		public (Intent Intent, int RequestCode)? PendingRequest { get; private set; }
		public virtual void StartActivityForResult (Intent intent, int requestCode) { PendingRequest = (intent, requestCode); AnswerPicker (intent); }
		partial void AnswerPicker (Intent intent);
		protected virtual void OnActivityResult (int requestCode, Result resultCode, Intent data) { }
		public void SetPendingResult (Result resultCode, Intent data)
		{
			if (PendingRequest is { } request) { PendingRequest = null; OnActivityResult (request.RequestCode, resultCode, data); }
		}
	}
}

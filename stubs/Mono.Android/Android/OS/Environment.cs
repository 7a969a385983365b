// Android host stand-in: android.os.Environment's public storage folders, under the app's data folder (external/public/<type>).
namespace Android.OS
{
	public partial class Environment
	{
		public const string DirectoryDownloads = "Download";
		public const string DirectoryPictures = "Pictures";
		public const string DirectoryMovies = "Movies";
		public const string DirectoryMusic = "Music";
		public const string DirectoryDocuments = "Documents";
		public const string DirectoryDcim = "DCIM";

		public static Java.IO.File GetExternalStoragePublicDirectory (string type)
		{
			var dir = new Java.IO.File (Android.App.Application.Context.GetExternalFilesDir (null), "public/" + type);
			// The folder is created here; Android's may return one that does not exist yet.
			dir.Mkdirs ();
			return dir;
		}
	}
}

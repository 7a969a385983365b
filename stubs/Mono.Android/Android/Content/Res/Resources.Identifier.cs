// Android host stand-in: Resources.GetIdentifier, the id of a named resource of the app (its Resource class); 0 when unknown
// (the platform's own "android" resources are not there).
namespace Android.Content.Res
{
	public partial class Resources
	{
		public int GetIdentifier (string name, string defType, string defPackage)
			=> defPackage == "android" ? 0 : ResourceFiles.IdOfKnown (defType, name);
	}

}

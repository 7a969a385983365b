// Android host stand-in: java.io.File over the machine's file system.
namespace Java.IO
{
	public partial class File
	{
		public File (File parent, string child) : this (System.IO.Path.Combine (parent.Path, child)) { }
		public string Path { get; }
		public string AbsolutePath => System.IO.Path.GetFullPath (Path);
		public string Name => System.IO.Path.GetFileName (Path);
		public bool Exists () => System.IO.File.Exists (Path) || System.IO.Directory.Exists (Path);
		/// <summary>
		/// Always returns true and creates missing parents, unlike Java's mkdir.
		/// </summary>
		public bool Mkdir () { System.IO.Directory.CreateDirectory (Path); return true; }
		public bool Mkdirs () => Mkdir ();
		public void DeleteOnExit () { }
		public override string ToString () => Path;
	}
}

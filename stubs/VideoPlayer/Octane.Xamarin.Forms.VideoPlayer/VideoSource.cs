// Octane.Xamarin.Forms.VideoPlayer replacement: what the player plays (a local file here).
namespace Octane.Xamarin.Forms.VideoPlayer
{
    public partial class VideoSource
    {
        public string File { get; private set; }

        public static VideoSource FromFile(string file) => new VideoSource { File = file };

        public override bool Equals(object obj) => obj is VideoSource s && s.File == File;
        public override int GetHashCode() => File?.GetHashCode() ?? 0;
    }
}

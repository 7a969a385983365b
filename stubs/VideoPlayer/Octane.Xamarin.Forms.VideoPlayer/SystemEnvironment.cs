// Octane.Xamarin.Forms.VideoPlayer replacement: the library's environment helper (named by an alias in the app).
namespace Octane.Xamarin.Forms.VideoPlayer
{
    public static partial class SystemEnvironment
    {
    }
}

namespace Messenger
{
    /// <summary>
    /// The base of the app's Xamarin.Forms applications (App; the platform head loads it).
    /// </summary>
    public class CustomApp : global::Xamarin.Forms.Application
    {
    }
}

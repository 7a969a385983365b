using Android.Views;

namespace Messenger.Android.Xamarin.Renderers
{
    public partial class ExtendedSearchBarRenderer
    {
        /// <summary>
        /// The view under container with the Android system id of that name ("search_mag_icon" ...); null when there is none.
        /// </summary>
        internal View findViewBySystemResourceName(View container, string resName)
        {
            int id = container.Context.Resources.GetIdentifier(resName, "id", "android");
            return id == 0 ? null : container.FindViewById(id);
        }
    }
}

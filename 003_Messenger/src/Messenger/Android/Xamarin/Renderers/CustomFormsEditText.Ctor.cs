/*
 * Builds the edit text from a context alone, passing it to the base view.
 */
using Android.Content;

namespace Messenger.Android.Xamarin.Renderers
{
    partial class CustomFormsEditText
    {
        internal CustomFormsEditText(Context context) : base(context)
        {
        }
    }
}

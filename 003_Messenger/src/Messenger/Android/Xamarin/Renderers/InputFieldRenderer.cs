using Android.Content;
using Messenger.Xamarin.InputField;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

[assembly: ExportRenderer(typeof(InputFieldControl), typeof(Messenger.Android.Xamarin.Renderers.InputFieldRenderer))]

namespace Messenger.Android.Xamarin.Renderers
{
    /// <summary>
    /// The renderer of the app's text field (InputFieldControl, an Entry); MainActivity reads its
    /// element's KeepFocus while dispatching touches.
    /// </summary>
    public class InputFieldRenderer : EntryRenderer
    {
        public InputFieldRenderer(Context context) : base(context)
        {
        }
    }
}

// Fabulous replacement: CustomCarouselView, the Xamarin.Forms CarouselView the start page's cards are built on.
using Xamarin.Forms;

namespace Fabulous.XamarinForms
{
    public partial class CustomCarouselView : CarouselView
    {
    }
}

// Fabulous replacement: CustomCollectionView, the Xamarin.Forms CollectionView the sticker pages' lists are built on.
using Xamarin.Forms;

namespace Fabulous.XamarinForms
{
    public partial class CustomCollectionView : CollectionView
    {
    }
}

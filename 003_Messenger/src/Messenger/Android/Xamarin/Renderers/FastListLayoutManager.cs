/*
 * Layout manager for the fast list that uses the default vertical LinearLayoutManager setup and
 * restores saved state through the base class.
 */
using Android.OS;
using AndroidX.RecyclerView.Widget;

namespace Messenger.Android.Xamarin.Renderers
{
    public class FastListLayoutManager : LinearLayoutManager
    {
        public FastListLayoutManager(global::Android.Content.Context context) : base(context)
        {
        }

        public override void OnRestoreInstanceState(IParcelable parcelable)
        {
            base.OnRestoreInstanceState(parcelable);
        }
    }
}

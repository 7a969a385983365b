using Fabulous;

namespace App.Layout
{
    /// <summary>
    /// The avatar shown while none is known (Avatars.emptyAvatar): an empty view.
    /// </summary>
    internal static partial class AvatarView
    {
        internal static ViewElement EmptyAvatar => Fabulous.XamarinForms.View.ContentView();
    }
}

using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Messenger.Xamarin.ExtendedNavigationPage
{
    /// <summary>
    /// A NavigationPage with a settable back callback. Null means none is assigned.
    /// </summary>
    public  class ExtendedNavigationPage : NavigationPage
    {
        /// <summary>
        /// Back button callback, assigned through the OnBackButtonPressed attribute.
        /// </summary>
        public Func<bool> OnBackButtonPressedCallback { get; set; }
    }
}

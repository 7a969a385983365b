using Fabulous;
using System;

namespace App.Layout
{
    internal static class NavigationKeys
    {
        /// <summary>
        /// Called when the back button or navigation bar back button is pressed.
        /// </summary>
        internal static readonly AttributeKey<Func<bool>> OnBackButtonPressedAttribKey;

        static NavigationKeys()
        {
            // Runs once per type, so every view and updater shares this single key instance.
            OnBackButtonPressedAttribKey = new AttributeKey<Func<bool>>("ExtendedNavigationPage_OnBackButtonPressed");
        }
    }
}

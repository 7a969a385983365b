/*
 * Gives every instance one private SharedPreferences store, opened lazily from the current context
 * on first access.
 */
using System;
using Android.Content;

namespace Messenger.Android.Platform
{
    public class Preferences
    {
        static readonly Lazy<ISharedPreferences> sharedPreferences = new Lazy<ISharedPreferences>(OpenPreferences);

        /// <summary>
        /// Static.CurrentContext must have a value by the first access, or opening fails.
        /// </summary>
        static ISharedPreferences OpenPreferences() => Static.CurrentContext.Value.GetSharedPreferences("com.messenger.selvelia.sharp", FileCreationMode.Private);

        public Lazy<ISharedPreferences> prefs => sharedPreferences;

        public ISharedPreferencesEditor edit() => this.prefs.Value.Edit();
    }
}

/*
 * Declares the settings-area pages as shared AppPage instances, each a Simple page built from a
 * fixed numeric tag and a page name string.
 */
namespace Messenger
{
    public abstract partial class AppPage
    {
        /// <summary>The tags of the settings pages that take no arguments (after the tags of AppPage.Tags).</summary>
        public static class SettingsTags
        {
            /// <summary>
            /// The tags run contiguously from 40 to 47, and each one is passed to exactly one
            /// Simple below.
            /// </summary>
            public const int Settings = 40, Profile = 41, Privacy = 42, NotificationAndSound = 43, Appearance = 44, Language = 45, Help = 46, DeveloperSettings = 47;
        }

        /// <summary>
        /// Each initializer runs once, so every read of a property returns the same instance.
        /// </summary>
        public static AppPage Settings { get; } = new Simple(SettingsTags.Settings, "settings_page");
        public static AppPage Profile { get; } = new Simple(SettingsTags.Profile, "profile_page");
        public static AppPage Privacy { get; } = new Simple(SettingsTags.Privacy, "privacy_page");
        public static AppPage NotificationAndSound { get; } = new Simple(SettingsTags.NotificationAndSound, "notification_and_sound_page");
        public static AppPage Appearance { get; } = new Simple(SettingsTags.Appearance, "appearance_page");
        public static AppPage Language { get; } = new Simple(SettingsTags.Language, "language_page");
        public static AppPage Help { get; } = new Simple(SettingsTags.Help, "help_page");
        public static AppPage DeveloperSettings { get; } = new Simple(SettingsTags.DeveloperSettings, "developer_settings_page");
    }
}

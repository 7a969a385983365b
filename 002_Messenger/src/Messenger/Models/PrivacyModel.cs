namespace Messenger.Models
{
    /// <summary>
    /// The privacy settings shown on the privacy pages: who may see an item, which item, and which
    /// exception list the user picker edits.
    /// </summary>
    public static class PrivacyModel
    {
        public enum WhoCanSee
        {
            Everybody = 0,
            Contacts = 1,
            Nobody = 2
        }

        public enum PrivacyCategory
        {
            InputPrivacyKeyStatusTimestamp = 0,
            InputPrivacyKeyPhoneNumber = 1,
            InputPrivacyKeyProfilePhoto = 2,
            InputPrivacyKeyChatInvite = 3,
            InputPrivacyKeyPhoneCall = 4,
            InputPrivacyKeyForwards = 5
        }

        /// <summary>The exception list of a category the picked users go to.</summary>
        public enum SelectUsersNavigationMessage
        {
            AlwaysAllow = 0,
            NeverAllow = 1
        }
    }
}

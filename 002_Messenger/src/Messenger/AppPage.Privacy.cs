/*
 * Two AppPage cases for the privacy screens; each stores its three arguments in public readonly
 * fields and passes its own tag and page key string to the base constructor, while the static New
 * methods return them typed as AppPage.
 */
using System.Collections.Generic;

namespace Messenger
{
    public abstract partial class AppPage
    {
        /// <summary>
        /// The constructors are internal, so code outside this assembly builds these pages only
        /// through these factories.
        /// </summary>
        public static AppPage NewSelectPrivacyRules(string item1, Models.PrivacyModel.PrivacyCategory item2, Models.PrivacyModel.WhoCanSee item3) => new SelectPrivacyRules(item1, item2, item3);
        public static AppPage NewSelectPrivacyUsers(string item1, Models.PrivacyModel.SelectUsersNavigationMessage item2, IEnumerable<int> item3) => new SelectPrivacyUsers(item1, item2, item3);

        /// <summary>
        /// Who may see one privacy category (the text key of its title, the category, the rule).
        /// </summary>
        public sealed class SelectPrivacyRules : AppPage
        {
            public readonly string item1;
            public readonly Models.PrivacyModel.PrivacyCategory item2;
            public readonly Models.PrivacyModel.WhoCanSee item3;
            /// <summary>
            /// The tag and page key string are fixed per case, so every instance of this page
            /// shares them whatever its arguments.
            /// </summary>
            internal SelectPrivacyRules(string item1, Models.PrivacyModel.PrivacyCategory item2, Models.PrivacyModel.WhoCanSee item3) : base(Tags.SelectPrivacyRules, "select_privacy_rules_page")
            {
                this.item1 = item1;
                this.item2 = item2;
                this.item3 = item3;
            }
        }

        /// <summary>
        /// The users an exception of a privacy rule names (title, which list, users left out).
        /// </summary>
        public sealed class SelectPrivacyUsers : AppPage
        {
            public readonly string item1;
            public readonly Models.PrivacyModel.SelectUsersNavigationMessage item2;
            public readonly IEnumerable<int> item3;
            internal SelectPrivacyUsers(string item1, Models.PrivacyModel.SelectUsersNavigationMessage item2, IEnumerable<int> item3) : base(Tags.SelectPrivacyUsers, "select_privacy_users_page")
            {
                this.item1 = item1;
                this.item2 = item2;
                // The sequence is kept by reference and not materialized, so each reader
                // enumerates it again.
                this.item3 = item3;
            }
        }
    }
}

/*
 * Builds, once per process, the initial model and view function for the privacy settings page,
 * using a log manager from the dependency container and a contacts-permission flag from the
 * current config.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;

namespace App.Layout
{
    internal static class PrivacyPageData
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly Messenger.SettingsPage.PrivacyPage.Model PrivacyState;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly object LogManager;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly object PrivacyPageView;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static int StateVersion;

        /// <summary>
        /// Runs once before any member is first used; LogManager must be assigned before
        /// PrivacyState, because the model constructor reads it.
        /// </summary>
        static PrivacyPageData()
        {
            var privacyUri = Messenger.Uri.createUri("chatapp.example/privacy_policy.html");
            var termsUri = Messenger.Uri.createUri("chatapp.example/terms_of_use.html");
            // The container entry, looked up by interface type, is stored as a plain object and
            // unboxed below.
            LogManager = Messenger.Platform.Dependency.Container.deps[typeof(Messenger.Platform.ILogManager)];
            // Stores the page's view function as a delegate from a model and a message dispatch
            // function to a view element.
            PrivacyPageView = (Func<Messenger.SettingsPage.PrivacyPage.Model, Microsoft.FSharp.Core.FSharpFunc<Messenger.SettingsPage.PrivacyPage.Message, Microsoft.FSharp.Core.Unit>, Fabulous.ViewElement>)Messenger.SettingsPage.PrivacyPage.view;
            // Invoking with null passes F# unit; the one rule lets everybody see status
            // timestamps, and the last argument is true unless contacts permissions were denied.
            PrivacyState = 
                new Messenger.SettingsPage.PrivacyPage.Model(
                    privacyUri,
                    termsUri,
                    Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions
                        .UnboxGeneric<Microsoft.FSharp.Core.FSharpFunc<
                            Microsoft.FSharp.Core.Unit, Messenger.Platform.Dependency.IDependency<Messenger.Platform.ILogManager>>
                            >(LogManager).Invoke(null).Dependency,
                    Microsoft.FSharp.Collections.FSharpList<Messenger.SettingsPage.PrivacyPage.PrivacyRuleType>.Cons
                        (new Messenger.SettingsPage.PrivacyPage.PrivacyRuleType(Messenger.Models.PrivacyModel.PrivacyCategory.InputPrivacyKeyStatusTimestamp,
                            Messenger.Models.PrivacyModel.WhoCanSee.Everybody),
                    Microsoft.FSharp.Collections.FSharpList<Messenger.SettingsPage.PrivacyPage.PrivacyRuleType>.Empty),
                    !Messenger.Shared.Config.Current.UserDeniedContactsPermissions
                );
        }
    }
}

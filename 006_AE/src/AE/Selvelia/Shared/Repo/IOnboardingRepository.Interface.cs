/*
 * Binds the Java interface ae/selvelia/shared/repo/OnboardingRepository, which exposes a shown
 * flag, a method to set it, and the list of onboarding pages.
 */
using System.Collections.Generic;
using Android.Runtime;
using AE.Selvelia.Shared.UI.Start.Page;
using Java.Interop;

namespace AE.Selvelia.Shared.Repo
{
	/// <summary>
	/// Java objects implementing the interface are wrapped by the named invoker; a C#
	/// implementation is called from Java through the handlers named on each member.
	/// </summary>
	[global::Android.Runtime.Register ("ae/selvelia/shared/repo/OnboardingRepository", "", "AE.Selvelia.Shared.Repo.IOnboardingRepositoryInvoker")]
	public interface IOnboardingRepository : IJavaObject {
		bool IsOnboardingShown {
			[global::Android.Runtime.Register ("isOnboardingShown", "()Z", "GetIsOnboardingShownHandler:AE.Selvelia.Shared.Repo.IOnboardingRepositoryInvoker, Messenger.Widgets.Android.Shared")]
			get;
		}

		IList<AE.Selvelia.Shared.UI.Start.Page.OnboardingPage> Onboarding {
			[global::Android.Runtime.Register ("getOnboarding", "()Ljava/util/List;", "GetGetOnboardingHandler:AE.Selvelia.Shared.Repo.IOnboardingRepositoryInvoker, Messenger.Widgets.Android.Shared")]
			get;
		}

		[global::Android.Runtime.Register ("setOnboardingShown", "()V", "GetSetOnboardingShownHandler:AE.Selvelia.Shared.Repo.IOnboardingRepositoryInvoker, Messenger.Widgets.Android.Shared")]
		void SetOnboardingShown ();
	}
}

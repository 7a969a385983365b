/*
 * Supplies the F# function objects that Fabulous view elements for the start page use to build
 * labels and tap gesture recognizers. Creator classes return a fresh control, updater classes pass
 * the previous element (if any), the current element and the target control to ViewBuilders so it
 * can apply the differences, and the keyed attacher classes do nothing. OpenPrivacyHandler keeps
 * the dispatch function it is given and sends Message.OpenPrivacy through it each time it is
 * invoked. StartPageDefaults holds the start page's initial model parts, a timer slot and
 * screen-size checks.
 */
using Fabulous;
using Fabulous.XamarinForms;
using Messenger.Platform;
using Messenger.StartPage;
using Messenger.StartPage.Models;
using Messenger.Xamarin.InputField;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using System;
using System.Collections.Concurrent;
using System.Timers;
using Xamarin.Forms;

namespace Messenger.StartPage {
	using Messenger.StartPage.Models;
	public static partial class StartPage {
		[Serializable]
		internal sealed class FormattedTextAttacher : OptimizedClosures.FSharpFunc<int, FSharpValueOption<ViewElement>, ViewElement, object, Unit> {
			internal FormattedTextAttacher() {
			}

			/// <summary>
			/// Ignores all its arguments, so attaching a child under any key leaves the target
			/// unchanged; F# represents the unit result as null.
			/// </summary>
			public override Unit Invoke(int key, FSharpValueOption<ViewElement> prev, ViewElement curr, object target) {
				return null;
			}
		}

		[Serializable]
		internal sealed class LabelCreator : FSharpFunc<Unit, Label> {
			internal LabelCreator() {
			}

			/// <summary>
			/// Returns a new Label on every call, so no two view elements share a control instance.
			/// </summary>
			public override Label Invoke(Unit unitVar) {
				return new Label();
			}
		}

		[Serializable]
		internal sealed class LabelUpdater2 : OptimizedClosures.FSharpFunc<FSharpValueOption<ViewElement>, ViewElement, Label, Unit> {
			internal LabelUpdater2() {
			}

			/// <summary>
			/// With prev empty the element is being applied for the first time; otherwise
			/// ViewBuilders compares prev with curr to update the target.
			/// </summary>
			public override Unit Invoke(FSharpValueOption<ViewElement> prev, ViewElement curr, Label target) {
				ViewBuilders.UpdateLabel(prev, curr, target);
				return null;
			}
		}

		[Serializable]
		internal sealed class LabelAttacher : OptimizedClosures.FSharpFunc<int, FSharpValueOption<ViewElement>, ViewElement, object, Unit> {
			internal LabelAttacher() {
			}

			public override Unit Invoke(int key, FSharpValueOption<ViewElement> prev, ViewElement curr, object target) {
				return null;
			}
		}

		[Serializable]
		internal sealed class OpenPrivacyHandler : FSharpFunc<Unit, Unit> {
			/// <summary>
			/// Holds the dispatch function captured at construction; Invoke calls it on every tap.
			/// </summary>
			public FSharpFunc<Message, Unit> dispatch;

			internal OpenPrivacyHandler(FSharpFunc<Message, Unit> dispatch) {
				this.dispatch = dispatch;
			}

			/// <summary>
			/// Ignores the unit argument and returns whatever dispatch returns for
			/// Message.OpenPrivacy.
			/// </summary>
			public override Unit Invoke(Unit _arg3) {
				return dispatch.Invoke(Message.OpenPrivacy);
			}
		}

		[Serializable]
		internal sealed class PolicyTapRecognizerCreator : FSharpFunc<Unit, TapGestureRecognizer> {
			internal PolicyTapRecognizerCreator() {
			}

			public override TapGestureRecognizer Invoke(Unit unitVar) {
				return new TapGestureRecognizer();
			}
		}

		[Serializable]
		internal sealed class PolicyTapRecognizerUpdater : OptimizedClosures.FSharpFunc<FSharpValueOption<ViewElement>, ViewElement, TapGestureRecognizer, Unit> {
			internal PolicyTapRecognizerUpdater() {
			}

			/// <summary>
			/// The recognizer is updated the same way as a label, through the matching ViewBuilders
			/// method.
			/// </summary>
			public override Unit Invoke(FSharpValueOption<ViewElement> prev, ViewElement curr, TapGestureRecognizer target) {
				ViewBuilders.UpdateTapGestureRecognizer(prev, curr, target);
				return null;
			}
		}

		[Serializable]
		internal sealed class EmptyKeyedUpdater : OptimizedClosures.FSharpFunc<int, FSharpValueOption<ViewElement>, ViewElement, object, Unit> {
			internal EmptyKeyedUpdater() {
			}

			/// <summary>
			/// Does nothing for any key, so children never change the target.
			/// </summary>
			public override Unit Invoke(int key, FSharpValueOption<ViewElement> prev, ViewElement curr, object target) {
				return null;
			}
		}

		[Serializable]
		internal sealed class HintLabelFactory : FSharpFunc<Unit, Label> {
			internal HintLabelFactory() {
			}

			public override Label Invoke(Unit unitVar) {
				return new Label();
			}
		}

		[Serializable]
		internal sealed class HintLabelUpdater : OptimizedClosures.FSharpFunc<FSharpValueOption<ViewElement>, ViewElement, Label, Unit> {
			internal HintLabelUpdater() {
			}

			/// <summary>
			/// Has the same behaviour as LabelUpdater2.
			/// </summary>
			public override Unit Invoke(FSharpValueOption<ViewElement> prev, ViewElement curr, Label target) {
				ViewBuilders.UpdateLabel(prev, curr, target);
				return null;
			}
		}

		[Serializable]
		internal sealed class IgnoredKeyedUpdater : OptimizedClosures.FSharpFunc<int, FSharpValueOption<ViewElement>, ViewElement, object, Unit> {
			internal IgnoredKeyedUpdater() {
			}

			public override Unit Invoke(int key, FSharpValueOption<ViewElement> prev, ViewElement curr, object target) {
				return null;
			}
		}
	}
}

namespace App.Layout {
	/// <summary>
	/// Its static fields are initialized in textual order when the class is first used.
	/// </summary>
	internal static class StartPageDefaults {
		internal static readonly PhoneInfo DefaultPhoneInfo = new PhoneInfo(CountryCode.InitialCountry, CountryCode.InitialCode, String.Empty, String.Empty, false, new ViewRef<InputFieldControl>(), new ViewRef<InputFieldControl>());
		/// <summary>
		/// The label array is produced by enumerating PlaceholderLabelSequence to completion with
		/// SeqModule.ToArray.
		/// </summary>
		internal static readonly SendCodeModel DefaultSendCodeModel = new SendCodeModel(new ViewRef<InputFieldControl>(),
			SeqModule.ToArray<ViewRef<Label>>(new StartPage.PlaceholderLabelSequence(null, 0, null)), String.Empty, false, DateTime.MinValue, false, 60);
		internal static readonly PageType InitialPageType = PageType.Start;
		/// <summary>
		/// In F#, a null FSharpOption is None, so these five text fields and the media path all
		/// start empty.
		/// </summary>
		internal static readonly FSharpOption<string> NullableTextFirst = null;
		internal static readonly FSharpOption<string> NullableTextSecond = null;
		internal static readonly FSharpOption<string> NullableTextThird = null;
		internal static readonly FSharpOption<string> NullableTextFourth = null;
		internal static readonly FSharpOption<string> NullableTextFifth = null;
		internal static readonly FSharpOption<UI.MediaPath> NullableMediaPath = null;
		internal static readonly ViewRef<IndicatorView> IndicatorViewRef = new ViewRef<IndicatorView>();
		/// <summary>
		/// Builds the model from StartPage members rather than from the fields above, and gives it
		/// a new, empty ConcurrentDictionary.
		/// </summary>
		internal static readonly Model DefaultModel = new Model(StartPage.CurrentPageType, StartPage.defaultPhoneInfo, StartPage.CodeText, StartPage.NameText, StartPage.ProfileText, StartPage.PhoneNumberText,
			StartPage.CountryCodeText, StartPage.ProfilePhoto, new ConcurrentDictionary<Field, string>(), StartPage.defaultSendCodeModel, StartPage.PageIndicator, false, CodeType.Sms,
			false, 0);
		/// <summary>
		/// Not readonly and starts null, so code holding a timer must assign it here first.
		/// </summary>
		internal static Timer ResendTimer = null;
		internal static readonly Size ScreenSize = DeviceModule.screenSize.Value;
		internal static readonly Size defaultCarouselSize = StartPage.CarouselSize;
		/// <summary>
		/// This must stay below defaultCarouselSize: if the order were reversed, it would read a
		/// default Size with height 0 and always be true. For example, a height of 1400 gives true
		/// and a height of 1600 gives false.
		/// </summary>
		internal static readonly bool IsSmallScreen = defaultCarouselSize.Height < 1500d;
		/// <summary>
		/// Not readonly; it starts at 0 until assigned.
		/// </summary>
		internal static int indecatorCount;
	}
}

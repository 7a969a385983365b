/*
 * Implements the start/sign-in flow's back-button handling, setup and update steps in an Elm-style
 * loop. Each update takes an immutable Model and returns a rebuilt Model, an empty command list
 * and a NavigationMessage for the app's navigator. Defaults and the resend timer are kept in
 * StartPageDefaults and exposed here through properties, so every call sees the same instances.
 * init assigns the timer that updateBack and updateNext later stop, so those paths rely on init
 * having run.
 */
using System;
using System.Timers;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using App.Layout;
using Xamarin.Forms.PlatformConfiguration.AndroidSpecific;

namespace Messenger.StartPage
{
    using Cmd = FSharpList<FSharpFunc<FSharpFunc<Models.Message, Unit>, Unit>>;
    using UpdateResult = Tuple<Models.Model, FSharpList<FSharpFunc<FSharpFunc<Models.Message, Unit>, Unit>>, NavigationMessage>;

    public static partial class StartPage
    {
        public const string Tag = "StartPage";

        public static Models.PhoneInfo defaultPhoneInfo => StartPageDefaults.DefaultPhoneInfo;

        public static Models.SendCodeModel defaultSendCodeModel => StartPageDefaults.DefaultSendCodeModel;

        public static Models.Model defaultModel => StartPageDefaults.DefaultModel;

        internal static Models.PageType CurrentPageType => StartPageDefaults.InitialPageType;

        internal static FSharpOption<string> PhoneNumberText => StartPageDefaults.NullableTextFirst;

        internal static FSharpOption<string> CountryCodeText => StartPageDefaults.NullableTextSecond;

        internal static FSharpOption<string> CodeText => StartPageDefaults.NullableTextThird;

        internal static FSharpOption<string> NameText => StartPageDefaults.NullableTextFourth;

        internal static FSharpOption<string> ProfileText => StartPageDefaults.NullableTextFifth;

        internal static FSharpOption<UI.MediaPath> ProfilePhoto => StartPageDefaults.NullableMediaPath;

        internal static Fabulous.ViewRef<global::Xamarin.Forms.IndicatorView> PageIndicator => StartPageDefaults.IndicatorViewRef;

        /// <summary>
        /// Returns true only on the Start page, and dispatches nothing there. On every other page
        /// it dispatches Back and returns false. On Phone it first clears the phone text and resets
        /// the code to the ChooseCountry header, and only then sends Back, so the fields are
        /// emptied before updateBack moves to Start.
        /// </summary>
        public static bool onBackButtonPressed(Models.Model model, FSharpFunc<Models.Message, Unit> dispatch)
        {
            switch (model.pageType.Tag)
            {
                case Models.PageType.Tags.Start:
                    return true;
                case Models.PageType.Tags.Phone:
                    dispatch.Invoke(Models.Message.NewSetPhone(string.Empty));
                    dispatch.Invoke(Models.Message.NewSetCode(string.Empty, global::Localization.Resources.ChooseCountry_Header));
                    dispatch.Invoke(Models.Message.Back);
                    return false;
                default:
                    dispatch.Invoke(Models.Message.Back);
                    return false;
            }
        }

        /// <summary>
        /// Backed by StartPageDefaults so the timer created in init outlives the call and can be
        /// stopped from the update functions.
        /// </summary>
        public static Timer resendTimer
        {
            get => StartPageDefaults.ResendTimer;
            set => StartPageDefaults.ResendTimer = value;
        }

        /// <summary>
        /// Each call builds a new repeating 1000 ms timer and replaces the stored one, but does not
        /// start it. It also subscribes dispatch to MediaPicker.imageStream. It returns no commands
        /// and two disposables, the timer first and then the image subscription, for the caller to
        /// release.
        /// </summary>
        public static Tuple<FSharpList<FSharpFunc<FSharpFunc<TMessage, Unit>, Unit>>, FSharpList<IDisposable>> init<TMessage>(FSharpFunc<Models.Message, Unit> dispatch)
        {
            resendTimer = new Timer(1000.0);
            resendTimer.AutoReset = true;

            var timer = resendTimer;
            // Elapsed events are passed to TimerElapsedHandler together with dispatch, so every
            // tick is turned into a message for the loop.
            var onElapsed = new TimerElapsedHandler(dispatch);
            timer.Elapsed += (sender, args) => onElapsed.Invoke(args);

            var pickImageSub = MediaPicker.imageStream.Sub(new MediaPathHandler(dispatch));

            return Tuple.Create(
                FSharpList<FSharpFunc<FSharpFunc<TMessage, Unit>, Unit>>.Empty,
                FSharpList<IDisposable>.Cons(resendTimer, FSharpList<IDisposable>.Cons(pickImageSub, FSharpList<IDisposable>.Empty)));
        }

        /// <summary>
        /// Copies every Model field and changes only the page type. If Model gains or reorders
        /// fields, this call and the other full constructor calls in this file must be updated
        /// together.
        /// </summary>
        private static Models.Model WithPageType(Models.Model model, Models.PageType pageType)
        {
            return new Models.Model(pageType, model.phoneInfo, model.firstName, model.lastName, model.username, model.login, model.password, model.imagePath, model.fieldValues, model.sendCodeModel, model.phoneFocus, model.isConnectionMaking, model.phoneNumberVerifyAnimation, model.keyboardShown, model.imageStateViewRef);
        }

        /// <summary>
        /// Moves one page back. Phone goes to Start and restores the default phone info.
        /// CountrySelect goes to Phone. Profile goes to Phone with login, password and imagePath
        /// set to null, sendCodeModel reset and keyboardShown false. Code stops the timer and
        /// resets sendCodeModel. Any other page is returned unchanged.
        /// </summary>
        internal static UpdateResult updateBack(Models.Model model, Unit unitVar)
        {
            Models.Model updated;
            switch (model.pageType.Tag)
            {
                case Models.PageType.Tags.Phone:
                    updated = new Models.Model(Models.PageType.Start, defaultPhoneInfo, model.firstName, model.lastName, model.username, model.login, model.password, model.imagePath, model.fieldValues, model.sendCodeModel, model.phoneFocus, model.isConnectionMaking, model.phoneNumberVerifyAnimation, model.keyboardShown, model.imageStateViewRef);
                    break;
                case Models.PageType.Tags.CountrySelect:
                    updated = WithPageType(model, Models.PageType.Phone);
                    break;
                case Models.PageType.Tags.Profile:
                    updated = new Models.Model(Models.PageType.Phone, model.phoneInfo, model.firstName, model.lastName, model.username, null, null, null, model.fieldValues, defaultSendCodeModel, model.phoneFocus, model.isConnectionMaking, model.phoneNumberVerifyAnimation, false, model.imageStateViewRef);
                    break;
                case Models.PageType.Tags.Code:
                    resendTimer.Stop();
                    // A null login leads back to Phone, and any non-null login leads back to
                    // Profile, because Profile is the page that precedes Code when a login exists.
                    var previousPage = model.login == null ? Models.PageType.Phone : Models.PageType.Profile;
                    updated = new Models.Model(previousPage, model.phoneInfo, model.firstName, model.lastName, model.username, model.login, model.password, model.imagePath, model.fieldValues, defaultSendCodeModel, model.phoneFocus, model.isConnectionMaking, model.phoneNumberVerifyAnimation, model.keyboardShown, model.imageStateViewRef);
                    break;
                default:
                    updated = model;
                    break;
            }

            return new UpdateResult(updated, Cmd.Empty, NavigationMessage.NoOp);
        }

        /// <summary>
        /// msg must be a Message.Next case. Any other case makes the cast throw
        /// InvalidCastException.
        /// </summary>
        internal static UpdateResult updateNext(Models.Message msg, Models.Model model, Unit unitVar)
        {
            var next = ((Models.Message.Next)msg).Item;

            // Leaving for Profile, Password or Sync stops the resend countdown before the
            // page-specific handling below.
            switch (next.Tag)
            {
                case Models.PageType.Tags.Profile:
                case Models.PageType.Tags.Password:
                case Models.PageType.Tags.Sync:
                    resendTimer.Stop();
                    break;
            }

            switch (next.Tag)
            {
                case Models.PageType.Tags.Start:
                    return new UpdateResult(WithPageType(model, next), Cmd.Empty, NavigationMessage.NoOp);
                case Models.PageType.Tags.Code:
                    // The Pan mode is set even when a connection attempt is already running. Only
                    // when isConnectionMaking is false does Phone.nextPage build the result, so a
                    // repeated Next during a pending request leaves the model as it is.
                    Messenger.Platform.Keyboard.setSoftInputMode.Invoke(WindowSoftInputModeAdjust.Pan);
                    if (!model.isConnectionMaking)
                    {
                        return Phone.nextPage(model);
                    }
                    return new UpdateResult(model, Cmd.Empty, NavigationMessage.NoOp);
                case Models.PageType.Tags.Sync:
                    Messenger.Platform.Keyboard.setSoftInputMode.Invoke(WindowSoftInputModeAdjust.Resize);
                    // Runs ClearInputHandler on the code-input value only when codeNumbers holds
                    // Some. The model keeps its page type, and the move to Sync happens through
                    // PushAndClear instead.
                    OptionModule.Iterate(new ClearInputHandler(), model.sendCodeModel.codeNumbers.TryValue);
                    return new UpdateResult(model, Cmd.Empty, NavigationMessage.NewPushAndClear(AppPage.NewSync(false)));
                default:
                    // Every target not handled above, for example CountrySelect or Profile,
                    // switches back to Resize mode and only changes the page type.
                    Messenger.Platform.Keyboard.setSoftInputMode.Invoke(WindowSoftInputModeAdjust.Resize);
                    return new UpdateResult(WithPageType(model, next), Cmd.Empty, NavigationMessage.NoOp);
            }
        }

        /// <summary>
        /// msg must be a KeyboardFocused case, otherwise the cast throws. Only the Phone branch
        /// uses the focused value, storing it as the fifth PhoneInfo argument. Profile always sets
        /// keyboardShown to true, and Code always sets the fourth SendCodeModel argument to true,
        /// whatever the value is. Other pages are left unchanged.
        /// </summary>
        internal static UpdateResult updateKeyboardFocused(Models.Message msg, Models.Model model, Unit unitVar)
        {
            var focused = ((Models.Message.KeyboardFocused)msg).Item;

            Models.Model updated;
            switch (model.pageType.Tag)
            {
                case Models.PageType.Tags.Phone:
                    var info = model.phoneInfo;
                    var phoneInfo = new Models.PhoneInfo(info.flags, info.code, info.codeText, info.phoneNumber, focused, info.phoneNumberText, info.allPhoneCodes);
                    updated = new Models.Model(model.pageType, phoneInfo, model.firstName, model.lastName, model.username, model.login, model.password, model.imagePath, model.fieldValues, model.sendCodeModel, model.phoneFocus, model.isConnectionMaking, model.phoneNumberVerifyAnimation, model.keyboardShown, model.imageStateViewRef);
                    break;
                case Models.PageType.Tags.Profile:
                    updated = new Models.Model(model.pageType, model.phoneInfo, model.firstName, model.lastName, model.username, model.login, model.password, model.imagePath, model.fieldValues, model.sendCodeModel, model.phoneFocus, model.isConnectionMaking, model.phoneNumberVerifyAnimation, true, model.imageStateViewRef);
                    break;
                case Models.PageType.Tags.Code:
                    var sendCode = model.sendCodeModel;
                    var sendCodeModel = new Models.SendCodeModel(sendCode.codeNumbers, sendCode.loginInfo, sendCode.phoneCodeHash, true, sendCode.codeIsWrong, sendCode.codeCounter, sendCode.resendVisibility);
                    updated = new Models.Model(model.pageType, model.phoneInfo, model.firstName, model.lastName, model.username, model.login, model.password, model.imagePath, model.fieldValues, sendCodeModel, model.phoneFocus, model.isConnectionMaking, model.phoneNumberVerifyAnimation, model.keyboardShown, model.imageStateViewRef);
                    break;
                default:
                    updated = model;
                    break;
            }

            return new UpdateResult(updated, Cmd.Empty, NavigationMessage.NoOp);
        }
    }
}

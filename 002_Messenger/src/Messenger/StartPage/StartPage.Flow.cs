// The sign-in flow's pieces that the start page's files call and nobody defined, written from their
// callers: StartPage.update/view (AppPageCache.ViewStartPage), CreateView (CreateView2), the init
// closures, Phone.nextPage and the phone text checks, Profile.next, CountryCode, LabelParams.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Timers;
using Fabulous;
using Fabulous.XamarinForms;
using Messenger.Xamarin.InputField;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using Xamarin.Forms;
using Authorization = MtProto.Api.Scheme.Auth.Authorization;
using RequestError = MtProto.Client.Client.RequestError;
using StyleSheet = Xamarin.Forms.StyleSheets.StyleSheet;

namespace Messenger.StartPage
{
    using Messenger.StartPage.Models;
    using Cmd = FSharpList<FSharpFunc<FSharpFunc<Models.Message, Unit>, Unit>>;
    using UpdateResult = Tuple<Models.Model, FSharpList<FSharpFunc<FSharpFunc<Models.Message, Unit>, Unit>>, NavigationMessage>;

    public static class CountryCode
    {
        /// <summary>No country is chosen at first: the header asks for one and the calling code is empty.</summary>
        public static string InitialCountry => global::Localization.Resources.ChooseCountry_Header;
        public static string InitialCode => string.Empty;
    }

    public static class LabelParams
    {
        /// <summary>
        /// Only iOS takes the ios value; every other RuntimePlatform gets the android value. For
        /// example, title's getFontSize(20, 20) is 20 everywhere.
        /// </summary>
        public static InputTypes.FontSize.Value getFontSize(double android, double ios) =>
            InputTypes.FontSize.Value.NewSize(global::Xamarin.Forms.Device.RuntimePlatform == global::Xamarin.Forms.Device.iOS ? ios : android);
    }

    public static class Profile
    {
        /// <summary>Signs the new number up once a first name is given.</summary>
        public static void next(Model model, FSharpFunc<Message, Unit> dispatch)
        {
            // fieldText turns a missing key into "", so a blank or whitespace-only name such as "
            // " dispatches nothing.
            if (!string.IsNullOrWhiteSpace(StartPage.fieldText(model, Field.FirstName)))
                dispatch.Invoke(Message.SignUp);
        }
    }

    public static partial class Phone
    {
        public const string Tag = "PhonePage";

        internal sealed partial class PageAction
        {
            /// <summary>
            /// Posts Next with the page this action was made for, through the class's dispatch and
            /// page fields.
            /// </summary>
            public override Unit Invoke(Unit unitVar) => dispatch.Invoke(Message.NewNext(page));
        }

        /// <summary>
        /// Each call returns a new updater of the curried shape that ViewElement.Create takes for
        /// attached properties: (index, previous element option, element, target).
        /// </summary>
        internal static FSharpFunc<int, FSharpFunc<FSharpValueOption<ViewElement>, FSharpFunc<ViewElement, FSharpFunc<T, Unit>>>> updateAttachedProperties<T>() => new GenericTargetNoOpA<T>();

        /// <summary>Digits only (an emptied field too), e.g. "123" yes, "12a" no.</summary>
        internal static bool IsPhoneNumber(string newText, string oldText) => (newText ?? string.Empty).All(char.IsDigit);

        /// <summary>The calling-code field's text: its digits become the code.</summary>
        internal static Unit DispatchPhone(FSharpFunc<Message, Unit> dispatch, PhoneInfo model, string text) =>
            dispatch.Invoke(Message.NewSetCode(text ?? string.Empty, model.flags));

        /// <summary>
        /// Filters the phone field's edits before they reach the model. Digit-only text becomes
        /// SetPhone. Any other text dispatches nothing and instead passes the bound control, if
        /// phoneNumberText holds one, to InputBackspaceRemover.
        /// </summary>
        internal static void HandlePhoneTextChanged(FSharpFunc<Message, Unit> dispatch, PhoneInfo model, TextChangedEventArgs args)
        {
            // An event whose new text equals the old one, for example from Text being set back to
            // its current value, is ignored so it is not dispatched again.
            if (string.Equals(args.NewTextValue, args.OldTextValue)) return;
            // A null new text counts as "", which passes the digit check, so clearing the field
            // sends SetPhone "".
            if (IsPhoneNumber(args.NewTextValue, args.OldTextValue))
                dispatch.Invoke(Message.NewSetPhone(args.NewTextValue ?? string.Empty));
            else
                OptionModule.Iterate(new InputBackspaceRemover(), model.phoneNumberText.TryValue);
        }

        /// <summary>Sends the code request for the number typed; the reply comes back as ProcessAuthResult.</summary>
        internal static UpdateResult nextPage(Model model)
        {
            // Copies the model with isConnectionMaking (the twelfth argument) set to true while
            // the request runs. ProcessAuthResult sets it back to false.
            var sending = new Model(model.pageType, model.phoneInfo, model.firstName, model.lastName, model.username, model.login, model.password, model.imagePath, model.fieldValues, model.sendCodeModel, model.phoneFocus, true, model.phoneNumberVerifyAnimation, model.keyboardShown, model.imageStateViewRef);
            // The calling code gets a leading "+": code "44" is sent as "+44".
            return new UpdateResult(sending, Fabulous.Cmd.ofAsyncMsg(new SendCodeRequest(model, "+" + model.phoneInfo.code).Invoke(null)), NavigationMessage.NoOp);
        }
    }

    public static partial class StartPage
    {
        internal sealed partial class PageNavigationAction
        {
            /// <summary>
            /// Same as Phone's PageAction: a command or tap here posts Next for the stored page.
            /// </summary>
            public override Unit Invoke(Unit unitVar) => dispatch.Invoke(Message.NewNext(page));
        }

        internal sealed partial class SourceAttributeWriter
        {
            /// <summary>
            /// The builder that the class's Invoke writes its attribute into.
            /// </summary>
            public AttributesBuilder attribs;
            internal SourceAttributeWriter(AttributesBuilder attribs) { this.attribs = attribs; }
        }

        internal sealed class TimerElapsedHandler
        {
            readonly FSharpFunc<Message, Unit> dispatch;
            internal TimerElapsedHandler(FSharpFunc<Message, Unit> dispatch) { this.dispatch = dispatch; }
            /// <summary>
            /// Every tick of the resend timer becomes ResendTick; the event arguments are not read.
            /// </summary>
            internal void Invoke(ElapsedEventArgs args) => dispatch.Invoke(Message.ResendTick);
        }

        internal sealed class MediaPathHandler : FSharpFunc<UI.MediaPath, Unit>
        {
            readonly FSharpFunc<Message, Unit> dispatch;
            internal MediaPathHandler(FSharpFunc<Message, Unit> dispatch) { this.dispatch = dispatch; }
            /// <summary>
            /// A picked image path becomes SetImage, which update stores as the model's imagePath.
            /// </summary>
            public override Unit Invoke(UI.MediaPath path) => dispatch.Invoke(Message.NewSetImage(path));
        }

        internal sealed class ClearInputHandler : FSharpFunc<InputFieldControl, Unit>
        {
            /// <summary>
            /// Returns null because F# represents unit as null.
            /// </summary>
            public override Unit Invoke(InputFieldControl input) { input.Text = string.Empty; return null; }
        }

        /// <summary>One label ref per code digit cell.</summary>
        internal sealed class PlaceholderLabelSequence : IEnumerable<ViewRef<Label>>
        {
            internal PlaceholderLabelSequence(IEnumerator<int> digits, int pc, ViewRef<Label> current) { }
            /// <summary>
            /// Each enumeration yields exactly five new refs, so two enumerations never share a
            /// ref.
            /// </summary>
            public IEnumerator<ViewRef<Label>> GetEnumerator() => Enumerable.Range(0, 5).Select(_ => new ViewRef<Label>()).GetEnumerator();
            IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
        }

        /// <summary>
        /// Read again on every access from StartPageDefaults.ScreenSize.
        /// </summary>
        internal static Size CarouselSize => global::App.Layout.StartPageDefaults.ScreenSize;

        /// <summary>
        /// Builds an image that fills its AbsoluteLayout. The flags All make the bounds
        /// proportional, so (0, 0, 1, 1) is the whole parent, and AspectFit keeps the picture's
        /// ratio inside it.
        /// </summary>
        internal static ViewElement getIcon(string image)
        {
            var attribs = new AttributesBuilder(3);
            attribs.Add(ViewAttributes.ImageSourceAttribKey, InputTypes.Image.Value.NewImagePath(image));
            attribs.Add(ViewAttributes.ImageAspectAttribKey, Aspect.AspectFit);
            attribs.Add(ViewAttributes.LayoutFlagsAttribKey, AbsoluteLayoutFlags.All);
            return ViewElement.Create<global::Xamarin.Forms.Image>(FuncConvert.FromFunc(() => new global::Xamarin.Forms.Image()), FuncConvert.FromAction<FSharpValueOption<ViewElement>, ViewElement, global::Xamarin.Forms.Image>(ViewBuilders.UpdateImage), new AbsoluteLayoutAttachedPropertiesUpdater(), attribs)
                .WithAttribute(ViewAttributes.LayoutBoundsAttribKey, new Rectangle(0, 0, 1, 1));
        }

        /// <summary>
        /// A field that was never typed in reads as "", so callers such as SignUp and CheckPassword
        /// never get a missing key.
        /// </summary>
        internal static string fieldText(Model model, Field field) => model.fieldValues.TryGetValue(field, out var text) ? text : string.Empty;

        /// <summary>
        /// For example, code "44" and number "7911" give "+447911", the number that sign-in,
        /// sign-up and the saved config use.
        /// </summary>
        static string fullPhone(Model model) => "+" + model.phoneInfo.code + model.phoneInfo.phoneNumber;

        /// <summary>
        /// Model is rebuilt through its constructor, so these helpers copy every field and replace
        /// only the named ones.
        /// </summary>
        static Model withPhoneInfo(Model m, PhoneInfo p) =>
            new Model(m.pageType, p, m.firstName, m.lastName, m.username, m.login, m.password, m.imagePath, m.fieldValues, m.sendCodeModel, m.phoneFocus, m.isConnectionMaking, m.phoneNumberVerifyAnimation, m.keyboardShown, m.imageStateViewRef);

        /// <summary>
        /// Replaces pageType, isConnectionMaking and sendCodeModel. The CodeType goes into the
        /// phoneNumberVerifyAnimation slot.
        /// </summary>
        static Model withSendCode(Model m, PageType page, bool connecting, CodeType codeType, SendCodeModel s) =>
            new Model(page, m.phoneInfo, m.firstName, m.lastName, m.username, m.login, m.password, m.imagePath, m.fieldValues, s, m.phoneFocus, connecting, codeType, m.keyboardShown, m.imageStateViewRef);

        /// <summary>
        /// Replaces the code hash, the time the code was judged wrong and the resend countdown in
        /// seconds; the other fields are kept.
        /// </summary>
        static SendCodeModel withCode(SendCodeModel s, string hash, DateTime wrongAt, int seconds) =>
            new SendCodeModel(s.codeNumbers, s.loginInfo, hash, s.keyboardFocused, wrongAt, s.codeCounter, seconds);

        /// <summary>Runs a sign-in step off the loop and posts its message when done.</summary>
        static Cmd later(Func<Task<Message>> step) =>
            Fabulous.Cmd.ofAsyncMsg(ExtraTopLevelOperators.DefaultAsyncBuilder.Delay(FuncConvert.FromFunc(() => FSharpAsync.AwaitTask(step()))));

        /// <summary>
        /// Runs the request on the shared current client. Its Ok or RequestError result comes back
        /// as AuthResult, so every sign-in path ends in the same branch of update.
        /// </summary>
        static Cmd authorize(MtProto.Client.Client.Request<Authorization, RequestError> request) =>
            later(async () => Message.NewAuthResult(await FSharpAsync.StartAsTask(MtProto.Client.Client.Request.executeAsync(Messenger.Shared.Client.current, request), null, null)));

        /// <summary>
        /// Password sign-in takes up to two requests. It first fetches the account's password
        /// settings, then computes the SRP check locally, and only then sends Auth.checkPassword.
        /// </summary>
        static async Task<Message> checkPassword(string password)
        {
            var client = Messenger.Shared.Client.current;
            var settings = await FSharpAsync.StartAsTask(MtProto.Client.Client.Request.executeAsync(client, MtProto.Client.Api.Account.getPassword), null, null);
            // A failed settings fetch is passed on as an AuthResult error, so update handles it
            // like any other sign-in error.
            if (settings.IsError) return Message.NewAuthResult(FSharpResult<Authorization, RequestError>.NewError(settings.ErrorValue));
            var check = Messenger.Shared.SRP.computeCheck(settings.ResultValue, password);
            // A local SRP failure never reaches the server: its text becomes the password status
            // shown on the page.
            if (check.IsError) return Message.NewSetPasswordStatus(FSharpOption<string>.Some(check.ErrorValue));
            return Message.NewAuthResult(await FSharpAsync.StartAsTask(MtProto.Client.Client.Request.executeAsync(client, MtProto.Client.Api.Auth.checkPassword(check.ResultValue)), null, null));
        }

        /// <summary>
        /// An RPC error yields the server's error text, which AuthResult matches, e.g.
        /// "SESSION_PASSWORD_NEEDED". Any other error kind falls back to ToString and so lands in
        /// the default case.
        /// </summary>
        static string rpcError(RequestError error) => error is RequestError.RpcError rpc ? rpc.Item.ErrorMessage : error.ToString();

        /// <summary>
        /// The sign-in reducer. Each case builds a new model, the commands to run and a navigation
        /// message; the cases written here all use NoOp navigation. Back, Next and KeyboardFocused
        /// are handed to their own update helpers, and tags not listed leave the model unchanged.
        /// </summary>
        public static UpdateResult update(Message msg, Model model)
        {
            var none = Cmd.Empty;
            var s = model.sendCodeModel;
            switch (msg.Tag)
            {
                case Message.Tags.Back:
                    return updateBack(model, null);
                case Message.Tags.Next:
                    return updateNext(msg, model, null);
                case Message.Tags.KeyboardFocused:
                    return updateKeyboardFocused(msg, model, null);
                case Message.Tags.SetPhone:
                {
                    var p = model.phoneInfo;
                    // Only phoneNumber, the fourth PhoneInfo field, changes.
                    return new UpdateResult(withPhoneInfo(model, new PhoneInfo(p.flags, p.code, p.codeText, ((Message.SetPhone)msg).Item, p.focused, p.phoneNumberText, p.allPhoneCodes)), none, NavigationMessage.NoOp);
                }
                case Message.Tags.SetCode:
                {
                    var p = model.phoneInfo;
                    var code = (Message.SetCode)msg;
                    // Item1, the typed calling code, fills both code and codeText; Item2 replaces
                    // flags.
                    return new UpdateResult(withPhoneInfo(model, new PhoneInfo(code.Item2, code.Item1, code.Item1, p.phoneNumber, p.focused, p.phoneNumberText, p.allPhoneCodes)), none, NavigationMessage.NoOp);
                }
                case Message.Tags.ProcessAuthResult:
                {
                    var res = ((Message.ProcessAuthResult)msg).Item;
                    if (res.IsError)
                    {
                        // The alert is started without being awaited, so update returns at once.
                        // The page stays where it is with isConnectionMaking false, and the user
                        // can try again.
                        FSharpAsync.Start(UI.Alert.show(global::Localization.Resources.PhonePage_AuthError, rpcError(res.ErrorValue), global::Localization.Resources.PhonePage_Ok), null);
                        return new UpdateResult(withSendCode(model, model.pageType, false, model.phoneNumberVerifyAnimation, s), none, NavigationMessage.NoOp);
                    }
                    // Starts the timer whose ticks count the resend delay down.
                    resendTimer.Start();
                    var sent = res.ResultValue;
                    // Moves to the Code page with the server's code hash. codeIsWrong is reset to
                    // MinValue, which hides the wrong-code label. The countdown takes the server's
                    // Timeout, or 60 seconds when there is none.
                    return new UpdateResult(withSendCode(model, PageType.Code, false, model.phoneNumberVerifyAnimation, withCode(s, sent.PhoneCodeHash, DateTime.MinValue, OptionModule.DefaultValue(60, sent.Timeout))), none, NavigationMessage.NoOp);
                }
                case Message.Tags.SetResendResult:
                {
                    var r = (Message.SetResendResult)msg;
                    // A resend restarts the timer and keeps the earlier hash. Item1, the new
                    // CodeType, goes into the phoneNumberVerifyAnimation slot, and Item2 restarts
                    // the countdown.
                    resendTimer.Start();
                    return new UpdateResult(withSendCode(model, model.pageType, model.isConnectionMaking, r.Item1, withCode(s, s.phoneCodeHash, s.codeIsWrong, r.Item2)), none, NavigationMessage.NoOp);
                }
                case Message.Tags.ResendTick:
                    // The timer stops on the tick that reaches zero. With 2 seconds left this tick
                    // gives 1 and the timer keeps running; with 1 left it gives 0 and the timer
                    // stops. Math.Max keeps a countdown already at 0 from going negative.
                    if (s.resendVisibility <= 1) resendTimer.Stop();
                    return new UpdateResult(withSendCode(model, model.pageType, model.isConnectionMaking, model.phoneNumberVerifyAnimation, withCode(s, s.phoneCodeHash, s.codeIsWrong, Math.Max(0, s.resendVisibility - 1))), none, NavigationMessage.NoOp);
                case Message.Tags.Resend:
                    // ofAsyncMsgOption lets the resend request finish without posting any message.
                    return new UpdateResult(model, Fabulous.Cmd.ofAsyncMsgOption(new Phone.ResendCodeRequest(model).Invoke(null)), NavigationMessage.NoOp);
                case Message.Tags.SignIn:
                    // Item is the code the user typed; the hash is the one stored from
                    // ProcessAuthResult.
                    return new UpdateResult(model, authorize(MtProto.Client.Api.Auth.signIn(fullPhone(model), s.phoneCodeHash, ((Message.SignIn)msg).Item)), NavigationMessage.NoOp);
                case Message.Tags.SignUp:
                    // The names come from the profile fields, read when SignUp is handled.
                    return new UpdateResult(model, authorize(MtProto.Client.Api.Auth.signUp(fullPhone(model), s.phoneCodeHash, fieldText(model, Field.FirstName), fieldText(model, Field.LastName))), NavigationMessage.NoOp);
                case Message.Tags.CheckPassword:
                {
                    // The password is read now and captured by value, so edits to the field after
                    // the tap do not change this check.
                    var password = fieldText(model, Field.Password);
                    return new UpdateResult(model, later(() => checkPassword(password)), NavigationMessage.NoOp);
                }
                case Message.Tags.SetPasswordStatus:
                {
                    var status = ((Message.SetPasswordStatus)msg).Item;
                    // The status goes into the username slot (the fifth argument), which the
                    // Password page shows as its label. None clears that label.
                    return new UpdateResult(new Model(model.pageType, model.phoneInfo, model.firstName, model.lastName, status, model.login, model.password, model.imagePath, model.fieldValues, s, model.phoneFocus, model.isConnectionMaking, model.phoneNumberVerifyAnimation, model.keyboardShown, model.imageStateViewRef), none, NavigationMessage.NoOp);
                }
                case Message.Tags.AuthResult:
                {
                    var res = ((Message.AuthResult)msg).Item;
                    // On success, SelfId is saved only when the returned user is a UserEntry. The
                    // phone number is saved in every success case, and the flow then moves to the
                    // Sync page.
                    if (res.IsOk)
                    {
                        // The signed-in user is kept in the config, which the next start reads.
                        if (res.ResultValue.User is MtProto.Api.Scheme.Common.User.UserEntry user)
                            Messenger.Shared.Config.Current.SelfId = user.Item.Id;
                        Messenger.Shared.Config.Current.PhoneNumber = fullPhone(model);
                        return updateNext(Message.NewNext(PageType.Sync), model, null);
                    }
                    // Failures branch on the server's error text. A second password or an
                    // unregistered number moves to its page, and a wrong password is fed back
                    // through SetPasswordStatus with the localized message.
                    switch (rpcError(res.ErrorValue))
                    {
                        case "SESSION_PASSWORD_NEEDED":
                            return updateNext(Message.NewNext(PageType.Password), model, null);
                        case "PHONE_NUMBER_UNOCCUPIED":
                            return updateNext(Message.NewNext(PageType.Profile), model, null);
                        case "PASSWORD_HASH_INVALID":
                            return update(Message.NewSetPasswordStatus(FSharpOption<string>.Some(global::Localization.Resources.PasswordPage_Wrong)), model);
                        default:
                            // Any other error stamps codeIsWrong with the current time, which
                            // shows the wrong-code label on the Code page, and clears the
                            // connecting flag.
                            return new UpdateResult(withSendCode(model, model.pageType, false, model.phoneNumberVerifyAnimation, withCode(s, s.phoneCodeHash, DateTime.Now, s.resendVisibility)), none, NavigationMessage.NoOp);
                    }
                }
                case Message.Tags.OpenTerms:
                case Message.Tags.OpenPrivacy:
                {
                    // As Help's links: the address opens in the browser.
                    var policies = global::App.Layout.PrivacyPageData.PrivacyState;
                    // Terms and privacy share this case and differ only in which link they take.
                    var link = msg.Tag == Message.Tags.OpenTerms ? policies.TermsOfUse : policies.PrivacyPolicy;
                    // A None option is null here, so a missing link opens nothing.
                    if (link != null) Device.OpenUri(link.Value);
                    return new UpdateResult(model, none, NavigationMessage.NoOp);
                }
                case Message.Tags.SetImage:
                    // The picked path is wrapped in Some and goes into the imagePath slot.
                    return new UpdateResult(new Model(model.pageType, model.phoneInfo, model.firstName, model.lastName, model.username, model.login, model.password, FSharpOption<UI.MediaPath>.Some(((Message.SetImage)msg).Item), model.fieldValues, s, model.phoneFocus, model.isConnectionMaking, model.phoneNumberVerifyAnimation, model.keyboardShown, model.imageStateViewRef), none, NavigationMessage.NoOp);
                default:
                    return new UpdateResult(model, none, NavigationMessage.NoOp);
            }
        }

        /// <summary>The start page's bottom panel: the start button and the terms and privacy links.</summary>
        internal static Tuple<
            FSharpOption<FSharpList<ViewElement>>, FSharpOption<double>, FSharpOption<double>, FSharpOption<string>, FSharpOption<ViewElement>, FSharpOption<Color>, FSharpOption<FSharpList<ViewElement>>,
            Tuple<FSharpOption<bool>, FSharpOption<string>, FSharpOption<ViewElement>, FSharpOption<FSharpFunc<StackLayout, Unit>>, FSharpOption<FSharpList<ViewElement>>, FSharpOption<FlowDirection>, FSharpOption<FSharpFunc<FocusEventArgs, Unit>>,
            Tuple<FSharpOption<FSharpList<ViewElement>>, FSharpOption<double>, FSharpOption<LayoutOptions>, FSharpOption<bool>, FSharpOption<bool>, FSharpOption<bool>, FSharpOption<bool>,
            Tuple<FSharpOption<bool>, FSharpOption<string>, FSharpOption<Thickness>, FSharpOption<ViewElement>, FSharpOption<double>, FSharpOption<double>, FSharpOption<double>,
            Tuple<FSharpOption<StackOrientation>, FSharpOption<Thickness>, FSharpOption<ViewRef<StackLayout>>, FSharpOption<FSharpList<Tuple<string, object>>>, FSharpOption<double>, FSharpOption<double>, FSharpOption<double>,
            Tuple<FSharpOption<double>, FSharpOption<double>, FSharpOption<double>, FSharpOption<ViewElement>, FSharpOption<Color>, FSharpOption<Color>, FSharpOption<FlyoutBehavior>,
            Tuple<FSharpOption<Color>, FSharpOption<bool>, FSharpOption<bool>, FSharpOption<PresentationMode>, FSharpOption<ViewElement>, FSharpOption<Color>, FSharpOption<Color>,
            Tuple<FSharpOption<Color>, FSharpOption<bool>, FSharpOption<Color>, FSharpOption<Color>, FSharpOption<Color>, FSharpOption<ViewElement>, FSharpOption<Color>,
            Tuple<FSharpOption<FSharpFunc<Tuple<double, double>, Unit>>, FSharpOption<double>, FSharpOption<Style>, FSharpOption<FSharpList<string>>, FSharpOption<string>, FSharpOption<FSharpList<StyleSheet>>, FSharpOption<FSharpList<Style>>,
            Tuple<FSharpOption<int>, FSharpOption<object>, FSharpOption<double>, FSharpOption<double>, FSharpOption<FSharpFunc<FocusEventArgs, Unit>>, FSharpOption<LayoutOptions>, FSharpOption<IVisual>,
            Tuple<FSharpOption<double>>>>>>>>>>>> CreateView(FSharpFunc<Message, Unit> dispatch, Unit unitVar)
        {
            // The start button posts Next Phone through PageNavigationAction. Each link label gets
            // a tap recognizer whose handler is meant to post its matching Open message.
            var children = ListModule.OfArray(new[]
            {
                Fabulous.XamarinForms.View.Button(text: global::Localization.Resources.StartPage_StartMessaging, command: () => new PageNavigationAction(dispatch, PageType.Phone).Invoke(null)),
                Fabulous.XamarinForms.View.Label(text: global::Localization.Resources.StartPage_Terms, horizontalTextAlignment: TextAlignment.Center, gestureRecognizers: new[] { Fabulous.XamarinForms.View.TapGestureRecognizer(new OpenTermsAction(dispatch)) }),
                Fabulous.XamarinForms.View.Label(text: global::Localization.Resources.StartPage_Privacy, horizontalTextAlignment: TextAlignment.Center, gestureRecognizers: new[] { Fabulous.XamarinForms.View.TapGestureRecognizer(new OpenPrivacyHandler(dispatch)) }),
            });
            // Only the children are set; every other setting stays None.
            return new(FSharpOption<FSharpList<ViewElement>>.Some(children), null, null, null, null, null, null,
                new(null, null, null, null, null, null, null,
                new(null, null, null, null, null, null, null,
                new(null, null, null, null, null, null, null,
                new(null, null, null, null, null, null, null,
                new(null, null, null, null, null, null, null,
                new(null, null, null, null, null, null, null,
                new(null, null, null, null, null, null, null,
                new(null, null, null, null, null, null, null,
                new(null, null, null, null, null, null, null,
                new(null)))))))))));
        }

        /// <summary>
        /// Builds an InputFieldControl entry. Optional parts are only added when given: a null
        /// viewRef binds no ref, a null text leaves the control's own text alone, and a null
        /// handler attaches no TextChanged event.
        /// </summary>
        static ViewElement entry(string placeholder, string text, ViewRef<InputFieldControl> viewRef, Keyboard keyboard, EventHandler<TextChangedEventArgs> textChanged)
        {
            var attribs = new AttributesBuilder(6);
            // The ref is stored unboxed, so after rendering it holds the created control. Code and
            // Phone read that control's text back through it.
            if (viewRef != null) attribs.Add(ViewElement.RefAttribKey, viewRef.Unbox);
            attribs.Add(ViewAttributes.PlaceholderAttribKey, placeholder);
            // Keyed by field, so the next step's entry is a new control, not the last one with its typed text.
            attribs.Add(ViewElement.KeyAttribKey, placeholder);
            if (text != null) attribs.Add(ViewAttributes.TextAttribKey, text);
            attribs.Add(ViewAttributes.KeyboardAttribKey, keyboard);
            if (textChanged != null) attribs.Add(ViewAttributes.TextChangedAttribKey, textChanged);
            return ViewElement.Create<InputFieldControl>(new Phone.InputFieldCreator(), new Phone.InputFieldUpdater(), Phone.updateAttachedProperties<object>(), attribs);
        }

        /// <summary>An entry whose text goes straight into the model's field values.</summary>
        static ViewElement fieldEntry(Model model, Field field, string placeholder, Keyboard keyboard) =>
            entry(placeholder, null, null, keyboard, (sender, args) => model.fieldValues[field] = args.NewTextValue ?? string.Empty);

        /// <summary>The looping mascot over the start card (Lottie asset "start_mascot.json").</summary>
        static ViewElement mascot()
        {
            // The builder gets four attributes: the asset source and endless repeat through the
            // setter helpers, then a height of 160 and centered placement.
            var attribs = new AttributesBuilder(4);
            new SourceAttributeSetter(attribs).Invoke(global::Messenger.Xamarin.LottieView.LottieViewSource.NewFromAssetsByName("start_mascot.json"));
            new RepeatAttributeSetter(attribs).Invoke(global::Messenger.Xamarin.LottieView.LottieViewRepeat.Infinite);
            attribs.Add(ViewAttributes.HeightRequestAttribKey, 160.0);
            attribs.Add(ViewAttributes.HorizontalOptionsAttribKey, LayoutOptions.Center);
            return ViewElement.Create<global::Messenger.Xamarin.LottieView.LottieAnimationView>(new LottieViewFactory(), new LottieViewUpdater(), new NoOpTargetUpdater<object>(), attribs);
        }

        /// <summary>
        /// Step titles share one style: 20 points on every platform, bold and centered.
        /// </summary>
        static ViewElement title(string text) =>
            Fabulous.XamarinForms.View.Label(text: text, fontSize: LabelParams.getFontSize(20, 20), fontAttributes: FontAttributes.Bold, horizontalTextAlignment: TextAlignment.Center, margin: new Thickness(16, 24, 16, 8));

        /// <summary>
        /// Every step's Next button shares this text and margin; only the command differs.
        /// </summary>
        static ViewElement nextButton(Action command) =>
            Fabulous.XamarinForms.View.Button(text: global::Localization.Resources.PhonePage_Next, command: command, margin: new Thickness(16, 8));

        /// <summary>
        /// Builds the page for the model's current step. Each case fills a list of children, an
        /// unknown page type gets an empty list, and everything is wrapped in one white,
        /// full-height StackLayout.
        /// </summary>
        public static ViewElement view(Model model, FSharpFunc<Message, Unit> dispatch)
        {
            IEnumerable<ViewElement> children;
            switch (model.pageType.Tag)
            {
                case PageType.Tags.Start:
                    // The start step shows the mascot, the start card and the bottom panel from
                    // CreateView2, whose Value must hold an element.
                    children = new[]
                    {
                        mascot(),
                        CreateStartCard(dispatch, global::Localization.Resources.StartPage_Header, global::Localization.Resources.StartPage_Description, "start_card.png"),
                        CreateView2(dispatch, null).Value,
                    };
                    break;
                case PageType.Tags.Phone:
                {
                    // Item1 of Phone.CreateView's result holds the calling-code row that is laid
                    // out horizontally below.
                    var phone = Phone.CreateView(dispatch, model.phoneInfo, null);
                    // Next on this step posts Next Code; the phone entry's edits go through
                    // EntryTextChangedHandler.
                    children = new[]
                    {
                        title(global::Localization.Resources.PhonePage_Title),
                        Fabulous.XamarinForms.View.Label(text: model.phoneInfo.flags, horizontalTextAlignment: TextAlignment.Center),
                        Fabulous.XamarinForms.View.StackLayout(children: phone.Item1.Value, orientation: StackOrientation.Horizontal, horizontalOptions: LayoutOptions.Center),
                        entry(global::Localization.Resources.PhonePage_PhoneHint, model.phoneInfo.phoneNumber, model.phoneInfo.phoneNumberText, Keyboard.Telephone,
                            new Phone.EntryTextChangedHandler(dispatch, model.phoneInfo).Invoke),
                        nextButton(() => dispatch.Invoke(Message.NewNext(PageType.Code))),
                    };
                    break;
                }
                case PageType.Tags.Code:
                {
                    // The code entry has no model text; the Next button reads the typed code
                    // straight from the control through codeRef, and sends nothing if the ref is
                    // not bound yet.
                    var s = model.sendCodeModel;
                    var codeRef = s.codeNumbers;
                    // The wrong-code label shows once codeIsWrong is later than MinValue. The
                    // resend label shows the seconds left while the countdown is above 0, and a
                    // tap posts Resend only when the countdown in the model captured at render
                    // time is 0.
                    children = new[]
                    {
                        title(global::Localization.Resources.CodePage_Title),
                        Fabulous.XamarinForms.View.Label(text: fullPhone(model), horizontalTextAlignment: TextAlignment.Center),
                        entry(global::Localization.Resources.CodePage_CodeHint, null, codeRef, Keyboard.Numeric, null),
                        Fabulous.XamarinForms.View.Label(text: global::Localization.Resources.CodePage_WrongCode, textColor: Color.Red, horizontalTextAlignment: TextAlignment.Center, isVisible: s.codeIsWrong > DateTime.MinValue),
                        nextButton(() => OptionModule.Iterate(FuncConvert.FromAction<InputFieldControl>(input => dispatch.Invoke(Message.NewSignIn(input.Text ?? string.Empty))), codeRef.TryValue)),
                        Fabulous.XamarinForms.View.Label(text: s.resendVisibility > 0 ? s.resendVisibility.ToString() : global::Localization.Resources.CodePage_Resend, horizontalTextAlignment: TextAlignment.Center,
                            gestureRecognizers: new[] { Fabulous.XamarinForms.View.TapGestureRecognizer(() => { if (model.sendCodeModel.resendVisibility == 0) dispatch.Invoke(Message.Resend); }) }),
                    };
                    break;
                }
                case PageType.Tags.Password:
                    // The label shows the password status kept in username, or nothing when it is
                    // None. The typed password goes straight into fieldValues.
                    children = new[]
                    {
                        title(global::Localization.Resources.PasswordPage_Title),
                        Fabulous.XamarinForms.View.Label(text: OptionModule.DefaultValue(string.Empty, model.username), horizontalTextAlignment: TextAlignment.Center),
                        fieldEntry(model, Field.Password, global::Localization.Resources.PasswordPage_Hint, Keyboard.Default),
                        nextButton(() => new SetPasswordMessageAndCheckAction(dispatch).Invoke(null)),
                    };
                    break;
                case PageType.Tags.Profile:
                    // Both name fields write to fieldValues. NextProfileAction's button is meant
                    // to go through Profile.next, which signs up only once a first name is
                    // present.
                    children = new[]
                    {
                        title(global::Localization.Resources.ProfilePage_Title),
                        fieldEntry(model, Field.FirstName, global::Localization.Resources.ProfilePage_FirstNameHint, Keyboard.Text),
                        fieldEntry(model, Field.LastName, global::Localization.Resources.ProfilePage_LastNameHint, Keyboard.Text),
                        nextButton(() => new NextProfileAction(model, dispatch).Invoke(null)),
                    };
                    break;
                default:
                    // An unknown page type renders an empty page instead of failing.
                    children = new ViewElement[0];
                    break;
            }
            return Fabulous.XamarinForms.View.StackLayout(children: children, backgroundColor: Colors.white, verticalOptions: LayoutOptions.FillAndExpand);
        }
    }
}

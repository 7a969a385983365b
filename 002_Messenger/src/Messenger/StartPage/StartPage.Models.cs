// Messenger.StartPage.Models: the sign-in page's model and messages, written from their callers
// (StartPage.*, Phone.*, PhonePage, AppPageCache.ViewStartPage).
using System;
using System.Collections.Concurrent;
using Fabulous;
using Messenger.Xamarin.InputField;
using Microsoft.FSharp.Core;
using MtProto.Api.Scheme.Auth;
using Xamarin.Forms;
using Authorization = MtProto.Api.Scheme.Auth.Authorization;
using RequestError = MtProto.Client.Client.RequestError;

namespace Messenger.StartPage.Models
{
    /// <summary>
    /// Two ways a code can be sent: Model keeps one of them in phoneNumberVerifyAnimation, and
    /// SetResendResult carries one with an int.
    /// </summary>
    public enum CodeType { Sms, FlashCall }

    /// <summary>Keys of the profile form's field values.</summary>
    public enum Field { FirstName, LastName, Password }

    /// <summary>
    /// A closed set of seven pages, one per Tags constant. Callers can branch on Tag or compare
    /// against the static instances by reference; both give the same answer because no other
    /// instances can exist.
    /// </summary>
    public sealed class PageType
    {
        /// <summary>
        /// The values run 0 to 6, one per property below. A new page needs a new constant here and
        /// a new property, or a switch on Tag will never reach it.
        /// </summary>
        public static class Tags { public const int Start = 0, Phone = 1, CountrySelect = 2, Code = 3, Profile = 4, Password = 5, Sync = 6; }
        public int Tag { get; }
        /// <summary>
        /// The constructor is private, so the seven static properties are the only PageType
        /// objects. Reference equality is therefore reliable.
        /// </summary>
        PageType(int tag) { Tag = tag; }
        public static PageType Start { get; } = new PageType(Tags.Start);
        public static PageType Phone { get; } = new PageType(Tags.Phone);
        public static PageType CountrySelect { get; } = new PageType(Tags.CountrySelect);
        public static PageType Code { get; } = new PageType(Tags.Code);
        public static PageType Profile { get; } = new PageType(Tags.Profile);
        public static PageType Password { get; } = new PageType(Tags.Password);
        public static PageType Sync { get; } = new PageType(Tags.Sync);
    }

    /// <summary>The phone step: country header, calling code, number and the two entries.</summary>
    public sealed class PhoneInfo
    {
        public readonly string flags, code, codeText, phoneNumber;
        public readonly bool focused;
        /// <summary>The phone number entry and the calling-code entry.</summary>
        public readonly ViewRef<InputFieldControl> phoneNumberText, allPhoneCodes;

        /// <summary>
        /// Stores every argument as given, with no checks, so null entries or strings pass through.
        /// The class has no setters, so changing one value on the phone step means building a new
        /// PhoneInfo with all seven values.
        /// </summary>
        public PhoneInfo(string flags, string code, string codeText, string phoneNumber, bool focused, ViewRef<InputFieldControl> phoneNumberText, ViewRef<InputFieldControl> allPhoneCodes)
        {
            this.flags = flags; this.code = code; this.codeText = codeText; this.phoneNumber = phoneNumber;
            this.focused = focused; this.phoneNumberText = phoneNumberText; this.allPhoneCodes = allPhoneCodes;
        }
    }

    /// <summary>The code step: the code entry, its digit cells, the server's code hash and the resend state.</summary>
    public sealed class SendCodeModel
    {
        public readonly ViewRef<InputFieldControl> codeNumbers;
        /// <summary>
        /// readonly fixes only the array reference. Its elements can still be replaced through any
        /// model holding it, and copies of the model share the same array.
        /// </summary>
        public readonly ViewRef<Label>[] loginInfo;
        public readonly string phoneCodeHash;
        public readonly bool keyboardFocused;
        public readonly DateTime codeIsWrong;
        public readonly bool codeCounter;
        public readonly int resendVisibility;

        /// <summary>
        /// Like PhoneInfo, this model is immutable: changing any single value, such as
        /// resendVisibility, means building a new SendCodeModel from the other six.
        /// </summary>
        public SendCodeModel(ViewRef<InputFieldControl> codeNumbers, ViewRef<Label>[] loginInfo, string phoneCodeHash, bool keyboardFocused, DateTime codeIsWrong, bool codeCounter, int resendVisibility)
        {
            this.codeNumbers = codeNumbers; this.loginInfo = loginInfo; this.phoneCodeHash = phoneCodeHash; this.keyboardFocused = keyboardFocused;
            this.codeIsWrong = codeIsWrong; this.codeCounter = codeCounter; this.resendVisibility = resendVisibility;
        }
    }

    /// <summary>
    /// One immutable snapshot of the whole sign-in flow. A change is made by building a new Model
    /// with all fifteen values, carrying over the ones that stay the same.
    /// </summary>
    public sealed class Model
    {
        public readonly PageType pageType;
        public readonly PhoneInfo phoneInfo;
        /// <summary>username: on the password step, the status line shown over the entry.</summary>
        public readonly FSharpOption<string> firstName, lastName, username, login, password;
        public readonly FSharpOption<UI.MediaPath> imagePath;
        /// <summary>
        /// This is the only member of Model that can change in place. The dictionary is passed by
        /// reference, so a write through one snapshot is visible in every snapshot built with the
        /// same instance. The Field key type allows at most three entries.
        /// </summary>
        public readonly ConcurrentDictionary<Field, string> fieldValues;
        public readonly SendCodeModel sendCodeModel;
        public readonly ViewRef<IndicatorView> phoneFocus;
        public readonly bool isConnectionMaking;
        public readonly CodeType phoneNumberVerifyAnimation;
        public readonly bool keyboardShown;
        public readonly int imageStateViewRef;

        /// <summary>
        /// The arguments are positional, and five neighbouring ones are FSharpOption&lt;string&gt;
        /// (firstName through password), so swapping two of them still compiles. FSharpOption's
        /// None is represented as null, so null stands for an absent value.
        /// </summary>
        public Model(PageType pageType, PhoneInfo phoneInfo, FSharpOption<string> firstName, FSharpOption<string> lastName, FSharpOption<string> username, FSharpOption<string> login, FSharpOption<string> password, FSharpOption<UI.MediaPath> imagePath, ConcurrentDictionary<Field, string> fieldValues, SendCodeModel sendCodeModel, ViewRef<IndicatorView> phoneFocus, bool isConnectionMaking, CodeType phoneNumberVerifyAnimation, bool keyboardShown, int imageStateViewRef)
        {
            this.pageType = pageType; this.phoneInfo = phoneInfo; this.firstName = firstName; this.lastName = lastName; this.username = username;
            this.login = login; this.password = password; this.imagePath = imagePath; this.fieldValues = fieldValues; this.sendCodeModel = sendCodeModel;
            this.phoneFocus = phoneFocus; this.isConnectionMaking = isConnectionMaking; this.phoneNumberVerifyAnimation = phoneNumberVerifyAnimation;
            this.keyboardShown = keyboardShown; this.imageStateViewRef = imageStateViewRef;
        }
    }

    /// <summary>
    /// Mirrors a union type: Tag names the case. Cases without data are shared instances of the
    /// private Simple class, and cases with data are public nested classes. A type test cannot tell
    /// the Simple cases apart, so callers must use Tag or reference equality for them.
    /// </summary>
    public abstract class Message
    {
        /// <summary>
        /// The values run 0 to 17, each used once. Every case below returns its own constant, and a
        /// new case needs a fresh number here.
        /// </summary>
        public static class Tags { public const int Back = 0, Next = 1, KeyboardFocused = 2, SetPhone = 3, SetCode = 4, SetPasswordStatus = 5, CheckPassword = 6, ProcessAuthResult = 7, SetResendResult = 8, OpenTerms = 9, OpenPrivacy = 10, ShowDeveloperSettings = 11, ResendTick = 12, SetImage = 13, Resend = 14, SignIn = 15, SignUp = 16, AuthResult = 17; }
        public abstract int Tag { get; }

        /// <summary>
        /// Private, so the eight static properties below are its only instances: Back,
        /// CheckPassword, OpenTerms, OpenPrivacy, ShowDeveloperSettings, ResendTick, Resend and
        /// SignUp.
        /// </summary>
        sealed class Simple : Message { readonly int tag; public Simple(int tag) { this.tag = tag; } public override int Tag => tag; }
        public static Message Back { get; } = new Simple(Tags.Back);
        public static Message CheckPassword { get; } = new Simple(Tags.CheckPassword);
        public static Message OpenTerms { get; } = new Simple(Tags.OpenTerms);
        public static Message OpenPrivacy { get; } = new Simple(Tags.OpenPrivacy);
        public static Message ShowDeveloperSettings { get; } = new Simple(Tags.ShowDeveloperSettings);
        /// <summary>One second of the resend countdown has passed.</summary>
        public static Message ResendTick { get; } = new Simple(Tags.ResendTick);
        /// <summary>Asks the server to send the code again.</summary>
        public static Message Resend { get; } = new Simple(Tags.Resend);
        /// <summary>Registers the new number with the names typed on the profile step.</summary>
        public static Message SignUp { get; } = new Simple(Tags.SignUp);

        /// <summary>
        /// Item is one of PageType's seven shared instances, so a handler can compare it directly
        /// against PageType.Code, PageType.Profile and the others.
        /// </summary>
        public sealed class Next : Message { public readonly PageType Item; public Next(PageType item) { Item = item; } public override int Tag => Tags.Next; }
        public sealed class KeyboardFocused : Message { public readonly bool Item; public KeyboardFocused(bool item) { Item = item; } public override int Tag => Tags.KeyboardFocused; }
        public sealed class SetPhone : Message { public readonly string Item; public SetPhone(string item) { Item = item; } public override int Tag => Tags.SetPhone; }
        /// <summary>The calling code's text and the country header.</summary>
        public sealed class SetCode : Message { public readonly string Item1, Item2; public SetCode(string item1, string item2) { Item1 = item1; Item2 = item2; } public override int Tag => Tags.SetCode; }
        /// <summary>
        /// Item is FSharpOption: null clears the status line, and Some sets the text that
        /// Model.username carries on the password step.
        /// </summary>
        public sealed class SetPasswordStatus : Message { public readonly FSharpOption<string> Item; public SetPasswordStatus(FSharpOption<string> item) { Item = item; } public override int Tag => Tags.SetPasswordStatus; }
        /// <summary>
        /// The outcome of a send-code request: Ok holds the SentCode, Error the RequestError.
        /// Handlers test IsOk or IsError before reading ResultValue or ErrorValue.
        /// </summary>
        public sealed class ProcessAuthResult : Message { public readonly FSharpResult<SentCode, RequestError> Item; public ProcessAuthResult(FSharpResult<SentCode, RequestError> item) { Item = item; } public override int Tag => Tags.ProcessAuthResult; }
        /// <summary>
        /// Pairs a CodeType with an int. It has the same two-value shape as
        /// phoneNumberVerifyAnimation and resendVisibility in the models.
        /// </summary>
        public sealed class SetResendResult : Message { public readonly CodeType Item1; public readonly int Item2; public SetResendResult(CodeType item1, int item2) { Item1 = item1; Item2 = item2; } public override int Tag => Tags.SetResendResult; }
        public sealed class SetImage : Message { public readonly UI.MediaPath Item; public SetImage(UI.MediaPath item) { Item = item; } public override int Tag => Tags.SetImage; }

        /// <summary>The code typed on the code step.</summary>
        public sealed class SignIn : Message { public readonly string Item; public SignIn(string item) { Item = item; } public override int Tag => Tags.SignIn; }
        /// <summary>The server's answer to sign-in, sign-up or the password check.</summary>
        public sealed class AuthResult : Message { public readonly FSharpResult<Authorization, RequestError> Item; public AuthResult(FSharpResult<Authorization, RequestError> item) { Item = item; } public override int Tag => Tags.AuthResult; }

        /// <summary>
        /// The factories return the base Message type, like union case constructors. Cases without
        /// data have no factory, so use the static properties for them.
        /// </summary>
        public static Message NewNext(PageType item) => new Next(item);
        public static Message NewKeyboardFocused(bool item) => new KeyboardFocused(item);
        public static Message NewSetPhone(string item) => new SetPhone(item);
        public static Message NewSetCode(string item1, string item2) => new SetCode(item1, item2);
        public static Message NewSetPasswordStatus(FSharpOption<string> item) => new SetPasswordStatus(item);
        public static Message NewProcessAuthResult(FSharpResult<SentCode, RequestError> item) => new ProcessAuthResult(item);
        public static Message NewSetResendResult(CodeType item1, int item2) => new SetResendResult(item1, item2);
        public static Message NewSetImage(UI.MediaPath item) => new SetImage(item);
        public static Message NewSignIn(string item) => new SignIn(item);
        public static Message NewAuthResult(FSharpResult<Authorization, RequestError> item) => new AuthResult(item);
    }
}

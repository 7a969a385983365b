/*
 * Implements the phone-sign-in steps as F# function objects, so F# async and option combinators
 * can call them from C#. A send-code request runs on the shared client, and its raw result is
 * wrapped in a ProcessAuthResult message. A resend request runs and then passes its result to
 * SendCodeResultHandler. That handler either shows and logs the error, or turns the reply's next
 * code type and timeout into a SetResendResult message. The remaining functions cover digit
 * filtering, code-pair matching and platform-specific input focusing.
 */
using System;
using Fabulous.XamarinForms;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using MtProto.Api.Scheme.Auth;
using MtProto.Api.Scheme.Params;
using MtProto.Client;
using Xamarin.Essentials;
using Xamarin.Forms;
using Localization;
using Messenger.Xamarin.InputField;

namespace Messenger.StartPage
{
    using Messenger.StartPage.Models;
    using Messenger.StartPage.Models;
    // MARK: page definition

    public static partial class Phone
    {
        /// <summary>
        /// Character predicate that accepts only what char.IsDigit accepts, so it passes Unicode
        /// decimal digits as well as ASCII 0–9.
        /// </summary>
        internal sealed class DigitTest : FSharpFunc<char, bool>
        {
            public override bool Invoke(char symbol)
            {
                return char.IsDigit(symbol);
            }
        }

        // MARK: auth steps

        internal sealed class ResendResultMapper : FSharpFunc<Tuple<Models.CodeType, int>, Message>
        {
            public override Message Invoke(Tuple<Models.CodeType, int> resendInfo)
            {
                return Message.NewSetResendResult(resendInfo.Item1, resendInfo.Item2);
            }
        }

        /// <summary>
        /// Converts the server's next code type into the page's code type and resend timeout. It
        /// captures the SentCode reply so its optional Timeout can be read.
        /// </summary>
        internal sealed class CodeTypeWithTimeout : FSharpFunc<MtProto.Api.Scheme.Auth.CodeType, FSharpOption<Tuple<Models.CodeType, int>>>
        {
            private readonly SentCode res;

            internal CodeTypeWithTimeout(SentCode res)
            {
                this.res = res;
            }

            /// <summary>
            /// Only SMS and flash-call types give Some; both fall back to 60 when the reply has no
            /// Timeout, so a Timeout of Some 30 gives (Sms, 30) and None gives (Sms, 60).
            /// </summary>
            public override FSharpOption<Tuple<Models.CodeType, int>> Invoke(MtProto.Api.Scheme.Auth.CodeType x)
            {
                if (x.IsCodeTypeSms)
                {
                    return FSharpOption<Tuple<Models.CodeType, int>>.Some(new Tuple<Models.CodeType, int>(Models.CodeType.Sms, OptionModule.DefaultValue(60, res.Timeout)));
                }

                if (x.IsCodeTypeFlashCall)
                {
                    return FSharpOption<Tuple<Models.CodeType, int>>.Some(new Tuple<Models.CodeType, int>(Models.CodeType.FlashCall, OptionModule.DefaultValue(60, res.Timeout)));
                }

                // In F#, null is the runtime form of None, so any other code type yields no resend
                // info.
                return null;
            }
        }

        /// <summary>
        /// Turns a send or resend reply into an optional page message; an error always ends in None
        /// after it has been shown and logged.
        /// </summary>
        internal sealed class SendCodeResultHandler : FSharpFunc<FSharpResult<SentCode, MtProto.Client.Client.RequestError>, FSharpAsync<FSharpOption<Message>>>
        {
            public override FSharpAsync<FSharpOption<Message>> Invoke(FSharpResult<SentCode, MtProto.Client.Client.RequestError> res)
            {
                if (res.IsError)
                {
                    var error = res.ErrorValue;

                    // Formats the error with %A, the F# structural printer, so the alert shows the
                    // whole error value.
                    var msg = PrintfModule.PrintFormatToStringThen<FSharpFunc<MtProto.Client.Client.RequestError, string>>(
                        new PrintfFormat<FSharpFunc<MtProto.Client.Client.RequestError, string>, Unit, string, string, MtProto.Client.Client.RequestError>("%A")).Invoke(error);

                    UI.Alert.show(global::Localization.Resources.PhonePage_AuthError, msg, global::Localization.Resources.PhonePage_Ok);

                    Log.kprintf<FSharpFunc<MtProto.Client.Client.RequestError, Unit>>(
                        Tag,
                        new PrintfFormat<FSharpFunc<MtProto.Client.Client.RequestError, Unit>, Unit, string, Unit, MtProto.Client.Client.RequestError>("Error message:%A"),
                        Log.LogType.Error).Invoke(error);

                    // A failed request yields an async None, so no follow-up message is sent.
                    return ExtraTopLevelOperators.DefaultAsyncBuilder.Return<FSharpOption<Message>>(null);
                }

                var sentCode = res.ResultValue;

                // Bind rather than Map, because NextType is itself optional and the converter can
                // also give None.
                var codeTypeRes = OptionModule.Bind<MtProto.Api.Scheme.Auth.CodeType, Tuple<Models.CodeType, int>>(new CodeTypeWithTimeout(sentCode), sentCode.NextType);

                var codeType = OptionModule.Map<Tuple<Models.CodeType, int>, Message>(new ResendResultMapper(), codeTypeRes);
                return ExtraTopLevelOperators.DefaultAsyncBuilder.Return(codeType);
            }
        }

        /// <summary>
        /// Asks the server to resend the code, using the phone code hash kept from the earlier send
        /// step; the model must already hold that hash.
        /// </summary>
        internal sealed class ResendCodeRequest : FSharpFunc<Unit, FSharpAsync<FSharpOption<Message>>>
        {
            private readonly Model model;

            internal ResendCodeRequest(Model model)
            {
                this.model = model;
            }

            public override FSharpAsync<FSharpOption<Message>> Invoke(Unit unitVar)
            {
                // Adds the "+" itself, so with code "1" and number "5550100" it sends "+15550100".
                var phoneCodeWithPlus = $"+{model.phoneInfo.code}{model.phoneInfo.phoneNumber}";

                var resCommadRequest = MtProto.Client.Api.Auth.resendCode(phoneCodeWithPlus, model.sendCodeModel.phoneCodeHash);

                var res = MtProto.Client.Client.Request.executeAsync<SentCode, MtProto.Client.Client.RequestError>(Messenger.Shared.Client.current, resCommadRequest);

                // Sequences the request with the shared result handler, so resend errors get the
                // same alert and logging.
                return ExtraTopLevelOperators.DefaultAsyncBuilder.Bind<FSharpResult<SentCode, MtProto.Client.Client.RequestError>, FSharpOption<Message>>(res, new SendCodeResultHandler());
            }
        }

        /// <summary>
        /// Predicate over a pair of strings that compares only the first item with the captured
        /// code. string.Equals is ordinal and case-sensitive, and two nulls match.
        /// </summary>
        internal sealed class CodeMatcher : FSharpFunc<Tuple<string, string>, bool>
        {
            private readonly string code;

            internal CodeMatcher(string code)
            {
                this.code = code;
            }

            public override bool Invoke(Tuple<string, string> codePair)
            {
                return string.Equals(codePair.Item1, code);
            }
        }

        /// <summary>
        /// Passes the raw send result on unchanged inside a ProcessAuthResult message and leaves
        /// all error handling to whoever handles that message.
        /// </summary>
        internal sealed class ProcessAuthResultHandler : FSharpFunc<FSharpResult<SentCode, MtProto.Client.Client.RequestError>, FSharpAsync<Message>>
        {
            public override FSharpAsync<Message> Invoke(FSharpResult<SentCode, MtProto.Client.Client.RequestError> resSendCode)
            {
                return ExtraTopLevelOperators.DefaultAsyncBuilder.Return(Message.NewProcessAuthResult(resSendCode));
            }
        }

        internal sealed class SendCodeRequest : FSharpFunc<Unit, FSharpAsync<Message>>
        {
            private readonly Model model;
            /// <summary>
            /// Unlike ResendCodeRequest, this does not add "+"; the caller passes the prefix
            /// already joined with the country code.
            /// </summary>
            private readonly string phoneCodeWithPlus;

            internal SendCodeRequest(Model model, string phoneCodeWithPlus)
            {
                this.model = model;
                this.phoneCodeWithPlus = phoneCodeWithPlus;
            }

            public override FSharpAsync<Message> Invoke(Unit unitVar)
            {
                // The full number is the given prefix followed directly by the model's phone
                // number, with no separator.
                var sendCodeCommadRequest = MtProto.Client.Api.Auth.sendCodeRaw(new Auth_SendCode(
                    $"{phoneCodeWithPlus}{model.phoneInfo.phoneNumber}",
                    0, "",
                    new MtProto.Api.Scheme.Common.CodeSettings(
                        true,
                        false,
                        false)));

                var resSendCode = MtProto.Client.Client.Request.executeAsync<SentCode, MtProto.Client.Client.RequestError>(Messenger.Shared.Client.current, sendCodeCommadRequest);

                return ExtraTopLevelOperators.DefaultAsyncBuilder.Bind<FSharpResult<SentCode, MtProto.Client.Client.RequestError>, Message>(resSendCode, new ProcessAuthResultHandler());
            }
        }

        // MARK: view

        internal sealed class FocusInputFieldAction : FSharpFunc<InputFieldControl, Unit>
        {
            /// <summary>
            /// Gives keyboard focus to the input field; returning null is how F# unit is
            /// represented.
            /// </summary>
            public override Unit Invoke(InputFieldControl input)
            {
                // On iOS the field stores an Action in a bindable property, and focus is requested
                // by invoking that Action instead of calling Focus.
                if (Runtime.isiOS)
                {
                    ((Action)input.GetValue(InputFieldModule.BecomeFirstResponderProperty)).Invoke();
                    return null;
                }

                input.Focus();
                return null;
            }
        }
    }
}

/*
 * Provides the ordering, hashing and equality routines for CustomPayload values, builds the title
 * and text of sticker notifications, and defines small FSharpFunc closure classes used while
 * handling push payloads. Ordering runs in two stages: CompareCustomPayloadAfter and its comparer
 * variant check chatFromId, callAccessHash, chatId and fromId, and on a tie defer to
 * CompareCustomPayload or CompareCustomPayloadWith for encryptionId, dc, addr, mention and silent.
 * The closures fit together by type. PayloadProcessor maps an FcmPayload to an optional five-part
 * tuple, PeerTupleMapper builds that same tuple from a title and text pair, and
 * NewFcmMessagePoster posts such a tuple to the notification manager's inbox. The StringFuncCurry
 * classes wrap a curried two-string formatter so BuildStickerText can apply it to an args entry
 * and the sticker label. No static fields are declared, and each closure holds only the values
 * passed to its constructor.
 */
using System;
using System.Collections;
using System.Diagnostics;
using Microsoft.FSharp.Core;
namespace Messenger.Android.Notifications
{
    /// <summary>
    /// Keeps no state of its own. The static methods receive both operands or the payload as
    /// arguments, and each nested class carries what it captured in public fields set by its
    /// constructor.
    /// </summary>
    static class PayloadHelpers
    {
        /// <summary>
        /// Compares encryptionId, dc, addr, mention and silent in that order, returning the first non-zero result.
        /// The structural comparer orders None before Some, and Some values by their contents.
        /// </summary>
        internal static int CompareCustomPayload(Messenger.Android.Notifications.CustomPayload _this, Messenger.Android.Notifications.CustomPayload obj, Unit unitVar)
        {
            // Uses the default structural comparer from LanguagePrimitives, while
            // CompareCustomPayloadWith takes the caller's comparer. Example: encryptionId Some 3
            // against Some 7 yields a negative first, which is returned before dc is read.
            int first = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpOption<int>>(LanguagePrimitives.GenericComparer, _this.encryptionId, obj.encryptionId);
            if (first < 0)
            {
                return first;
            }
            else
            {
                // The result has already proved non-negative. A positive value ends the comparison
                // here, so only an exact tie (zero) moves on to the next field.
                if (first > 0)
                {
                    return first;
                }
                // dc is reached only when encryptionId tied, and that includes both sides being
                // None.
                int second = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpOption<int>>(LanguagePrimitives.GenericComparer, _this.dc, obj.dc);
                if (second < 0)
                {
                    return second;
                }
                else
                {
                    if (second > 0)
                    {
                        return second;
                    }
                    // addr is the only string-valued key in this stage, so two Some values are
                    // ordered by the text they hold.
                    int third = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpOption<string>>(LanguagePrimitives.GenericComparer, _this.addr, obj.addr);
                    if (third < 0)
                    {
                        return third;
                    }
                    else
                    {
                        if (third > 0)
                        {
                            return third;
                        }
                        // mention is compared only after encryptionId, dc and addr all tied. Both
                        // sides None also counts as a tie here.
                        int fourth = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpOption<int>>(LanguagePrimitives.GenericComparer, _this.mention, obj.mention);
                        if (fourth < 0)
                        {
                            return fourth;
                        }
                        else
                        {
                            if (fourth > 0)
                            {
                                return fourth;
                            }
                            // silent is the last key, and its result is returned whatever its
                            // sign. Two payloads that agree on all five fields therefore yield 0.
                            return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpOption<int>>(LanguagePrimitives.GenericComparer, _this.silent, obj.silent);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Compares chatFromId, callAccessHash, chatId and fromId in that order, then hands off to CompareCustomPayload for
        /// the rest. The first non-zero result decides, so field order here sets the sort order.
        /// </summary>
        internal static int CompareCustomPayloadAfter(Messenger.Android.Notifications.CustomPayload _this, Messenger.Android.Notifications.CustomPayload obj, int n, Unit unitVar)
        {
            // A positive n from an earlier comparison stage is passed straight through, and no
            // field of either payload is read.
            if (n > 0)
            {
                return n;
            }
            else
            {
                // chatFromId is the first key of this stage. Since None orders before Some, a
                // payload without chatFromId sorts ahead of one that has it.
                int first = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpOption<int>>(LanguagePrimitives.GenericComparer, _this.chatFromId, obj.chatFromId);
                if (first < 0)
                {
                    return first;
                }
                else
                {
                    if (first > 0)
                    {
                        return first;
                    }
                    // callAccessHash is the only long-valued key in this ordering. It is compared
                    // as FSharpOption<long>, so changing its type here would change which
                    // comparison is made.
                    int second = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpOption<long>>(LanguagePrimitives.GenericComparer, _this.callAccessHash, obj.callAccessHash);
                    if (second < 0)
                    {
                        return second;
                    }
                    else
                    {
                        if (second > 0)
                        {
                            return second;
                        }
                        // chatId is consulted only after chatFromId and callAccessHash both tied.
                        int third = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpOption<int>>(LanguagePrimitives.GenericComparer, _this.chatId, obj.chatId);
                        if (third < 0)
                        {
                            return third;
                        }
                        else
                        {
                            if (third > 0)
                            {
                                return third;
                            }
                            // fromId is the last field of this stage. If it ties, the result comes
                            // from the second stage, not from this method.
                            int fourth = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpOption<int>>(LanguagePrimitives.GenericComparer, _this.fromId, obj.fromId);
                            if (fourth < 0)
                            {
                                return fourth;
                            }
                            else
                            {
                                if (fourth > 0)
                                {
                                    return fourth;
                                }
                                // Only when all four fields here tie does the comparison continue
                                // with encryptionId and the fields after it.
                                return PayloadHelpers.CompareCustomPayload(_this, obj, (Unit)null);
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Mirrors CompareCustomPayload field for field, but sends every comparison through comp,
        /// so the supplied IComparer decides how option and string values order. The field order
        /// must stay in step with CompareCustomPayload for the two variants to agree when comp is
        /// the generic comparer.
        /// </summary>
        internal static int CompareCustomPayloadWith(IComparer comp, Messenger.Android.Notifications.CustomPayload _this, Messenger.Android.Notifications.CustomPayload objTemp, Unit unitVar)
        {
            // Example: if comp ranks Some 2 after Some 1, then encryptionId Some 2 against Some 1
            // returns a positive first, and dc, addr, mention and silent are never compared.
            int first = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpOption<int>>(comp, _this.encryptionId, objTemp.encryptionId);
            if (first < 0)
            {
                return first;
            }
            else
            {
                if (first > 0)
                {
                    return first;
                }
                int second = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpOption<int>>(comp, _this.dc, objTemp.dc);
                if (second < 0)
                {
                    return second;
                }
                else
                {
                    if (second > 0)
                    {
                        return second;
                    }
                    // addr is ordered by comp as well, so a comparer with its own string rules
                    // changes how payloads differing only in addr sort.
                    int third = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpOption<string>>(comp, _this.addr, objTemp.addr);
                    if (third < 0)
                    {
                        return third;
                    }
                    else
                    {
                        if (third > 0)
                        {
                            return third;
                        }
                        int fourth = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpOption<int>>(comp, _this.mention, objTemp.mention);
                        if (fourth < 0)
                        {
                            return fourth;
                        }
                        else
                        {
                            if (fourth > 0)
                            {
                                return fourth;
                            }
                            // The sign of the silent comparison is the final answer once the four
                            // earlier fields have tied under comp.
                            return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpOption<int>>(comp, _this.silent, objTemp.silent);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Comparer-driven counterpart of CompareCustomPayloadAfter. It makes the same n check and
        /// compares the same four leading fields, but each comparison uses comp, and on a tie comp
        /// is handed on to CompareCustomPayloadWith.
        /// </summary>
        internal static int CompareCustomPayloadAfterWith(IComparer comp, Messenger.Android.Notifications.CustomPayload _this, Messenger.Android.Notifications.CustomPayload objTemp, int n, Unit unitVar)
        {
            // As in CompareCustomPayloadAfter, a positive n is returned at once and comp is not
            // consulted.
            if (n > 0)
            {
                return n;
            }
            else
            {
                int first = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpOption<int>>(comp, _this.chatFromId, objTemp.chatFromId);
                if (first < 0)
                {
                    return first;
                }
                else
                {
                    if (first > 0)
                    {
                        return first;
                    }
                    // callAccessHash is compared as a long option under comp, after chatFromId
                    // tied.
                    int second = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpOption<long>>(comp, _this.callAccessHash, objTemp.callAccessHash);
                    if (second < 0)
                    {
                        return second;
                    }
                    else
                    {
                        if (second > 0)
                        {
                            return second;
                        }
                        int third = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpOption<int>>(comp, _this.chatId, objTemp.chatId);
                        if (third < 0)
                        {
                            return third;
                        }
                        else
                        {
                            if (third > 0)
                            {
                                return third;
                            }
                            int fourth = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpOption<int>>(comp, _this.fromId, objTemp.fromId);
                            if (fourth < 0)
                            {
                                return fourth;
                            }
                            else
                            {
                                if (fourth > 0)
                                {
                                    return fourth;
                                }
                                // Reaching here means chatFromId through fromId all tied under comp.
                                return PayloadHelpers.CompareCustomPayloadWith(comp, _this, objTemp, (Unit)null);
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Folds twelve optional fields into one int and asks comp for each field's hash, so the
        /// same payload can hash differently under a different IEqualityComparer.
        /// </summary>
        internal static int HashCustomPayload(IEqualityComparer comp, Messenger.Android.Notifications.CustomPayload _this, Unit unitVar)
        {
            int hash = 0;
            // Fields are folded in from silent back to msgId, the reverse of declaration order, so
            // moving a line changes every hash value. Each step is hash = -1640531527 + fieldHash
            // + (hash << 6) + (hash >> 2), with int arithmetic wrapping silently on overflow.
            // Starting from 0, the first step gives -1640531527 plus the hash of silent.
            hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<FSharpOption<int>>(comp, _this.silent) + ((hash << 6) + (hash >> 2)));
            hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<FSharpOption<int>>(comp, _this.mention) + ((hash << 6) + (hash >> 2)));
            hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<FSharpOption<string>>(comp, _this.addr) + ((hash << 6) + (hash >> 2)));
            // Each step both shifts the running hash left by six and adds it shifted right by two.
            // Earlier fields are therefore mixed into high and low bits alike rather than simply
            // summed.
            hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<FSharpOption<int>>(comp, _this.dc) + ((hash << 6) + (hash >> 2)));
            hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<FSharpOption<int>>(comp, _this.encryptionId) + ((hash << 6) + (hash >> 2)));
            hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<FSharpOption<int>>(comp, _this.fromId) + ((hash << 6) + (hash >> 2)));
            hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<FSharpOption<int>>(comp, _this.chatId) + ((hash << 6) + (hash >> 2)));
            // callAccessHash is hashed as a long option. Only the int that comp returns for it
            // enters the sum.
            hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<FSharpOption<long>>(comp, _this.callAccessHash) + ((hash << 6) + (hash >> 2)));
            hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<FSharpOption<int>>(comp, _this.chatFromId) + ((hash << 6) + (hash >> 2)));
            hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<FSharpOption<int>>(comp, _this.channelId) + ((hash << 6) + (hash >> 2)));
            hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<FSharpOption<string>>(comp, _this.callId) + ((hash << 6) + (hash >> 2)));
            // msgId is folded in last, so its hash enters the result without any later shifting.
            // The hash of silent, by contrast, has passed through eleven further shift-and-add
            // steps.
            hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<FSharpOption<int>>(comp, _this.msgId) + ((hash << 6) + (hash >> 2)));
            return hash;
        }
        /// <summary>
        /// Compares callAccessHash through silent with the given comparer and stops at the first mismatch. msgId,
        /// callId, channelId and chatFromId are not read here.
        /// </summary>
        internal static bool EqualsCustomPayloadWith(Messenger.Android.Notifications.CustomPayload _this, Messenger.Android.Notifications.CustomPayload that, IEqualityComparer comp, Unit unitVar)
        {
            // callAccessHash is checked first. Any mismatch returns false without reading the remaining
            // fields.
            if (LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<FSharpOption<long>>(comp, _this.callAccessHash, that.callAccessHash))
            {
                // chatId is read only after callAccessHash matched. Each later field is guarded
                // the same way, so the work done grows with the number of leading fields that
                // agree.
                if (LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<FSharpOption<int>>(comp, _this.chatId, that.chatId))
                {
                    if (LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<FSharpOption<int>>(comp, _this.fromId, that.fromId))
                    {
                        if (LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<FSharpOption<int>>(comp, _this.encryptionId, that.encryptionId))
                        {
                            // dc, addr and mention follow the same pattern. Each is checked only
                            // when every field before it was equal under comp.
                            if (LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<FSharpOption<int>>(comp, _this.dc, that.dc))
                            {
                                if (LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<FSharpOption<string>>(comp, _this.addr, that.addr))
                                {
                                    if (LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<FSharpOption<int>>(comp, _this.mention, that.mention))
                                    {
                                        // silent is the final field, and its equality result is
                                        // returned as the answer for the whole payload.
                                        return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<FSharpOption<int>>(comp, _this.silent, that.silent);
                                    }
                                    else
                                    {
                                        return false;
                                    }
                                }
                                else
                                {
                                    return false;
                                }
                            }
                            else
                            {
                                return false;
                            }
                        }
                        else
                        {
                            return false;
                        }
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    return false;
                }
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// Compares channelId through silent with ER semantics, stopping at the first mismatch. Under these
        /// semantics NaN equals itself, which makes the relation usable as an identity.
        /// </summary>
        internal static bool EqualsCustomPayload(Messenger.Android.Notifications.CustomPayload _this, Messenger.Android.Notifications.CustomPayload obj, Unit unitVar)
        {
            // msgId and callId are not part of this check.
            if (LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpOption<int>>(_this.channelId, obj.channelId))
            {
                // chatFromId is read only after channelId matched. Any earlier mismatch has
                // already returned false.
                if (LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpOption<int>>(_this.chatFromId, obj.chatFromId))
                {
                    if (LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpOption<long>>(_this.callAccessHash, obj.callAccessHash))
                    {
                        if (LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpOption<int>>(_this.chatId, obj.chatId))
                        {
                            if (LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpOption<int>>(_this.fromId, obj.fromId))
                            {
                                // encryptionId onward repeats the field sequence used by
                                // EqualsCustomPayloadWith, but with ER equality in place of a
                                // supplied comparer.
                                if (LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpOption<int>>(_this.encryptionId, obj.encryptionId))
                                {
                                    if (LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpOption<int>>(_this.dc, obj.dc))
                                    {
                                        // addr is a string option, so two Some values match when
                                        // their strings are equal. Both None also counts as a
                                        // match.
                                        if (LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpOption<string>>(_this.addr, obj.addr))
                                        {
                                            if (LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpOption<int>>(_this.mention, obj.mention))
                                            {
                                                // silent decides the result once all nine earlier
                                                // fields have matched.
                                                return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpOption<int>>(_this.silent, obj.silent);
                                            }
                                            else
                                            {
                                                return false;
                                            }
                                        }
                                        else
                                        {
                                            return false;
                                        }
                                    }
                                    else
                                    {
                                        return false;
                                    }
                                }
                                else
                                {
                                    return false;
                                }
                            }
                            else
                            {
                                return false;
                            }
                        }
                        else
                        {
                            return false;
                        }
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    return false;
                }
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// Builds the sticker notification title and text. It takes one of three paths, depending
        /// on whether chatFromId is set and on which args entry holds a non-empty prefix. It always
        /// returns Some.
        /// </summary>
        internal static FSharpOption<Tuple<string, string>> BuildStickerText(Messenger.Android.Notifications.FcmPayload payload, string[] args, Unit unitVar)
        {
            // An unset chatFromId selects the channel-message strings. A set chatFromId selects the
            // pinned-sticker strings.
            if (payload.custom.chatFromId == null)
            {
                // This branch needs at least two entries and a non-empty args[1]. A null or empty
                // string there falls to the plain-label branch. Example: args = ["A", "B"] gives a
                // title of "B", a space, then the AttachSticker string.
                if (args.Length > 1 && !string.IsNullOrEmpty(args[1]))
                {
                    // The "%s %s" format is built anew on each call and yields a curried function.
                    // StringFuncCurryB wraps it so that InvokeFast can apply both strings in one
                    // call.
                    FSharpFunc<string, FSharpFunc<string, string>> format = PrintfModule.PrintFormatToStringThen<FSharpFunc<string, FSharpFunc<string, string>>>(new PrintfFormat<FSharpFunc<string, FSharpFunc<string, string>>, Unit, string, string, Tuple<string, string>>("%s %s"));
                    string title = FSharpFunc<string, string>.InvokeFast<string>(new PayloadHelpers.StringFuncCurryB(format), args[1], global::Localization.Resources.AttachSticker);
                    // The whole args array, not only args[1], is passed to formatString along with
                    // the channel sticker-emoji resource.
                    string text = Messenger.Android.Localization.LocalizationController.formatString(global::Localization.Resources.ChannelMessageStickerEmoji, args);
                    return FSharpOption<Tuple<string, string>>.Some(new Tuple<string, string>(title, text));
                }
                else
                {
                    // With no usable args[1], the title is the bare AttachSticker string with no
                    // prefix. The text uses the plain channel-sticker resource with the same args.
                    string title = global::Localization.Resources.AttachSticker;
                    string text = Messenger.Android.Localization.LocalizationController.formatString(global::Localization.Resources.ChannelMessageSticker, args);
                    return FSharpOption<Tuple<string, string>>.Some(new Tuple<string, string>(title, text));
                }
            }
            else if (args.Length > 2 && !string.IsNullOrEmpty(args[2]))
            {
                // Reached when chatFromId is set and args holds a non-empty third entry, and here
                // args[2] becomes the title prefix. Example: args = ["A", "B", "C"] with
                // chatFromId set gives a title of "C", a space, then the AttachSticker string.
                FSharpFunc<string, FSharpFunc<string, string>> format = PrintfModule.PrintFormatToStringThen<FSharpFunc<string, FSharpFunc<string, string>>>(new PrintfFormat<FSharpFunc<string, FSharpFunc<string, string>>, Unit, string, string, Tuple<string, string>>("%s %s"));
                string title = FSharpFunc<string, string>.InvokeFast<string>(new PayloadHelpers.StringFuncCurryC(format), args[2], global::Localization.Resources.AttachSticker);
                // The pinned-sticker-emoji resource is formatted with all of args, just as in the
                // channel branches.
                string text = Messenger.Android.Localization.LocalizationController.formatString(global::Localization.Resources.NotificationActionPinnedStickerEmoji, args);
                return FSharpOption<Tuple<string, string>>.Some(new Tuple<string, string>(title, text));
            }
            else
            {
                // This branch reads args[1] without a length check, so args must hold at least two
                // entries when chatFromId is set and args[2] is empty or absent.
                FSharpFunc<string, FSharpFunc<string, string>> format = PrintfModule.PrintFormatToStringThen<FSharpFunc<string, FSharpFunc<string, string>>>(new PrintfFormat<FSharpFunc<string, FSharpFunc<string, string>>, Unit, string, string, Tuple<string, string>>("%s %s"));
                // Example: args = ["A", "B"] with chatFromId set and no third entry gives a title
                // of "B", a space and the AttachSticker string, with the plain pinned-sticker
                // text.
                string title = FSharpFunc<string, string>.InvokeFast<string>(new PayloadHelpers.StringFuncCurryD(format), args[1], global::Localization.Resources.AttachSticker);
                string text = Messenger.Android.Localization.LocalizationController.formatString(global::Localization.Resources.NotificationActionPinnedSticker, args);
                return FSharpOption<Tuple<string, string>>.Some(new Tuple<string, string>(title, text));
            }
        }
        /// <summary>
        /// Captures four optional ids at construction. When invoked with a localization key, it
        /// forwards all five values to NotificationActions.getPeerId.
        /// </summary>
        [Serializable]
        internal sealed class PeerIdResolver : FSharpFunc<FSharpOption<string>, FSharpOption<long>> 
        {
            /// <summary>
            /// These fields are assigned once in the constructor and only read by Invoke. Their
            /// order matches the argument order getPeerId receives: channelId, chatId, userId,
            /// encryptionId.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpOption<int> channelId;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpOption<int> chatId;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpOption<int> userId;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpOption<int> encryptionId;
            [DebuggerNonUserCode]
            internal PeerIdResolver(FSharpOption<int> channelId, FSharpOption<int> chatId, FSharpOption<int> userId, FSharpOption<int> encryptionId)
            {
                this.channelId = channelId;
                this.chatId = chatId;
                this.userId = userId;
                this.encryptionId = encryptionId;
            }
            /// <summary>
            /// Only locKey varies between calls, so one resolver can map the same captured ids
            /// against several keys. The result is passed back as returned, whether None or Some.
            /// </summary>
            public override FSharpOption<long> Invoke(FSharpOption<string> locKey)
            {
                return Messenger.NotificationActions.getPeerId(channelId, chatId, userId, encryptionId, locKey);
            }
        }
        /// <summary>
        /// Closure with no fields that turns an optional Bundle into a PendingIntent for opening
        /// the app.
        /// </summary>
        [Serializable]
        internal sealed class OpenAppIntentProvider : FSharpFunc<FSharpOption<global::Android.OS.Bundle>, global::Android.App.PendingIntent> 
        {
            [DebuggerNonUserCode]
            internal OpenAppIntentProvider()
            {
            }
            public override global::Android.App.PendingIntent Invoke(FSharpOption<global::Android.OS.Bundle> bundle)
            {
                // The true flag and the bundle are handed to getOpenAppIntentUnique unchanged.
                // What the flag selects is decided there.
                return Messenger.Android.Notifications.IntentModule.getOpenAppIntentUnique(true, bundle);
            }
        }
        /// <summary>
        /// Consumes the five-part tuple produced by PayloadProcessor or PeerTupleMapper and turns
        /// it into a NewFcmMessage posted to the notification manager.
        /// </summary>
        [Serializable]
        internal sealed class NewFcmMessagePoster : FSharpFunc<Tuple<string, string, FSharpOption<long>, FSharpOption<string>, FSharpOption<int>>, Unit> 
        {
            [DebuggerNonUserCode]
            internal NewFcmMessagePoster()
            {
            }
            public override Unit Invoke(Tuple<string, string, FSharpOption<long>, FSharpOption<string>, FSharpOption<int>> tupledArg)
            {
                // The tuple is unpacked by position: title, text, peer, extra key, extra value.
                // Producers must fill it in that order.
                string title = tupledArg.Item1;
                string text = tupledArg.Item2;
                FSharpOption<long> peer = tupledArg.Item3;
                FSharpOption<string> extraKey = tupledArg.Item4;
                FSharpOption<int> extraValue = tupledArg.Item5;
                // A fresh OpenAppIntentProvider is created on each call. The message carries this
                // function, not a ready PendingIntent.
                FSharpFunc<FSharpOption<global::Android.OS.Bundle>, global::Android.App.PendingIntent> openAppIntent = new PayloadHelpers.OpenAppIntentProvider();
                // The unpacked values go into NewFcmMessage in tuple order, after the intent
                // provider.
                Messenger.Android.Notifications.NotificationManager.inbox.Post(Messenger.Android.Notifications.NotificationManager.Msg.NewFcmMessage(openAppIntent, title, text, peer, extraKey, extraValue));
                // Unit is represented as null at this level, so returning null is the normal
                // completion.
                return null;
            }
        }
        /// <summary>
        /// Binds one FcmPushListenerService so that its processPayload can be passed around as an
        /// ordinary F# function of FcmPayload.
        /// </summary>
        [Serializable]
        internal sealed class PayloadProcessor : FSharpFunc<Messenger.Android.Notifications.FcmPayload, FSharpOption<Tuple<string, string, FSharpOption<long>, FSharpOption<string>, FSharpOption<int>>>> 
        {
            public Messenger.Android.Notifications.FcmPushListenerService Service;
            [DebuggerNonUserCode]
            internal PayloadProcessor(Messenger.Android.Notifications.FcmPushListenerService service)
            {
                this.Service = service;
            }
            public override FSharpOption<Tuple<string, string, FSharpOption<long>, FSharpOption<string>, FSharpOption<int>>> Invoke(Messenger.Android.Notifications.FcmPayload payload)
            {
                // Returns None or Some tuple exactly as processPayload produced it, with no extra
                // handling.
                return Service.processPayload(payload);
            }
        }
        /// <summary>
        /// Exposes the CanBeProcessed property as an F# predicate over FcmPayload.
        /// </summary>
        [Serializable]
        internal sealed class CanBeProcessedFilter : FSharpFunc<Messenger.Android.Notifications.FcmPayload, bool> 
        {
            [DebuggerNonUserCode]
            internal CanBeProcessedFilter()
            {
            }
            public override bool Invoke(Messenger.Android.Notifications.FcmPayload payload)
            {
                return payload.CanBeProcessed;
            }
        }
        /// <summary>
        /// Forwards each call to Inner. StringFuncCurryA returns it as the second step of its
        /// curried call chain.
        /// </summary>
        [Serializable]
        internal sealed class StringFuncWrapperA : FSharpFunc<string, string> 
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<string, string> Inner;
            [DebuggerNonUserCode]
            internal StringFuncWrapperA(FSharpFunc<string, string> inner)
            {
                this.Inner = inner;
            }
            public override string Invoke(string value)
            {
                return this.Inner.Invoke(value);
            }
        }
        /// <summary>
        /// Applies Outer to the first string and wraps the one-argument function that results, so
        /// callers make two single-argument calls.
        /// </summary>
        [Serializable]
        internal sealed class StringFuncCurryA : FSharpFunc<string, FSharpFunc<string, string>> 
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<string, FSharpFunc<string, string>> Outer;
            [DebuggerNonUserCode]
            internal StringFuncCurryA(FSharpFunc<string, FSharpFunc<string, string>> outer)
            {
                this.Outer = outer;
            }
            public override FSharpFunc<string, string> Invoke(string value)
            {
                // The first argument is applied here, and the wrapper returned below waits for the
                // second.
                FSharpFunc<string, string> inner = this.Outer.Invoke(value);
                return new PayloadHelpers.StringFuncWrapperA(inner);
            }
        }
        /// <summary>
        /// A PHONE_CALL_REQUEST push (loc_args: the caller first). The call itself reaches the app
        /// with the session's updates once AppModule runs, so the push is only logged.
        /// </summary>
        internal static void HandleCallPush(Messenger.Android.Notifications.FcmPayload payload, Unit unitVar)
        {
            // locArgs[0] is read without a check, so a payload whose locArgs is empty throws here
            // instead of logging. trace returns a logging function for the service's tag, and that
            // function is invoked on the message.
            global::Log.trace("Messenger/Android/FcmPushListenerService").Invoke("Call push from " + payload.locArgs[0]);
        }
        /// <summary>
        /// Closure that ends the call session identified by the string it receives.
        /// </summary>
        [Serializable]
        internal sealed class CallEndHandler : FSharpFunc<string, Unit> 
        {
            [DebuggerNonUserCode]
            internal CallEndHandler()
            {
            }
            public override Unit Invoke(string internalCallId)
            {
                // internalCallId is passed to CallSession.endCall as is, with no check.
                Messenger.CallManager.CallSession.endCall(internalCallId);
                // Unit is represented as null here, as in the other Unit-returning closures.
                return null;
            }
        }
        /// <summary>
        /// Forwards each call to Inner. It is the second step of StringFuncCurryB's chain.
        /// </summary>
        [Serializable]
        internal sealed class StringFuncWrapperB : FSharpFunc<string, string> 
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<string, string> Inner;
            [DebuggerNonUserCode]
            internal StringFuncWrapperB(FSharpFunc<string, string> inner)
            {
                this.Inner = inner;
            }
            public override string Invoke(string value)
            {
                return this.Inner.Invoke(value);
            }
        }
        /// <summary>
        /// Wraps the formatter used by the first branch of BuildStickerText, where the prefix is
        /// args[1] and chatFromId is unset.
        /// </summary>
        [Serializable]
        internal sealed class StringFuncCurryB : FSharpFunc<string, FSharpFunc<string, string>> 
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<string, FSharpFunc<string, string>> Outer;
            [DebuggerNonUserCode]
            internal StringFuncCurryB(FSharpFunc<string, FSharpFunc<string, string>> outer)
            {
                this.Outer = outer;
            }
            public override FSharpFunc<string, string> Invoke(string value)
            {
                // Applies the prefix string, leaving a function that still waits for the sticker
                // label.
                FSharpFunc<string, string> inner = this.Outer.Invoke(value);
                return new PayloadHelpers.StringFuncWrapperB(inner);
            }
        }
        /// <summary>
        /// Forwards each call to Inner. It is the second step of StringFuncCurryC's chain.
        /// </summary>
        [Serializable]
        internal sealed class StringFuncWrapperC : FSharpFunc<string, string> 
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<string, string> Inner;
            [DebuggerNonUserCode]
            internal StringFuncWrapperC(FSharpFunc<string, string> inner)
            {
                this.Inner = inner;
            }
            public override string Invoke(string value)
            {
                return this.Inner.Invoke(value);
            }
        }
        /// <summary>
        /// Wraps the formatter used by the BuildStickerText branch that takes args[2] as the title
        /// prefix.
        /// </summary>
        [Serializable]
        internal sealed class StringFuncCurryC : FSharpFunc<string, FSharpFunc<string, string>> 
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<string, FSharpFunc<string, string>> Outer;
            [DebuggerNonUserCode]
            internal StringFuncCurryC(FSharpFunc<string, FSharpFunc<string, string>> outer)
            {
                this.Outer = outer;
            }
            public override FSharpFunc<string, string> Invoke(string value)
            {
                FSharpFunc<string, string> inner = this.Outer.Invoke(value);
                return new PayloadHelpers.StringFuncWrapperC(inner);
            }
        }
        /// <summary>
        /// Forwards each call to Inner. It is the second step of StringFuncCurryD's chain.
        /// </summary>
        [Serializable]
        internal sealed class StringFuncWrapperD : FSharpFunc<string, string> 
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<string, string> Inner;
            [DebuggerNonUserCode]
            internal StringFuncWrapperD(FSharpFunc<string, string> inner)
            {
                this.Inner = inner;
            }
            public override string Invoke(string value)
            {
                return this.Inner.Invoke(value);
            }
        }
        /// <summary>
        /// Wraps the formatter used by the last BuildStickerText branch, where chatFromId is set
        /// and args[1] is the prefix.
        /// </summary>
        [Serializable]
        internal sealed class StringFuncCurryD : FSharpFunc<string, FSharpFunc<string, string>> 
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<string, FSharpFunc<string, string>> Outer;
            [DebuggerNonUserCode]
            internal StringFuncCurryD(FSharpFunc<string, FSharpFunc<string, string>> outer)
            {
                this.Outer = outer;
            }
            public override FSharpFunc<string, string> Invoke(string value)
            {
                FSharpFunc<string, string> inner = this.Outer.Invoke(value);
                return new PayloadHelpers.StringFuncWrapperD(inner);
            }
        }
        /// <summary>
        /// Forwards each call to Inner. It is the second step of StringFuncCurryE's chain.
        /// </summary>
        [Serializable]
        internal sealed class StringFuncWrapperE : FSharpFunc<string, string> 
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<string, string> Inner;
            [DebuggerNonUserCode]
            internal StringFuncWrapperE(FSharpFunc<string, string> inner)
            {
                this.Inner = inner;
            }
            public override string Invoke(string value)
            {
                return this.Inner.Invoke(value);
            }
        }
        /// <summary>
        /// Same two-step currying shape as the other StringFuncCurry classes, ending in a
        /// StringFuncWrapperE.
        /// </summary>
        [Serializable]
        internal sealed class StringFuncCurryE : FSharpFunc<string, FSharpFunc<string, string>> 
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<string, FSharpFunc<string, string>> Outer;
            [DebuggerNonUserCode]
            internal StringFuncCurryE(FSharpFunc<string, FSharpFunc<string, string>> outer)
            {
                this.Outer = outer;
            }
            public override FSharpFunc<string, string> Invoke(string value)
            {
                FSharpFunc<string, string> inner = this.Outer.Invoke(value);
                return new PayloadHelpers.StringFuncWrapperE(inner);
            }
        }
        /// <summary>
        /// Captures one FcmPayload and widens a (title, text) pair into the five-part tuple that
        /// NewFcmMessagePoster accepts.
        /// </summary>
        [Serializable]
        internal sealed class PeerTupleMapper : FSharpFunc<Tuple<string, string>, Tuple<string, string, FSharpOption<long>, FSharpOption<string>, FSharpOption<int>>> 
        {
            /// <summary>
            /// Read on each Invoke, so Peer, sound and custom.msgId are taken from this payload at
            /// call time.
            /// </summary>
            public Messenger.Android.Notifications.FcmPayload payload;
            [DebuggerNonUserCode]
            internal PeerTupleMapper(Messenger.Android.Notifications.FcmPayload payload)
            {
                this.payload = payload;
            }
            public override Tuple<string, string, FSharpOption<long>, FSharpOption<string>, FSharpOption<int>> Invoke(Tuple<string, string> tupledArg)
            {
                string title = tupledArg.Item1;
                string text = tupledArg.Item2;
                // The peer comes from the payload's Peer. The extra key comes from sound and the
                // extra value from custom.msgId, filling positions three, four and five.
                return new Tuple<string, string, FSharpOption<long>, FSharpOption<string>, FSharpOption<int>>(title, text, this.payload.Peer, this.payload.sound, this.payload.custom.msgId);
            }
        }
        /// <summary>
        /// Forwards the exception to Inner. It is the function that ExceptionHandlerFactory
        /// returns.
        /// </summary>
        [Serializable]
        internal sealed class ExceptionFuncWrapper : FSharpFunc<Exception, Unit> 
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<Exception, Unit> Inner;
            [DebuggerNonUserCode]
            internal ExceptionFuncWrapper(FSharpFunc<Exception, Unit> inner)
            {
                this.Inner = inner;
            }
            public override Unit Invoke(Exception error)
            {
                return this.Inner.Invoke(error);
            }
        }
        /// <summary>
        /// Turns an FcmPayload into an exception handler by applying Inner to the payload and
        /// wrapping the result.
        /// </summary>
        [Serializable]
        internal sealed class ExceptionHandlerFactory : FSharpFunc<Messenger.Android.Notifications.FcmPayload, FSharpFunc<Exception, Unit>> 
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<Messenger.Android.Notifications.FcmPayload, FSharpFunc<Exception, Unit>> Inner;
            [DebuggerNonUserCode]
            internal ExceptionHandlerFactory(FSharpFunc<Messenger.Android.Notifications.FcmPayload, FSharpFunc<Exception, Unit>> inner)
            {
                this.Inner = inner;
            }
            public override FSharpFunc<Exception, Unit> Invoke(Messenger.Android.Notifications.FcmPayload payload)
            {
                // Inner is applied once per call, so each payload gets its own handler, built from
                // that payload.
                FSharpFunc<Exception, Unit> inner = this.Inner.Invoke(payload);
                return new PayloadHelpers.ExceptionFuncWrapper(inner);
            }
        }
    }
}

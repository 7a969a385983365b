/*
 * Represents the extension's screen states and its messages as tagged unions: each case has an
 * integer tag, payload cases are subclasses that hold one item, and payload-free cases are shared
 * single instances. Model adds structural equality and hashing that first compare tags and then
 * compare payloads. Message gives a factory or shared instance for each case, plus an Is property
 * that tests Tag against that case's number.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;

namespace Messenger.ShareExtension
{
    public static partial class App
    {
        public partial class Model : IEquatable<Model>, IStructuralEquatable
        {
            /// <summary>
            /// Returns one shared instance, so every ErrorSending value is the same object and
            /// carries tag 5.
            /// </summary>
            public static Model ErrorSending => _unique_ErrorSending;

            /// <summary>
            /// Case tests compare the tag instead of checking the runtime type, so the payload-free
            /// cases need no subclass of their own.
            /// </summary>
            public bool IsErrorSending => Tag == 5;

            public int Tag => _tag;

            public override string ToString()
            {
                // The F# %+A structured format prints the case name and any payload.
                return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<Model, string>>(
                    new PrintfFormat<FSharpFunc<Model, string>, Unit, string, string, Model>("%+A")).Invoke(this);
            }

            /// <summary>
            /// Mixes the case tag into the payload hash so that cases with equal payloads still get
            /// different hashes. For example, tag 1 and itemHash 10 give 10 + (64 + 0) = 74, plus
            /// the constant, which is -1640531453.
            /// </summary>
            private static int CombineHash(int tag, int itemHash)
            {
                return -1640531527 + (itemHash + ((tag << 6) + (tag >> 2)));
            }

            /// <summary>
            /// Only the three payload cases hash their item. Every other case hashes to its bare
            /// tag, so ErrorSending hashes to 5.
            /// </summary>
            public int GetHashCode(IEqualityComparer comp)
            {
                switch (this)
                {
                    case Selecting selecting:
                        return CombineHash(0, selecting.item.GetHashCode(comp));
                    case Searching searching:
                        return CombineHash(1, searching.item.GetHashCode(comp));
                    case BigFilesWarning bigFilesWarning:
                        return CombineHash(2, bigFilesWarning.item.GetHashCode(comp));
                    default:
                        return _tag;
                }
            }

            /// <summary>
            /// Routes through the F# generic comparer, so the payload is hashed structurally rather
            /// than by reference.
            /// </summary>
            public sealed override int GetHashCode()
            {
                return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
            }

            /// <summary>
            /// Unequal tags end the check early. Once tags match, both objects are the same case,
            /// so the type pattern only gives access to the other object's item.
            /// </summary>
            public bool Equals(object obj, IEqualityComparer comp)
            {
                if (!(obj is Model other) || _tag != other._tag)
                    return false;

                switch (this)
                {
                    case Selecting selecting when other is Selecting otherSelecting:
                        return selecting.item.Equals(otherSelecting.item, comp);
                    case Searching searching when other is Searching otherSearching:
                        return searching.item.Equals(otherSearching.item, comp);
                    case BigFilesWarning bigFilesWarning when other is BigFilesWarning otherBigFilesWarning:
                        return bigFilesWarning.item.Equals(otherBigFilesWarning.item, comp);
                    // Payload-free cases carry no data, so an equal tag is enough for them to be
                    // equal.
                    default:
                        return true;
                }
            }

            /// <summary>
            /// Follows the same order as the comparer overload, but compares payloads with their
            /// own Equals and no comparer.
            /// </summary>
            public bool Equals(Model obj)
            {
                if (obj == null || _tag != obj._tag)
                    return false;

                switch (this)
                {
                    case Selecting selecting when obj is Selecting otherSelecting:
                        return selecting.item.Equals(otherSelecting.item);
                    case Searching searching when obj is Searching otherSearching:
                        return searching.item.Equals(otherSearching.item);
                    case BigFilesWarning bigFilesWarning when obj is BigFilesWarning otherBigFilesWarning:
                        return bigFilesWarning.item.Equals(otherBigFilesWarning.item);
                    default:
                        return true;
                }
            }

            /// <summary>
            /// Any non-Model argument, null included, gives false. Otherwise this goes to the typed
            /// Equals, so it ignores any comparer.
            /// </summary>
            public sealed override bool Equals(object obj)
            {
                return obj is Model model && Equals(model);
            }

            /// <summary>
            /// Each payload case calls the base constructor with its fixed tag, and that tag must
            /// match the number its Is property and the hash code use.
            /// </summary>
            [Serializable]
            public class Selecting : Model
            {
                /// <summary>
                /// The item is set once in the constructor. It is exposed read-only through Item
                /// and read directly by the equality and hash code above.
                /// </summary>
                internal readonly SelectingModel item;

                internal Selecting(SelectingModel item) : base(0)
                {
                    this.item = item;
                }

                public SelectingModel Item => item;
            }

            [Serializable]
            public class Searching : Model
            {
                internal readonly SearchModel item;

                internal Searching(SearchModel item) : base(1)
                {
                    this.item = item;
                }

                public SearchModel Item => item;
            }

            [Serializable]
            public class BigFilesWarning : Model
            {
                internal readonly SelectingModel item;

                internal BigFilesWarning(SelectingModel item) : base(2)
                {
                    this.item = item;
                }

                public SelectingModel Item => item;
            }
        }

        [Serializable]
        public partial class Message
        {
            internal readonly int _tag;

            /// <summary>
            /// One shared instance is made for each payload-free message, and each is handed out by
            /// the static property of the same name. The tag numbers skip the numbers used by
            /// payload cases, such as 10 for Sending.
            /// </summary>
            internal static readonly Message _unique_Close = new Message(5);
            internal static readonly Message _unique_ErrorOccuredWhileUploading = new Message(6);
            internal static readonly Message _unique_Send = new Message(7);
            internal static readonly Message _unique_CheckAndSend = new Message(8);
            internal static readonly Message _unique_ShowBigFilesWarning = new Message(9);
            internal static readonly Message _unique_Sent = new Message(11);
            internal static readonly Message _unique_AskPermissions = new Message(12);
            internal static readonly Message _unique_GoToSearch = new Message(15);
            internal static readonly Message _unique_GoBack = new Message(16);
            internal static readonly Message _unique_QueryPeers = new Message(17);
            internal static readonly Message _unique_SearchFocused = new Message(19);
            internal static readonly Message _unique_SafeAreaLoaded = new Message(20);

            /// <summary>
            /// The constructor is internal, so code in other assemblies gets messages only from the
            /// factories and the shared instances.
            /// </summary>
            internal Message(int tag)
            {
                _tag = tag;
            }

            /// <summary>
            /// Each New factory wraps its argument in a fresh case object. Two calls with the same
            /// value give distinct objects.
            /// </summary>
            public static Message NewPeerTapped(long item) => new PeerTapped(item);

            public bool IsPeerTapped => Tag == 0;

            public static Message NewGetRecentPeerPage(Messenger.Shared.Storage.PeerInfo.Db.PageNumber item) => new GetRecentPeerPage(item);

            public bool IsGetRecentPeerPage => Tag == 1;

            public static Message NewPeersLoaded(IEnumerable<Messenger.Shared.Storage.Types.PeerInfo> item) => new PeersLoaded(item);

            public bool IsPeersLoaded => Tag == 2;

            public static Message NewLoadAvatars(IEnumerable<long> item) => new LoadAvatars(item);

            public bool IsLoadAvatars => Tag == 3;

            public static Message NewPeersDataLoaded(IEnumerable<Messenger.Shared.Storage.Types.PeerData> item) => new PeersDataLoaded(item);

            public bool IsPeersDataLoaded => Tag == 4;

            public static Message Close => _unique_Close;

            public bool IsClose => Tag == 5;

            public static Message ErrorOccuredWhileUploading => _unique_ErrorOccuredWhileUploading;

            public bool IsErrorOccuredWhileUploading => Tag == 6;

            public static Message Send => _unique_Send;

            public bool IsSend => Tag == 7;

            public static Message CheckAndSend => _unique_CheckAndSend;

            public bool IsCheckAndSend => Tag == 8;

            public static Message ShowBigFilesWarning => _unique_ShowBigFilesWarning;

            public bool IsShowBigFilesWarning => Tag == 9;

            /// <summary>
            /// Sending carries the upload work as an F# async value. Creating the message does not
            /// start that work.
            /// </summary>
            public static Message NewSending(FSharpAsync<Unit> item) => new Sending(item);

            public bool IsSending => Tag == 10;

            public static Message Sent => _unique_Sent;

            public bool IsSent => Tag == 11;

            public static Message AskPermissions => _unique_AskPermissions;

            public bool IsAskPermissions => Tag == 12;

            /// <summary>
            /// Comment text is stored as given. No checks on its content appear here.
            /// </summary>
            public static Message NewCommentTextChanged(string item) => new CommentTextChanged(item);
        }
    }
}

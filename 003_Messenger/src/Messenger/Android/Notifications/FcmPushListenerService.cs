/*
 * Receives Firebase Cloud Messaging events on Android. New registration tokens are logged and
 * handed to PushTokenApi, and incoming data messages are turned into notification title and text.
 * OnMessageReceived reads the JSON string under data key "p" and deserializes it into an
 * FcmPayload. It then runs the payload through three PayloadHelpers stages: a filter, a processor
 * built around this service, and a poster that acts only if the earlier stages yield Some.
 * getTitleAndText switches on the payload's locKey to pick a localized template and fill it from
 * locArgs. processPayload wraps it so that an exception becomes a "parse error" pair before the
 * result is mapped through PeerTupleMapper. Some keys change shared state instead of producing
 * text: DC_UPDATE rewrites Config.Current's endpoint and data-center ids, and call keys are passed
 * to the call handling code.
 */
using System;
using System.Net;
using Android.App;
using Firebase.Messaging;
using Microsoft.FSharp.Core;
using MtProto.Api.Core;
using Messenger.Shared;
using Messenger.Android.Localization;
using Microsoft.FSharpLu.Json;
using Static = Messenger.Android.Static;
using Messenger.Android;

namespace Messenger.Android.Notifications {
	// Not named "Resources": inside a Service that name is the inherited Context.Resources.
	using Strings = global::Localization.Resources;

	/// <summary>
	/// Registered as an Android service under the fixed name in the attribute. The Firebase library
	/// calls its overrides when a token refreshes and when a message arrives, and the Android
	/// lifecycle calls OnCreate and OnDestroy.
	/// </summary>
	[Service(Name = "com.meldenex.messenger.FcmPushListenerService")]
	[Serializable]
	public class FcmPushListenerService : FirebaseMessagingService {
		/// <summary>
		/// Called by Firebase when the device gets a new registration token. Only the event is
		/// written to the log, not the token itself. The token is then passed on tagged as
		/// TokenType.FCM.
		/// </summary>
		public override void OnNewToken(string token) {
			base.OnNewToken(token);

			// A format with no placeholders makes kprintf return Unit directly, so nothing has to
			// be invoked afterwards. The logging calls below with %s or %A instead return a
			// function that must be applied to the argument.
			global::Log.kprintf<Unit>("Messenger/Android/FcmPushListenerService", new PrintfFormat<Unit, Unit, string, Unit, Unit>("Received FCM token"), global::Log.LogType.Trace);

			PushTokenApi.setNewToken(TokenType.FCM, token);
		}

		/// <summary>
		/// Runs for each incoming FCM message. Only the lookup and deserialization sit inside the
		/// try. Exceptions thrown by the pipeline stages on the last line are not caught here.
		/// </summary>
		public override void OnMessageReceived(RemoteMessage message) {
			base.OnMessageReceived(message);

			// F# represents None as null for FSharpOption, so this starts as "no payload". It
			// stays that way if parsing fails.
			FSharpOption<FcmPayload> payload = null;

			try {
				// A failure here in the lookup of the "p" entry, in logging or in deserialization
				// lands in the catch block below.
				var x = message.Data["p"];
				// The raw JSON is logged at Trace level before parsing, so a payload that then
				// fails to deserialize can still be inspected in the log.
				global::Log.kprintf<FSharpFunc<string, Unit>>("Messenger/Android/FcmPushListenerService", new PrintfFormat<FSharpFunc<string, Unit>, Unit, string, Unit, string>("Recieved FCM json: %s"), global::Log.LogType.Trace).Invoke(x);
				// The payload is wrapped in Some only after deserialize returns, so a partial
				// result never reaches the pipeline.
				payload = FSharpOption<FcmPayload>.Some(Compact.Strict.deserialize<FcmPayload>(x));
			} catch (Exception e) {
				global::Log.kprintf<FSharpFunc<Exception, Unit>>("Messenger/Android/FcmPushListenerService", new PrintfFormat<FSharpFunc<Exception, Unit>, Unit, string, Unit, Exception>("Failed to parse FCM payload: %A"), global::Log.LogType.Error).Invoke(e);
				// Resetting to null (None) makes the pipeline below do nothing for this message.
				// The exception is logged at Error level and not rethrown, so the override returns
				// normally.
				payload = null;
			}

			// Read this inside out. Filter keeps the payload only when CanBeProcessedFilter
			// accepts it. Bind then runs PayloadProcessor, which is given this service, and passes
			// on its optional result. Iterate calls NewFcmMessagePoster only when that result is
			// Some. A None at any stage, including a failed parse, ends the chain quietly.
			OptionModule.Iterate(new PayloadHelpers.NewFcmMessagePoster(), OptionModule.Bind(new PayloadHelpers.PayloadProcessor(this), OptionModule.Filter(new PayloadHelpers.CanBeProcessedFilter(), payload)));
		}

		/// <summary>
		/// Adds this service to Static's contexts and then runs Dependencies.init(). Android calls
		/// OnCreate before it delivers tokens or messages to the service, so both steps are done
		/// before OnNewToken or OnMessageReceived runs.
		/// </summary>
		public override void OnCreate() {
			base.OnCreate();

			Static.AddContext(this);

			Dependencies.init();
		}

		public override void OnDestroy() {
			base.OnDestroy();

			// Undoes the AddContext call made in OnCreate for this same instance.
			Static.RemoveContext(this);
		}

		/// <summary>
		/// Maps a payload to an optional (title, text) pair by comparing locKey case-sensitively
		/// against a fixed list of keys. locArgs supplies the values that
		/// LocalizationController.formatString puts into the chosen resource template. None (null)
		/// means no text. It is returned for DC_UPDATE, the ignored encryption and locked keys,
		/// PHONE_CALL_REQUEST and unknown keys. Index errors from too few locArgs, and a null
		/// custom where it is read, are not caught here; they reach processPayload's catch.
		/// </summary>
		internal FSharpOption<Tuple<string, string>> getTitleAndText(FcmPayload payload) {
			var args = payload.locArgs;
			var name = payload.locKey;

			// DC_UPDATE reads two optional fields of custom: addr, an "ip:port" string, and dc,
			// the new id. Both must be present or nothing changes.
			if (string.Equals(name, "DC_UPDATE")) {
				var up = payload.custom;

				if (up.addr != null && up.dc != null) {
					var ep = up.addr.Value;
					var id = up.dc.Value;

					// Parsing finishes before the first write to Config.Current. A bad string is
					// swallowed by the empty catch and leaves the config untouched: no colon (x[1]
					// throws), a non-numeric port, a port outside 0–65535, or an unparsable IP.
					try {
						var x = ep.Split(':');
						var port = int.Parse(x[1]);
						var ip = x[0];
						var y = new IPEndPoint(IPAddress.Parse(ip), port);
						Config.Current.CurrentEndpoint = y;
						// PreviousDcId has to be copied before CurrentDcId is overwritten, or the
						// old id would be lost.
						Config.Current.PreviousDcId = Config.Current.CurrentDcId;
						Config.Current.CurrentDcId = FSharpOption<int>.Some(id);
					} catch (Exception) {
					}
					// Both branches return None: this key only changes connection settings and
					// builds no notification text.
					return null;
				} else {
					return null;
				}
			} else if (string.Equals(name, "MESSAGE_TEXT")) {
				// Direct-message keys use locArgs[0] as the title and pass the whole locArgs array
				// to formatString, so the template decides which elements it shows. The same shape
				// repeats for the MESSAGE_ keys below; only the resource string changes.
				var _x = args[0];
				var _y = LocalizationController.formatString(Strings.NotificationMessageText, args);

				return FSharpOption<Tuple<string, string>>.Some(Tuple.Create(_x, _y));
			} else if (string.Equals(name, "MESSAGE_NOTEXT")) {
				var _x = args[0];
				var _y = LocalizationController.formatString(Strings.NotificationMessageNoText, args);

				return FSharpOption<Tuple<string, string>>.Some(Tuple.Create(_x, _y));
			} else if (string.Equals(name, "MESSAGE_PHOTO")) {
				var _x = args[0];
				var _y = LocalizationController.formatString(Strings.NotificationMessagePhoto, args);

				return FSharpOption<Tuple<string, string>>.Some(Tuple.Create(_x, _y));
			} else if (string.Equals(name, "MESSAGE_PHOTO_SECRET")) {
				var _x = args[0];
				var _y = LocalizationController.formatString(Strings.NotificationMessageSDPhoto, args);

				return FSharpOption<Tuple<string, string>>.Some(Tuple.Create(_x, _y));
			} else if (string.Equals(name, "MESSAGE_VIDEO")) {
				var _x = args[0];
				var _y = LocalizationController.formatString(Strings.NotificationMessageVideo, args);

				return FSharpOption<Tuple<string, string>>.Some(Tuple.Create(_x, _y));
			} else if (string.Equals(name, "MESSAGE_VIDEO_SECRET")) {
				var _x = args[0];
				var _y = LocalizationController.formatString(Strings.NotificationMessageSDVideo, args);

				return FSharpOption<Tuple<string, string>>.Some(Tuple.Create(_x, _y));
			} else if (string.Equals(name, "MESSAGE_SCREENSHOT")) {
				// Unlike the other keys, this template is filled with a plain string Replace
				// rather than formatString. Every occurrence of the literal token "un1" in the
				// resource text is replaced by locArgs[0].
				var text = Strings.ActionTakeScreenshoot.Replace("un1", args[0]);

				return FSharpOption<Tuple<string, string>>.Some(Tuple.Create(args[0], text));
			} else if (string.Equals(name, "MESSAGE_ROUND")) {
				var x = args[0];
				var y = LocalizationController.formatString(Strings.NotificationMessageRound, args);

				return FSharpOption<Tuple<string, string>>.Some(Tuple.Create(x, y));
			} else if (string.Equals(name, "MESSAGE_DOC")) {
				var x = args[0];
				var y = LocalizationController.formatString(Strings.NotificationMessageDocument, args);

				return FSharpOption<Tuple<string, string>>.Some(Tuple.Create(x, y));
			} else if (string.Equals(name, "MESSAGE_STICKER")) {
				// The emoji template is chosen only when a second argument exists and is
				// non-empty. For example, locArgs [a, ""] and [a] both fall back to the plain
				// sticker template. Length is checked first, so args[1] is never read out of
				// range.
				if (args.Length > 1 && !string.IsNullOrEmpty(args[1])) {
					var x = args[0];
					var y = LocalizationController.formatString(Strings.NotificationMessageStickerEmoji, args);

					return FSharpOption<Tuple<string, string>>.Some(Tuple.Create(x, y));
				} else {
					var x = args[0];
					var y = LocalizationController.formatString(Strings.NotificationMessageSticker, args);

					return FSharpOption<Tuple<string, string>>.Some(Tuple.Create(x, y));
				}
			} else if (string.Equals(name, "MESSAGE_AUDIO")) {
				var x = args[0];
				var y = LocalizationController.formatString(Strings.NotificationMessageAudio, args);

				return FSharpOption<Tuple<string, string>>.Some(Tuple.Create(x, y));
			} else if (string.Equals(name, "MESSAGE_CONTACT")) {
				var x = args[0];
				var y = LocalizationController.formatString(Strings.NotificationMessageContact, args);

				return FSharpOption<Tuple<string, string>>.Some(Tuple.Create(x, y));

			} else if (string.Equals(name, "MESSAGE_GEO")) {
				var x = args[0];
				var y = LocalizationController.formatString(Strings.NotificationMessageMap, args);

				return FSharpOption<Tuple<string, string>>.Some(Tuple.Create(x, y));
			} else if (string.Equals(name, "MESSAGE_GEOLIVE")) {
				var x = args[0];
				var y = LocalizationController.formatString(Strings.NotificationMessageLiveLocation, args);

				return FSharpOption<Tuple<string, string>>.Some(Tuple.Create(x, y));
			} else if (string.Equals(name, "MESSAGE_GIF")) {
				var x = args[0];
				var y = LocalizationController.formatString(Strings.NotificationMessageGif, args);

				return FSharpOption<Tuple<string, string>>.Some(Tuple.Create(x, y));
			} else if (string.Equals(name, "MESSAGE_GAME")) {
				var x = args[0];
				var y = LocalizationController.formatString(Strings.NotificationMessageGame, args);

				return FSharpOption<Tuple<string, string>>.Some(Tuple.Create(x, y));
			} else if (string.Equals(name, "MESSAGE_INVOICE")) {
				var x = args[0];
				var y = LocalizationController.formatString(Strings.NotificationMessageInvoice, args);

				return FSharpOption<Tuple<string, string>>.Some(Tuple.Create(x, y));
			} else if (string.Equals(name, "MESSAGE_FWDS")) {
				// Multi-item keys carry a count in locArgs[1]. The count is first formatted into a
				// plural phrase, and that phrase and locArgs[0] then fill the outer template. For
				// locArgs [a, "3"], the inner call gets ["3"] and the outer call gets [a, phrase].
				// Only the _many form is used, with no branch on the count's value.
				var count = args[1];
				var few = LocalizationController.formatString(Strings.messages_many, new[] { count });
				var text = LocalizationController.formatString(Strings.NotificationMessageForwardFew, new[] { args[0], few });

				return FSharpOption<Tuple<string, string>>.Some(Tuple.Create(args[0], text));
			} else if (string.Equals(name, "MESSAGE_PHOTOS")) {
				var count = args[1];
				var few = LocalizationController.formatString(Strings.Photos_many, new[] { count });
				var text = LocalizationController.formatString(Strings.NotificationMessageFew, new[] { args[0], few });

				return FSharpOption<Tuple<string, string>>.Some(Tuple.Create(args[0], text));
			} else if (string.Equals(name, "MESSAGES")) {
				var count = args[1];
				var few = LocalizationController.formatString(Strings.messages_many, new[] { count });
				var text = LocalizationController.formatString(Strings.NotificationMessageFew, new[] { args[0], few });

				return FSharpOption<Tuple<string, string>>.Some(Tuple.Create(args[0], text));
			} else if (string.Equals(name, "CHANNEL_MESSAGE_TEXT")) {
				// Channel text takes locArgs[1] as its title. The channel keys after it take a
				// fixed resource string as the title and use locArgs only in the text.
				var x = args[1];
				var y = LocalizationController.formatString(Strings.NotificationMessageText, args);

				return FSharpOption<Tuple<string, string>>.Some(Tuple.Create(x, y));
			} else if (string.Equals(name, "CHANNEL_MESSAGE_NOTEXT")) {
				var x = Strings.NotificationMessage;
				var y = LocalizationController.formatString(Strings.ChannelMessageNoText, args);

				return FSharpOption<Tuple<string, string>>.Some(Tuple.Create(x, y));
			} else if (string.Equals(name, "CHANNEL_MESSAGE_PHOTO")) {
				var x = Strings.NotificationAttachPhoto;
				var y = LocalizationController.formatString(Strings.ChannelMessagePhoto, args);

				return FSharpOption<Tuple<string, string>>.Some(Tuple.Create(x, y));
			} else if (string.Equals(name, "CHANNEL_MESSAGE_VIDEO")) {
				var x = Strings.AttachVideo;
				var y = LocalizationController.formatString(Strings.ChannelMessageVideo, args);

				return FSharpOption<Tuple<string, string>>.Some(Tuple.Create(x, y));
			} else if (string.Equals(name, "CHANNEL_MESSAGE_ROUND")) {
				var x = Strings.AttachRound;
				var y = LocalizationController.formatString(Strings.ChannelMessageRound, args);

				return FSharpOption<Tuple<string, string>>.Some(Tuple.Create(x, y));
			} else if (string.Equals(name, "CHANNEL_MESSAGE_DOC")) {
				var x = Strings.AttachDocument;
				var y = LocalizationController.formatString(Strings.ChannelMessageDocument, args);

				return FSharpOption<Tuple<string, string>>.Some(Tuple.Create(x, y));
			} else if (string.Equals(name, "CHANNEL_MESSAGE_STICKER")) {
				if (args.Length > 1 && !string.IsNullOrEmpty(args[1])) {
					// Builds a curried F# formatter for "%s %s". InvokeFast applies both arguments
					// at once, giving locArgs[1], a space, then the sticker label; for example "x"
					// and "Sticker" give "x Sticker".
					var text = PrintfModule.PrintFormatToStringThen<FSharpFunc<string, FSharpFunc<string, string>>>(new PrintfFormat<FSharpFunc<string, FSharpFunc<string, string>>, Unit, string, string, Tuple<string, string>>("%s %s"));
					var x = FSharpFunc<string, string>.InvokeFast(text, args[1], Strings.AttachSticker);
					var y = LocalizationController.formatString(Strings.ChannelMessageStickerEmoji, args);

					return FSharpOption<Tuple<string, string>>.Some(Tuple.Create(x, y));
				} else {
					var x = Strings.AttachSticker;
					var y = LocalizationController.formatString(Strings.ChannelMessageSticker, args);

					return FSharpOption<Tuple<string, string>>.Some(Tuple.Create(x, y));
				}
			} else if (string.Equals(name, "CHANNEL_MESSAGE_AUDIO")) {
				var x = Strings.AttachAudio;
				var y = LocalizationController.formatString(Strings.ChannelMessageAudio, args);

				return FSharpOption<Tuple<string, string>>.Some(Tuple.Create(x, y));
			} else if (string.Equals(name, "CHANNEL_MESSAGE_CONTACT")) {
				var x = Strings.AttachContact;
				var y = LocalizationController.formatString(Strings.ChannelMessageContact, args);

				return FSharpOption<Tuple<string, string>>.Some(Tuple.Create(x, y));
			} else if (string.Equals(name, "CHANNEL_MESSAGE_GEO")) {
				var x = Strings.AttachLocation;
				var y = LocalizationController.formatString(Strings.ChannelMessageMap, args);

				return FSharpOption<Tuple<string, string>>.Some(Tuple.Create(x, y));
			} else if (string.Equals(name, "CHANNEL_MESSAGE_GEOLIVE")) {
				var x = Strings.AttachLocation;
				var y = LocalizationController.formatString(Strings.ChannelMessageMap, args);

				return FSharpOption<Tuple<string, string>>.Some(Tuple.Create(x, y));
			} else if (string.Equals(name, "CHANNEL_MESSAGE_GIF")) {
				var x = Strings.AttachGif;
				var y = LocalizationController.formatString(Strings.ChannelMessageGIF, args);

				return FSharpOption<Tuple<string, string>>.Some(Tuple.Create(x, y));
			} else if (string.Equals(name, "CHANNEL_MESSAGE_GAME")) {
				var x = Strings.AttachGame;
				var y = LocalizationController.formatString(Strings.NotificationMessageGame, args);

				return FSharpOption<Tuple<string, string>>.Some(Tuple.Create(x, y));
			} else if (string.Equals(name, "CHANNEL_MESSAGE_FWDS")) {
				// Channel multi-item keys use the count in locArgs[1] the same way as above, but
				// the finished text serves as both title and text.
				var count = args[1];
				var few = LocalizationController.formatString(Strings.ForwardedMessageCount_many, new[] { count });
				var text = LocalizationController.formatString(Strings.ChannelMessageFew, new[] { args[0], few });

				return FSharpOption<Tuple<string, string>>.Some(Tuple.Create(text, text));
			} else if (string.Equals(name, "CHANNEL_MESSAGE_PHOTOS")) {
				var count = args[1];
				var few = LocalizationController.formatString(Strings.Photos_many, new[] { count });
				var text = LocalizationController.formatString(Strings.ChannelMessageFew, new[] { args[0], few });

				return FSharpOption<Tuple<string, string>>.Some(Tuple.Create(text, text));
			} else if (string.Equals(name, "CHANNEL_MESSAGES")) {
				var count = args[1];
				var few = LocalizationController.formatString(Strings.messages_many, new[] { count });
				var text = LocalizationController.formatString(Strings.ChannelMessageFew, new[] { args[0], few });

				return FSharpOption<Tuple<string, string>>.Some(Tuple.Create(text, text));
			} else if (string.Equals(name, "CHAT_MESSAGE_TEXT")) {
				// Group-chat keys take locArgs[1] as the title and pass the full array to the
				// template. The sticker case below tests locArgs[2] for its emoji variant instead
				// of locArgs[1].
				var x = args[1];
				var y = LocalizationController.formatString(Strings.NotificationMessageGroupTextAlt, args);

				return FSharpOption<Tuple<string, string>>.Some(Tuple.Create(x, y));
			} else if (string.Equals(name, "CHAT_MESSAGE_NOTEXT")) {
				var x = args[1];
				var y = LocalizationController.formatString(Strings.NotificationMessageGroupNoText, args);

				return FSharpOption<Tuple<string, string>>.Some(Tuple.Create(x, y));
			} else if (string.Equals(name, "CHAT_MESSAGE_PHOTO")) {
				var x = args[1];
				var y = LocalizationController.formatString(Strings.NotificationMessageGroupPhoto, args);

				return FSharpOption<Tuple<string, string>>.Some(Tuple.Create(x, y));
			} else if (string.Equals(name, "CHAT_MESSAGE_VIDEO")) {
				var x = args[1];
				var y = LocalizationController.formatString(Strings.NotificationMessageGroupVideo, args);

				return FSharpOption<Tuple<string, string>>.Some(Tuple.Create(x, y));
			} else if (string.Equals(name, "CHAT_MESSAGE_ROUND")) {
				var x = args[1];
				var y = LocalizationController.formatString(Strings.NotificationMessageGroupRound, args);

				return FSharpOption<Tuple<string, string>>.Some(Tuple.Create(x, y));
			} else if (string.Equals(name, "CHAT_MESSAGE_DOC")) {
				var x = args[1];
				var y = LocalizationController.formatString(Strings.NotificationMessageGroupDocument, args);

				return FSharpOption<Tuple<string, string>>.Some(Tuple.Create(x, y));
			} else if (string.Equals(name, "CHAT_MESSAGE_STICKER")) {
				// Same guard as MESSAGE_STICKER shifted by one: the emoji variant needs at least
				// three arguments and a non-empty third one.
				if (args.Length > 2 && !string.IsNullOrEmpty(args[2])) {
					var x = args[1];
					var y = LocalizationController.formatString(Strings.NotificationMessageGroupStickerEmoji, args);

					return FSharpOption<Tuple<string, string>>.Some(Tuple.Create(x, y));
				} else {
					var x = args[1];
					var y = LocalizationController.formatString(Strings.NotificationMessageGroupSticker, args);

					return FSharpOption<Tuple<string, string>>.Some(Tuple.Create(x, y));
				}
			} else if (string.Equals(name, "CHAT_MESSAGE_AUDIO")) {
				var x = args[1];
				var y = LocalizationController.formatString(Strings.NotificationMessageGroupAudio, args);

				return FSharpOption<Tuple<string, string>>.Some(Tuple.Create(x, y));
			} else if (string.Equals(name, "CHAT_MESSAGE_CONTACT")) {
				var x = args[1];
				var y = LocalizationController.formatString(Strings.NotificationMessageGroupContact, args);

				return FSharpOption<Tuple<string, string>>.Some(Tuple.Create(x, y));
			} else if (string.Equals(name, "CHAT_MESSAGE_GEO")) {
				var x = args[1];
				var y = LocalizationController.formatString(Strings.NotificationMessageGroupMap, args);

				return FSharpOption<Tuple<string, string>>.Some(Tuple.Create(x, y));
			} else if (string.Equals(name, "CHAT_MESSAGE_GEOLIVE")) {
				var x = args[1];
				var y = LocalizationController.formatString(Strings.NotificationMessageGroupLiveLocation, args);

				return FSharpOption<Tuple<string, string>>.Some(Tuple.Create(x, y));
			} else if (string.Equals(name, "CHAT_MESSAGE_GIF")) {
				var x = args[1];
				var y = LocalizationController.formatString(Strings.NotificationMessageGroupGif, args);

				return FSharpOption<Tuple<string, string>>.Some(Tuple.Create(x, y));
			} else if (string.Equals(name, "CHAT_MESSAGE_GAME")) {
				var x = args[1];
				var y = LocalizationController.formatString(Strings.NotificationMessageGroupGame, args);

				return FSharpOption<Tuple<string, string>>.Some(Tuple.Create(x, y));
			} else if (string.Equals(name, "CHAT_MESSAGE_INVOICE")) {
				var x = args[1];
				var y = LocalizationController.formatString(Strings.NotificationMessageGroupInvoice, args);

				return FSharpOption<Tuple<string, string>>.Some(Tuple.Create(x, y));
			} else if (string.Equals(name, "CHAT_CREATED")) {
				// Group events such as creation, renames and membership changes also use
				// locArgs[1] as the title and fill the whole array into their template.
				var y = LocalizationController.formatString(Strings.NotificationInvitedToGroup, args);

				return FSharpOption<Tuple<string, string>>.Some(Tuple.Create(args[1], y));
			} else if (string.Equals(name, "CHAT_TITLE_EDITED")) {
				var y = LocalizationController.formatString(Strings.NotificationEditedGroupName, args);

				return FSharpOption<Tuple<string, string>>.Some(Tuple.Create(args[1], y));
			} else if (string.Equals(name, "CHAT_PHOTO_EDITED")) {
				var y = LocalizationController.formatString(Strings.NotificationEditedGroupPhoto, args);

				return FSharpOption<Tuple<string, string>>.Some(Tuple.Create(args[1], y));
			} else if (string.Equals(name, "CHAT_ADD_MEMBER")) {
				var y = LocalizationController.formatString(Strings.NotificationGroupAddMember, args);

				return FSharpOption<Tuple<string, string>>.Some(Tuple.Create(args[1], y));
			} else if (string.Equals(name, "CHAT_ADD_YOU")) {
				var y = LocalizationController.formatString(Strings.NotificationGroupAddSelf, args);

				return FSharpOption<Tuple<string, string>>.Some(Tuple.Create(args[1], y));
			} else if (string.Equals(name, "CHAT_DELETE_MEMBER")) {
				var y = LocalizationController.formatString(Strings.NotificationGroupKickMember, args);

				return FSharpOption<Tuple<string, string>>.Some(Tuple.Create(args[1], y));
			} else if (string.Equals(name, "CHAT_DELETE_YOU")) {
				var y = LocalizationController.formatString(Strings.NotificationGroupKickYou, args);

				return FSharpOption<Tuple<string, string>>.Some(Tuple.Create(args[1], y));
			} else if (string.Equals(name, "CHAT_LEFT")) {
				var y = LocalizationController.formatString(Strings.NotificationGroupLeftMember, args);

				return FSharpOption<Tuple<string, string>>.Some(Tuple.Create(args[1], y));
			} else if (string.Equals(name, "CHAT_RETURNED")) {
				var y = LocalizationController.formatString(Strings.NotificationGroupReturned, args);

				return FSharpOption<Tuple<string, string>>.Some(Tuple.Create(args[1], y));
			} else if (string.Equals(name, "CHAT_JOINED")) {
				var y = LocalizationController.formatString(Strings.NotificationGroupAddSelfMega, args);

				return FSharpOption<Tuple<string, string>>.Some(Tuple.Create(args[1], y));
			} else if (string.Equals(name, "CHAT_MESSAGE_FWDS")) {
				// Group multi-item keys carry the count one position later, in locArgs[2]. The
				// outer template takes three values: locArgs[0], locArgs[1] and the plural phrase.
				var count = args[2];
				var few = LocalizationController.formatString(Strings.messages_many, new[] { count });
				var y = LocalizationController.formatString(Strings.NotificationGroupFew, new[] { args[0], args[1], few });

				return FSharpOption<Tuple<string, string>>.Some(Tuple.Create(args[1], y));
			} else if (string.Equals(name, "CHAT_MESSAGE_PHOTOS")) {
				var count = args[2];
				var few = LocalizationController.formatString(Strings.Photos_many, new[] { count });
				var y = LocalizationController.formatString(Strings.NotificationGroupFew, new[] { args[0], args[1], few });

				return FSharpOption<Tuple<string, string>>.Some(Tuple.Create(args[1], y));
			} else if (string.Equals(name, "CHAT_MESSAGES")) {
				var count = args[2];
				var few = LocalizationController.formatString(Strings.messages_many, new[] { count });
				var y = LocalizationController.formatString(Strings.NotificationGroupFew, new[] { args[0], args[1], few });

				return FSharpOption<Tuple<string, string>>.Some(Tuple.Create(args[1], y));
			} else if (string.Equals(name, "PINNED_TEXT")) {
				// Pinned keys pick between two templates: a null (absent) custom.chatFromId picks
				// the Channel variant. The formatted text doubles as the title. A null custom
				// throws here and becomes processPayload's parse-error pair.
				if ((payload.custom.chatFromId == null)) {
					var y = LocalizationController.formatString(Strings.NotificationActionPinnedTextChannel, args);
					return FSharpOption<Tuple<string, string>>.Some(Tuple.Create(y, y));
				} else {
					var y = LocalizationController.formatString(Strings.NotificationActionPinnedText, args);
					return FSharpOption<Tuple<string, string>>.Some(Tuple.Create(y, y));
				}
			} else if (string.Equals(name, "PINNED_NOTEXT")) {
				if ((payload.custom.chatFromId == null)) {
					var y = LocalizationController.formatString(Strings.NotificationActionPinnedNoTextChannel, args);
					return FSharpOption<Tuple<string, string>>.Some(Tuple.Create(y, y));
				} else {
					var y = LocalizationController.formatString(Strings.NotificationActionPinnedNoText, args);
					return FSharpOption<Tuple<string, string>>.Some(Tuple.Create(y, y));
				}
			} else if (string.Equals(name, "PINNED_PHOTO")) {
				if ((payload.custom.chatFromId == null)) {
					var y = LocalizationController.formatString(Strings.NotificationActionPinnedPhotoChannel, args);
					return FSharpOption<Tuple<string, string>>.Some(Tuple.Create(y, y));
				} else {
					var y = LocalizationController.formatString(Strings.NotificationActionPinnedPhoto, args);
					return FSharpOption<Tuple<string, string>>.Some(Tuple.Create(y, y));
				}
			} else if (string.Equals(name, "PINNED_VIDEO")) {
				if ((payload.custom.chatFromId == null)) {
					var y = LocalizationController.formatString(Strings.NotificationActionPinnedVideoChannel, args);
					return FSharpOption<Tuple<string, string>>.Some(Tuple.Create(y, y));
				} else {
					var y = LocalizationController.formatString(Strings.NotificationActionPinnedVideo, args);
					return FSharpOption<Tuple<string, string>>.Some(Tuple.Create(y, y));
				}
			} else if (string.Equals(name, "PINNED_ROUND")) {
				if ((payload.custom.chatFromId == null)) {
					var y = LocalizationController.formatString(Strings.NotificationActionPinnedRoundChannel, args);
					return FSharpOption<Tuple<string, string>>.Some(Tuple.Create(y, y));
				} else {
					var y = LocalizationController.formatString(Strings.NotificationActionPinnedRound, args);
					return FSharpOption<Tuple<string, string>>.Some(Tuple.Create(y, y));
				}
			} else if (string.Equals(name, "PINNED_DOC")) {
				if ((payload.custom.chatFromId == null)) {
					var y = LocalizationController.formatString(Strings.NotificationActionPinnedFileChannel, args);
					return FSharpOption<Tuple<string, string>>.Some(Tuple.Create(y, y));
				} else {
					var y = LocalizationController.formatString(Strings.NotificationActionPinnedFile, args);
					return FSharpOption<Tuple<string, string>>.Some(Tuple.Create(y, y));
				}
			} else if (string.Equals(name, "PINNED_STICKER")) {
				// The sticker case is built by PayloadHelpers.BuildStickerText from the payload,
				// the args and a null third argument. Its result is returned unchanged.
				return PayloadHelpers.BuildStickerText(payload, args, null);
			} else if (string.Equals(name, "PINNED_AUDIO")) {
				if ((payload.custom.chatFromId == null)) {
					var y = LocalizationController.formatString(Strings.NotificationActionPinnedVoiceChannel, args);
					return FSharpOption<Tuple<string, string>>.Some(Tuple.Create(y, y));
				} else {
					var y = LocalizationController.formatString(Strings.NotificationActionPinnedVoice, args);
					return FSharpOption<Tuple<string, string>>.Some(Tuple.Create(y, y));
				}
			} else if (string.Equals(name, "PINNED_CONTACT")) {
				if ((payload.custom.chatFromId == null)) {
					var y = LocalizationController.formatString(Strings.NotificationActionPinnedContactChannel, args);
					return FSharpOption<Tuple<string, string>>.Some(Tuple.Create(y, y));
				} else {
					var y = LocalizationController.formatString(Strings.NotificationActionPinnedContact, args);
					return FSharpOption<Tuple<string, string>>.Some(Tuple.Create(y, y));
				}
			} else if (string.Equals(name, "PINNED_GEO")) {
				if ((payload.custom.chatFromId == null)) {
					var y = LocalizationController.formatString(Strings.NotificationActionPinnedGeoChannel, args);
					return FSharpOption<Tuple<string, string>>.Some(Tuple.Create(y, y));
				} else {
					var y = LocalizationController.formatString(Strings.NotificationActionPinnedGeo, args);
					return FSharpOption<Tuple<string, string>>.Some(Tuple.Create(y, y));
				}
			} else if (string.Equals(name, "PINNED_GEOLIVE")) {
				if ((payload.custom.chatFromId == null)) {
					var y = LocalizationController.formatString(Strings.NotificationActionPinnedGeoLiveChannel, args);
					return FSharpOption<Tuple<string, string>>.Some(Tuple.Create(y, y));
				} else {
					var y = LocalizationController.formatString(Strings.NotificationActionPinnedGeoLive, args);
					return FSharpOption<Tuple<string, string>>.Some(Tuple.Create(y, y));
				}
			} else if (string.Equals(name, "PINNED_GAME")) {
				if ((payload.custom.chatFromId == null)) {
					var y = LocalizationController.formatString(Strings.NotificationActionPinnedGameChannel, args);
					return FSharpOption<Tuple<string, string>>.Some(Tuple.Create(y, y));
				} else {
					var y = LocalizationController.formatString(Strings.NotificationActionPinnedGame, args);
					return FSharpOption<Tuple<string, string>>.Some(Tuple.Create(y, y));
				}
			} else if (string.Equals(name, "PINNED_INVOICE")) {
				if ((payload.custom.chatFromId == null)) {
					var y = LocalizationController.formatString(Strings.NotificationActionPinnedInvoiceChannel, args);
					return FSharpOption<Tuple<string, string>>.Some(Tuple.Create(y, y));
				} else {
					var y = LocalizationController.formatString(Strings.NotificationActionPinnedInvoice, args);
					return FSharpOption<Tuple<string, string>>.Some(Tuple.Create(y, y));
				}
			} else if (string.Equals(name, "PINNED_GIF")) {
				if ((payload.custom.chatFromId == null)) {
					var y = LocalizationController.formatString(Strings.NotificationActionPinnedGifChannel, args);
					return FSharpOption<Tuple<string, string>>.Some(Tuple.Create(y, y));
				} else {
					var y = LocalizationController.formatString(Strings.NotificationActionPinnedGif, args);
					return FSharpOption<Tuple<string, string>>.Some(Tuple.Create(y, y));
				}

			} else if (string.Equals(name, "ENCRYPTED_MESSAGE")) {
				// Encrypted messages get a fixed title from SecretChatName; locArgs go only into
				// the text template.
				var x = Strings.SecretChatName;
				var y = LocalizationController.formatString(Strings.YouHaveNewMessage, args);

				return FSharpOption<Tuple<string, string>>.Some(Tuple.Create(x, y));
			} else if (string.Equals(name, "ENCRYPTION_REQUEST")) {
				// These three keys are known but build no notification. The key is logged at Trace
				// level and None is returned, unlike the unknown-key branch, which logs at Error.
				var x = name;
				global::Log.kprintf<FSharpFunc<string, Unit>>("Messenger/Android/FcmPushListenerService", new PrintfFormat<FSharpFunc<string, Unit>, Unit, string, Unit, string>("ignoring loc_key = \"%s\""), global::Log.LogType.Trace).Invoke(x);

				return null;
			} else if (string.Equals(name, "ENCRYPTION_ACCEPT")) {
				var x = name;
				global::Log.kprintf<FSharpFunc<string, Unit>>("Messenger/Android/FcmPushListenerService", new PrintfFormat<FSharpFunc<string, Unit>, Unit, string, Unit, string>("ignoring loc_key = \"%s\""), global::Log.LogType.Trace).Invoke(x);

				return null;
			} else if (string.Equals(name, "LOCKED_MESSAGE")) {
				var x = name;
				global::Log.kprintf<FSharpFunc<string, Unit>>("Messenger/Android/FcmPushListenerService", new PrintfFormat<FSharpFunc<string, Unit>, Unit, string, Unit, string>("ignoring loc_key = \"%s\""), global::Log.LogType.Trace).Invoke(x);

				return null;
			} else if (string.Equals(name, "PHONE_CALL_REQUEST")) {
				// AppModule.initModule() runs before the argument check, so it runs even when the
				// push is skipped. HandleCallPush is reached only with at least two locArgs. This
				// branch returns None, so no text notification is built here.
				AppModule.initModule();
				if (payload.locArgs.Length > 1) {
					PayloadHelpers.HandleCallPush(payload, null);
				}
				return null;
			} else if (string.Equals(name, "PHONE_CALL_MISSED")) {
				global::Log.kprintf<FSharpFunc<FcmPayload, Unit>>("Messenger/Android/FcmPushListenerService", new PrintfFormat<FSharpFunc<FcmPayload, Unit>, Unit, string, Unit, FcmPayload>("PHONE_CALL_MISSED: %A"), global::Log.LogType.Trace).Invoke(payload);

				// custom.callId is optional. When it is present, CallSession.withCallId is given a
				// CallEndHandler for that id. The missed-call title and text are returned whether
				// or not an id was present.
				if (payload.custom.callId != null) {
					CallManager.CallSession.withCallId(payload.custom.callId.Value, new PayloadHelpers.CallEndHandler());
				}

				var x = Strings.CallMessageIncomingMissed;
				var y = LocalizationController.formatString(Strings.NotificationCallMessageIncomingMissed, args);

				return FSharpOption<Tuple<string, string>>.Some(Tuple.Create(x, y));
			} else {
				// Unrecognized keys end here, and so does a null locKey, since string.Equals is
				// false for it against every literal. The key is logged at Error level and None is
				// returned.
				global::Log.kprintf<FSharpFunc<string, Unit>>("Messenger/Android/FcmPushListenerService", new PrintfFormat<FSharpFunc<string, Unit>, Unit, string, Unit, string>("unhandled loc_key = \"%s\""), global::Log.LogType.Error).Invoke(payload.locKey);

				return null;
			}
		}

		/// <summary>
		/// Produces the five-element tuple passed on by the pipeline: PeerTupleMapper, built from
		/// the payload, turns the (title, text) pair into the final tuple. A None from
		/// getTitleAndText stays None through OptionModule.Map, so the mapper runs only when there
		/// is text.
		/// </summary>
		internal FSharpOption<Tuple<string, string, FSharpOption<long>, FSharpOption<string>, FSharpOption<int>>> processPayload(FcmPayload payload) {
			var _z = new PayloadHelpers.PeerTupleMapper(payload);
			FSharpOption<Tuple<string, string>> text;

			// Exceptions from getTitleAndText are logged together with the payload and replaced
			// below by a ("parse error", "parse error") pair. Too few locArgs for the chosen key
			// is one such case. A malformed push therefore still yields Some and goes through the
			// mapper instead of escaping the service.
			try {
				text = getTitleAndText(payload);
			} catch (Exception e) {
				var show_e = global::Log.kprintf<FSharpFunc<FcmPayload, FSharpFunc<Exception, Unit>>>("Messenger/Android/FcmPushListenerService", new PrintfFormat<FSharpFunc<FcmPayload, FSharpFunc<Exception, Unit>>, Unit, string, Unit, Tuple<FcmPayload, Exception>>("Payload '%A' parse error %A"), global::Log.LogType.Trace);
				// The two %A placeholders make kprintf return a curried two-argument function.
				// InvokeFast applies the payload and the exception in one call.
				FSharpFunc<FcmPayload, Exception>.InvokeFast(show_e, payload, e);

				text = FSharpOption<Tuple<string, string>>.Some(Tuple.Create("parse error", "parse error"));
			}

			return OptionModule.Map(_z, text);
		}
	}
}

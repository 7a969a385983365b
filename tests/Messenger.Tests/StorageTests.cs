// The storage rules the jobs rest on (004's Messenger.Shared.Storage), each on a new temporary
// database file: a message stored is read back by its peer, a draft is replaced, unsent media is removed;
// and the settings file keeps the sign-in across a restart.
using System;
using System.IO;
using System.Linq;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using Messenger.Shared;
using Messenger.Shared.MessageQueue;
using Messenger.Shared.Storage;
using MtProto.Api.Scheme.Common;
using MtProto.Api.Scheme.Params;
using Xunit;
using SchemeMessage = MtProto.Api.Scheme.Common.Message;
using StorageMessage = Messenger.Shared.Storage.Message;
using DraftMessage = Messenger.Shared.Storage.DraftMessage;
using Config = Messenger.Shared.Config;

namespace Messenger.Tests
{
	/// <summary>
	/// Checks the shared storage layer and the settings file against fresh state. Each test
	/// instance points the database path at a new temporary directory and initializes the tables
	/// before its test runs, so no test sees another's rows. Storage calls return F# async values,
	/// which Run executes synchronously. The tests cover messages looked up by peer and paged by
	/// index, drafts, chat participants and default notification settings, file links for picked
	/// files, queued unsent media, and a JSON config that keeps the sign-in across reloads until
	/// Reset.
	/// </summary>
	public class StorageTests
	{
		/// <summary>
		/// The peer value under which messages from user 5 are read back below; those reads succeed
		/// only if storage files the messages under exactly this value.
		/// </summary>
		const long Peer = 5L | 0x100000000L;

		public StorageTests ()
		{
			// xUnit builds a new instance for each test, so every test gets its own directory; the
			// path is set before the table init and database check that follow.
			DBPath.setPath.Invoke (Directory.CreateDirectory (Path.Combine (Path.GetTempPath (), "messenger-test-" + Guid.NewGuid ().ToString ("N"))).FullName);
			Tables.init ();
			DbLayer.checkDbAndClearIfNeeded ();
		}

		/// <summary>
		/// Blocks until the async value completes; the null arguments leave the timeout and
		/// cancellation token at their defaults.
		/// </summary>
		static a Run<a> (FSharpAsync<a> x) => FSharpAsync.RunSynchronously (x, null, null);

		/// <summary>
		/// Builds an incoming message from user 5 to user 1 by overriding the default entry, then
		/// maps it to the storage type.
		/// </summary>
		static SystemTypes.DialogMessage Incoming (int id, int date, string text) =>
			SystemTypes.DialogMessageModule.map (SchemeMessage.NewMessageEntry (SystemTypes.DialogMessageModule.defaultMessageEntry with {
				Out = false, Id = id, FromId = FSharpOption<int>.Some (5), ToId = MtProto.Api.Scheme.Common.Peer.NewPeerUser (new PeerUser (1)), Date = date, Message = text }));

		[Fact]
		public void StoredMessageIsReadBackByItsPeer ()
		{
			Run (StorageMessage.storeAsync (new[] { Incoming (10, 100, "hello"), Incoming (11, 200, "again") }));

			// Sorting by Id first means the assertions do not depend on the order in which storage
			// returns rows.
			var read = Run (StorageMessage.getByIdsAsync (Peer, new[] { 10L, 11L })).OrderBy (m => m.Id).ToList ();
			Assert.Equal (new[] { 10L, 11L }, read.Select (m => m.Id));
			Assert.All (read, m => Assert.Equal (Peer, m.Peer));
			Assert.Equal ("hello", ((SchemeMessage.MessageEntry) read[0].Message).Item.Message);
			Assert.False (read[0].Out);
			Assert.Equal (5, read[0].FromId.Value);
			// The peer's last message is the newer one, and another peer has none.
			Assert.Equal (11L, Assert.Single (Run (StorageMessage.getLastMessagesForPeers (new[] { Peer }))).Id);
			// The same id under a different peer finds nothing, so lookups are scoped by peer.
			Assert.Empty (Run (StorageMessage.getByIdsAsync (Peer + 1, new[] { 10L })));
		}

		[Fact]
		public void HistoryPagesByMessageIndex ()
		{
			var batch = FSharpOption<long>.Some (1L);
			// Batch 1 holds messages 10 to 12, and the unsent reply to message 12 joins the same
			// batch.
			Run (StorageMessage.storeWithBatchAsync (batch, new[] { Incoming (10, 100, "a"), Incoming (11, 200, "b"), Incoming (12, 300, "c") }));
			var unsent = SystemTypes.DialogMessageModule.createUnsentReply (1, Peer, "pending", 12, null);
			Run (StorageMessage.storeWithBatchAsync (batch, new[] { unsent }));

			// The caller supplies the SQL tail: indexes up to 11, newest first, so the result is
			// 11 and then 10.
			Assert.Equal (new[] { 11L, 10L }, Run (StorageMessage.getByBatchId (Peer, 1L, "AND MessageIndex <= 11 ORDER BY MessageIndex DESC LIMIT 5")).Select (m => m.Id));
			// The unsent message sorts with the newest one.
			Assert.Contains (unsent.Id, Run (StorageMessage.getByBatchId (Peer, 1L, "AND MessageIndex >= 12 ORDER BY MessageIndex ASC LIMIT 5")).Select (m => m.Id));
		}

		[Fact]
		public void DraftIsReplaced ()
		{
			Run (DraftMessage.store (Peer, new DraftMessageEntry (false, null, "first", null, 1), true));
			// Both drafts target the same peer, so the second replaces the first and a single row
			// remains.
			Run (DraftMessage.store (Peer, new DraftMessageEntry (false, null, "second", null, 2), true));

			var draft = Assert.Single (Run (DraftMessage.getForPeers (new[] { Peer })));
			Assert.Equal ("second", draft.Draft.Message);
			Run (DraftMessage.delete (Peer, true));
			Assert.Empty (Run (DraftMessage.getForPeers (new[] { Peer })));
		}

		[Fact]
		public void ParticipantsAreKeptPerPeer ()
		{
			const long chat = 7L | 0x200000000L;
			Run (CommunicationParticipants.addMultipleAsync (chat, new[] {
				SystemTypes.CommunicationParticipantModule.ofChatParticipant (ChatParticipant.NewChatParticipantCreator (new ChatParticipantCreator (1))),
				SystemTypes.CommunicationParticipantModule.ofChatParticipant (ChatParticipant.NewChatParticipantEntry (new ChatParticipantEntry (2, 1, 100))) }));
			// Re-adding participant 2 with a new record overrides the earlier entry; the next
			// assert sees that participant as an admin.
			Run (CommunicationParticipants.addAsync (chat, new SystemTypes.CommunicationParticipant (2, true, false, 100, 1)));

			Assert.True (Run (CommunicationParticipants.getParticipantAsync (chat, 2)).Value.IsAdmin);
			// Counts come back only for peers that have participants: the chat has 2, and Peer has
			// none, so it is absent.
			Assert.Equal (Tuple.Create (chat, 2), Assert.Single (Run (CommunicationParticipants.getPeersParticipantCount (new[] { chat, Peer }))));
			Run (CommunicationParticipants.deleteAsync (chat, 1));
			// After user 1 is deleted, participant 2 is the only one left.
			Assert.Equal (2, Assert.Single (Run (CommunicationParticipants.getAllAsync (chat))).Id);
			// Nothing stored yet: the default notification settings.
			Assert.True (Run (NotificationSettings.getAsync ()).Group.ShowNotifications);
		}

		[Fact]
		public void PickedFileIsLinkedToItsMessage ()
		{
			// Registers a picked file under temporary id 77 with its name, path, document type and
			// md5 hash.
			var link = Run (Helpers.getFileLinkForMd5 (77L, "a.pdf", "/tmp/a.pdf", Messenger.Shared.Storage.Types.FileLinkType.Document, "abc"));

			Assert.Equal ("abc", Run (FileLink.getFileLinkByTemporaryIdAsync (77L)).Value.Md5Hash);
			var media = (InputMedia.InputMediaUploadedDocument) Helpers.getInputMediaDocumentFromFileLink ("a.pdf", "abc", link, new DocumentAttribute[0]);
			// The document media gets its MIME type from the file's .pdf extension.
			Assert.Equal ("application/pdf", media.Item.MimeType);
		}

		[Fact]
		public void UnsentMediaIsRemoved ()
		{
			var send = new Messages_SendMessage (false, false, false, false, InputPeer.NewInputPeerUser (new InputPeerUser (5, 77)), null, "queued", 42L, null, null, null);
			// storeAsync returns the id that the lookup and the removal below use.
			var id = Run (UnsentMedia.storeAsync (QueueItemType.NewSendMessage (send)));

			var stored = Run (UnsentMedia.getByIdAsync (id));
			// The queued send comes back intact, checked through its random id of 42.
			Assert.Equal (42L, ((QueueItemType.SendMessage) stored.Value.Item2).Item.RandomId);
			Run (UnsentMedia.removeAsync (id));
			// A removed id reads back as None, which appears as null in C#.
			Assert.Null (Run (UnsentMedia.getByIdAsync (id)));
			Assert.Empty (Run (UnsentMedia.getAllAsync ()));
		}

		[Fact]
		public void SignInSurvivesARestartUntilReset ()
		{
			var path = Path.Combine (Path.GetTempPath (), "messenger-test-" + Guid.NewGuid ().ToString ("N") + ".json");
			// No explicit save follows, yet the fresh Config below reads these values, so the
			// setters and SetSessionId write through to the file.
			var config = new Config (path) { SelfId = 7, AuthKey = new byte[] { 1, 2, 3 }, FontSize = 14 };
			config.SetSessionId ("MainConnection", 99L);

			var restarted = new Config (path);
			Assert.Equal (7, restarted.SelfId);
			Assert.Equal (new byte[] { 1, 2, 3 }, restarted.AuthKey);
			Assert.Equal (99L, restarted.GetSessionId ("MainConnection"));
			// Reset clears the sign-in, meaning the self id and the auth key, but keeps
			// preferences such as the font size, as the reload shows.
			restarted.Reset ();
			var signedOut = new Config (path);
			Assert.Equal (0, signedOut.SelfId);
			Assert.Null (signedOut.AuthKey);
			Assert.Equal (14, signedOut.FontSize);
		}
	}
}

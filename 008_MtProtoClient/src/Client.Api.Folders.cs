/*
 * Builds folder-request descriptions without sending anything. Each pairs a serialized parameter
 * object with a decoder for an Updates reply and a PassError handler. Each operation comes in two
 * forms. One takes plain arguments and builds the parameter object itself. Its Raw twin takes a
 * parameter object the caller has already built. Both forms end in the same Request constructor
 * call, so a change to that call has to be made in both methods of a pair.
 */
using type_Chat = MtProto.Api.Scheme.Common.Chat;
using Microsoft.FSharp.Core;
using static MtProto.Client.Client;

namespace MtProto.Client {
  public static partial class Api {
    [global::Microsoft.FSharp.Core.RequireQualifiedAccess()]
    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Module)]
    public static partial class Folders {
      /// <summary>
      /// No check on folderPeers happens here, so a null or empty array is handed to
      /// Folders_EditPeerFolders as it is.
      /// </summary>
      public static Request<MtProto.Api.Scheme.Common.Updates, RequestError> editPeerFolders(global::MtProto.Api.Scheme.Common.InputFolderPeer[] folderPeers) {
          var obj = new MtProto.Api.Scheme.Params.Folders_EditPeerFolders(folderPeers);
          // The msgId argument is ignored, so the same body goes out on every send and retry. The
          // reply is decoded only against MtProto.Api.Scheme.Common.Updates.constructorsAll, and x => x passes the decoded
          // value through unchanged. The 30000 and the three flags are the same for every request
          // in these files.
          return new Request<MtProto.Api.Scheme.Common.Updates, RequestError>(new SerializeParams(obj), 30000, Client.RequestType<MtProto.Api.Scheme.Common.Updates>.NewResponse(MtProto.Api.Scheme.Common.Updates.constructorsAll, msg => MtProto.Api.Scheme.Common.Updates.decode(msg)), new PassError(), false, true, true);
      }

      /// <summary>
      /// For the same peers this gives a Request equal in shape to the one from editPeerFolders. A
      /// caller can build or reuse the Folders_EditPeerFolders object first.
      /// </summary>
      public static Request<MtProto.Api.Scheme.Common.Updates, RequestError> editPeerFoldersRaw(MtProto.Api.Scheme.Params.Folders_EditPeerFolders req) {
          return new Request<MtProto.Api.Scheme.Common.Updates, RequestError>(new SerializeParams(req), 30000, Client.RequestType<MtProto.Api.Scheme.Common.Updates>.NewResponse(MtProto.Api.Scheme.Common.Updates.constructorsAll, msg => MtProto.Api.Scheme.Common.Updates.decode(msg)), new PassError(), false, true, true);
      }

      /// <summary>
      /// folderId is forwarded untouched. Zero and negative ints are not rejected at this level.
      /// </summary>
      public static Request<MtProto.Api.Scheme.Common.Updates, RequestError> deleteFolder(int folderId) {
          var obj = new MtProto.Api.Scheme.Params.Folders_DeleteFolder(folderId);
          return new Request<MtProto.Api.Scheme.Common.Updates, RequestError>(new SerializeParams(obj), 30000, Client.RequestType<MtProto.Api.Scheme.Common.Updates>.NewResponse(MtProto.Api.Scheme.Common.Updates.constructorsAll, msg => MtProto.Api.Scheme.Common.Updates.decode(msg)), new PassError(), false, true, true);
      }

      /// <summary>
      /// Takes a prepared Folders_DeleteFolder. The reply is described by Updates.constructorsAll
      /// and Updates.decode, exactly as in deleteFolder.
      /// </summary>
      public static Request<MtProto.Api.Scheme.Common.Updates, RequestError> deleteFolderRaw(MtProto.Api.Scheme.Params.Folders_DeleteFolder req) {
          return new Request<MtProto.Api.Scheme.Common.Updates, RequestError>(new SerializeParams(req), 30000, Client.RequestType<MtProto.Api.Scheme.Common.Updates>.NewResponse(MtProto.Api.Scheme.Common.Updates.constructorsAll, msg => MtProto.Api.Scheme.Common.Updates.decode(msg)), new PassError(), false, true, true);
      }

    }
  }
}

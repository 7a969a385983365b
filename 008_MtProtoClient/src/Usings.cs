// Every request file names the client core types (Request, RequestError, SerializedType, ...) bare.
global using static MtProto.Client.Client;

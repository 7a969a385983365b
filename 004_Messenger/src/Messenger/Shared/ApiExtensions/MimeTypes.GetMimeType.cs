namespace Messenger.Shared.ApiExtensions {
  public static partial class MimeTypes {
    /// <summary>
    /// The content type of a file extension (with or without its dot, any case); unknown ones
    /// are sent as plain bytes.
    /// </summary>
    public static string getMimeType(string extension) {
      var key = (extension ?? "").TrimStart('.').ToLowerInvariant();
      var found = Microsoft.FSharp.Collections.MapModule.TryFind(key, mimeTypes);
      return found != null ? found.Value : "application/octet-stream";
    }
  }
}

/*
 * Gives code in this assembly an immutable string-to-string F# map read from a startup table.
 */
namespace Messenger.Shared.ApiExtensions {
  [Microsoft.FSharp.Core.RequireQualifiedAccess]
  public static partial class MimeTypes {
    /// <summary>
    /// Expression-bodied, so each read fetches the table's current value and nothing is cached
    /// here.
    /// </summary>
    internal static Microsoft.FSharp.Collections.FSharpMap<string, string> mimeTypes => Messenger.Shared.StartupCode.MimeTypeTable.MimeTypesByExtension;
  }
}

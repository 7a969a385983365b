using type_Chat = MtProto.Api.Scheme.Common.Chat;
using Microsoft.FSharp.Core;

namespace MtProto.Client {
  public static partial class Api {
    [global::Microsoft.FSharp.Core.RequireQualifiedAccess()]
    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Module)]
    public static partial class Upload {
    }
  }
}

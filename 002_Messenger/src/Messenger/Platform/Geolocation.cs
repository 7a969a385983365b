using Microsoft.FSharp.Core;
using MtProto.Api.Scheme.Common;

namespace Messenger.Platform;

/// <summary>
/// The device's position: its last known one, or None when it has none.
/// </summary>
[CompilationMapping(SourceConstructFlags.ObjectType)]
public interface IGeolocation
{
    FSharpOption<InputGeoPointEntry> LastKnownPosition();
}

using Fabulous;
using Microsoft.FSharp.Core;

namespace Fabulous.Messenger.MapPreview
{
    /// <summary>
    /// The attribute keys of the small map shown for a location message.
    /// </summary>
    [AutoOpen]
    [CompilationMapping(SourceConstructFlags.Module)]
    public static class MapPreviewExtensions
    {
        public static readonly AttributeKey<double> MapPreviewLat = new AttributeKey<double>("MapPreview_Lat");
        public static readonly AttributeKey<double> MapPreviewLon = new AttributeKey<double>("MapPreview_Lon");
    }
}

// UI.Streams: event channels between the platform and the pages (the gallery's media list, from the head's
// media-store query, with an optional callback).
using System;
using System.Collections.Generic;
using Microsoft.FSharp.Core;

namespace UI
{
    public static class Streams
    {
        public static class GalleryPage
        {
            public static readonly EventStream<Tuple<IEnumerable<MediaPath>, FSharpOption<FSharpFunc<Unit, Unit>>>> mediaStream =
                new EventStream<Tuple<IEnumerable<MediaPath>, FSharpOption<FSharpFunc<Unit, Unit>>>>(null);
        }
    }
}

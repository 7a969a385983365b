using Microsoft.FSharp.Core;

namespace Messenger.Platform
{
    /// <summary>
    /// Frees the platform renderer of a page the app no longer shows.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.ObjectType)]
    public interface IViewDisposer
    {
        void DisposeRenderer(global::Xamarin.Forms.Page page);
    }
}

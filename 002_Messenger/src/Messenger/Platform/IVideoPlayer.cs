/*
 * Declares a one-method contract for starting video playback. The caller supplies only a string.
 */
using System.Collections.Generic;
using Field = Microsoft.FSharp.Core.CompilationMappingAttribute;
using FSharpFunc_2 = Microsoft.FSharp.Core.FSharpFunc<int, int>;
using FSharpTypeFunc = Microsoft.FSharp.Core.FSharpTypeFunc;
using List = Microsoft.FSharp.Collections.FSharpList<int>;
using Datum = Microsoft.FSharp.Core.Operators;
using Unit = Microsoft.FSharp.Core.Unit;
using Util = Microsoft.FSharp.Core.ExtraTopLevelOperators;


namespace Messenger.Platform
{
    [Microsoft.FSharp.Core.CompilationMappingAttribute((Microsoft.FSharp.Core.SourceConstructFlags)3)]
    public interface IVideoPlayer
    {
        /// <summary>
        /// The contract does not say what the string holds or how null is handled. With a void
        /// return, the only way failure can reach the caller is an exception.
        /// </summary>
        void Play(string p0);
    }
}

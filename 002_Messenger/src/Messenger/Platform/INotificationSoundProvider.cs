/*
 * Declares the contract through which the messenger gets its list of notification sounds.
 * Implementers expose the sounds as an F# list of pairs.
 */
using System;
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
    public interface INotificationSoundProvider
    {
        /// <summary>
        /// Each entry pairs a string with a Notification.Sound. F# represents an empty list as
        /// FSharpList.Empty rather than null, and the list cannot be modified.
        /// </summary>
        Microsoft.FSharp.Collections.FSharpList<System.Tuple<string, Messenger.Shared.Storage.Types.Notification.Sound>> Sounds
        {
            get;
        }
    }
}

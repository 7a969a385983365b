/*
 * Declares a one-method contract for triggering haptic feedback, so callers depend on this
 * interface instead of a concrete implementation.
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
    public interface IUserInteractions
    {
        /// <summary>
        /// The method takes a HapticFeedbackType value and returns void. Callers get no result and
        /// can only detect failure through an exception.
        /// </summary>
        void PerformHapticFeedback(HapticFeedbackType p0);
    }
}

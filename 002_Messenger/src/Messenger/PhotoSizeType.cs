/*
 * A serializable enumeration of nine photo size kinds, Size0 through Size8.
 */
using System;
using Microsoft.FSharp.Core;

namespace Messenger;

[CompilationMapping(SourceConstructFlags.ObjectType)]
[Serializable]
public enum PhotoSizeType
{
    /// <summary>
    /// Members take the implicit values 0 to 8 in declaration order.
    /// </summary>
    Size0,
    Size1,
    Size2,
    Size3,
    Size4,
    Size5,
    Size6,
    Size7,
    Size8
}

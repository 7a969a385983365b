/*
 * Holds fixed values for building an empty avatar view: seventy integer constants all equal to 0,
 * two options left as None, and one attribute builder created with capacity 0 and exposed under
 * two names.
 */
using Fabulous;
using Microsoft.FSharp.Core;

namespace Messenger
{
    /// <summary>
    /// The values App.Layout.AvatarView copies when it builds its one shared empty ContentView:
    /// its attribute slot counts (all 0, it sets no attributes), no view reference, no created
    /// callback, and the attribute set it passes to the element.
    /// </summary>
    public static partial class Avatars
    {
        /// <summary>
        /// Being const, these values are compiled into each caller, so changing one requires the
        /// callers to be rebuilt.
        /// </summary>
        internal const int AvatarValue001 = 0, AvatarValue002 = 0, AvatarValue003 = 0, AvatarValue004 = 0, AvatarValue005 = 0, AvatarValue006 = 0, AvatarValue007 = 0, AvatarValue008 = 0, AvatarValue009 = 0, AvatarValue010 = 0, AvatarValue011 = 0, AvatarValue012 = 0, AvatarValue013 = 0, AvatarValue014 = 0, AvatarValue015 = 0, AvatarValue016 = 0, AvatarValue017 = 0, AvatarValue018 = 0, AvatarValue019 = 0, AvatarValue020 = 0, AvatarValue021 = 0, AvatarValue022 = 0, AvatarValue023 = 0, AvatarValue024 = 0, AvatarValue025 = 0, AvatarValue026 = 0, AvatarValue027 = 0, AvatarValue028 = 0, AvatarValue029 = 0, AvatarValue030 = 0, AvatarValue031 = 0, AvatarValue032 = 0, AvatarValue033 = 0, AvatarValue034 = 0, AvatarValue035 = 0, AvatarValue036 = 0, AvatarValue037 = 0, AvatarValue038 = 0, AvatarValue039 = 0, AvatarValue040 = 0, AvatarValue041 = 0, AvatarValue042 = 0, AvatarValue043 = 0, AvatarValue044 = 0, AvatarValue045 = 0, AvatarValue046 = 0, AvatarValue047 = 0, AvatarValue048 = 0, AvatarValue049 = 0, AvatarValue050 = 0, AvatarValue051 = 0, AvatarValue052 = 0, AvatarValue053 = 0, AvatarValue054 = 0, AvatarValue055 = 0, AvatarValue056 = 0, AvatarValue057 = 0, AvatarValue058 = 0, AvatarValue059 = 0, AvatarValue060 = 0, AvatarValue061 = 0, AvatarValue062 = 0, AvatarValue063 = 0, AvatarValue064 = 0, AvatarValue065 = 0, AvatarValue066 = 0, AvatarValue067 = 0, AvatarValue068 = 0, AvatarValue069 = 0, AvatarValue070 = 0;
        /// <summary>
        /// Null is how F# represents None, so there is no view reference here and no callback in
        /// the field below.
        /// </summary>
        internal static readonly FSharpOption<ViewRef> AvatarViewRef = null;
        internal static readonly FSharpOption<FSharpFunc<object, Unit>> AvatarUpdateCallback = null;
        internal static readonly AttributesBuilder AvatarExtraAttributes = new AttributesBuilder(0);
        /// <summary>
        /// Returns the very same builder instance as AvatarExtraAttributes, so anything added
        /// through either name is seen by every user of both.
        /// </summary>
        internal static AttributesBuilder AvatarAttributes => AvatarExtraAttributes;
    }
}

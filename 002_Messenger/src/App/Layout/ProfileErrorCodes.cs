/*
 * Looks up localized error messages for the profile page by error code, mapping FIRSTNAME_INVALID
 * to the first-name error resource.
 */
using System;
using System.Collections.Generic;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;

namespace App.Layout
{
    internal static class ProfileErrorCodes
    {
        internal static readonly IDictionary<string, string> ErrorMessages;

        internal static int Counter;

        static ProfileErrorCodes()
        {
            // The dictionary is built from a one-element F# list, so FIRSTNAME_INVALID is the only
            // key.
            ErrorMessages = ExtraTopLevelOperators.CreateDictionary(FSharpList<Tuple<string, string>>.Cons(Tuple.Create("FIRSTNAME_INVALID", Localization.Resources.ProfilePage_Error_FirstName), FSharpList<Tuple<string, string>>.Empty));
        }
    }
}

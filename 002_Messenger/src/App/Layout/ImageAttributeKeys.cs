/*
 * Holds the Fabulous attribute keys for an extended image element. They cover a list of image
 * transformations, a function that asynchronously yields an optional string from an int, a local
 * file path and a signature string. The static constructor creates each key once.
 */
namespace App.Layout
{
    using Fabulous;
    using Microsoft.FSharp.Collections;
    using Microsoft.FSharp.Control;
    using Microsoft.FSharp.Core;

    /// <summary>
    /// Container class for all attribute keys
    /// </summary>
    internal static class ImageAttributeKeys
    {
        /// <summary>The key for attribute Transformations</summary>
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly AttributeKey<FSharpList<global::Messenger.Xamarin.ExtendedImage.Transformation>> Transformations;

        /// <summary>The key for attribute FullImage</summary>
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly AttributeKey<System.Func<int,FSharpAsync<FSharpOption<string>>>> FullImage;

        /// <summary>The key for attribute LocalFilePath</summary>
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly AttributeKey<string> LocalFilePath;

        /// <summary>The key for attribute Signature</summary>
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly AttributeKey<string> Signature;

        /// <summary>
        /// Unlike the content page keys, these key names have no type prefix. They are the bare
        /// attribute names.
        /// </summary>
        static ImageAttributeKeys()
        {
            Transformations = new AttributeKey<FSharpList<global::Messenger.Xamarin.ExtendedImage.Transformation>>("Transformations");
            // The function takes an int and returns an F# async computation. That computation
            // produces an optional string, so None is a valid result.
            FullImage = new AttributeKey<System.Func<int,FSharpAsync<FSharpOption<string>>>>("FullImage");
            LocalFilePath = new AttributeKey<string>("LocalFilePath");
            Signature = new AttributeKey<string>("Signature");
        }
    }
}

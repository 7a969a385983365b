/*
 * Describes an image view for the platform renderer: the transformations to apply, the local file
 * behind the image, a content signature for caching and a loader for the full-size picture.
 * Transformation is an F# union written in C#: a closed set of cases told apart by Tag, with the
 * two cases that carry no data kept as shared instances. The view stores every setting in a
 * bindable property declared on ExtendedImageModule, and its properties only read and write those.
 */
using System;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using Xamarin.Forms;

namespace Messenger.Xamarin.ExtendedImage
{
    /// <summary>
    /// A change applied to an image before it is shown: cut to a circle, round the corners, or
    /// blur it.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.SumType)]
    public abstract class Transformation
    {
        /// <summary>
        /// Circle and Crop carry no data, so one shared instance of each serves every use; their
        /// Equals still matches any instance of the same case.
        /// </summary>
        public static readonly Transformation Circle = new _Circle();
        public static readonly Transformation Crop = new _Crop();

        /// <summary>
        /// The internal constructor keeps code outside this assembly from adding cases, so the four
        /// Tag values stay the complete set.
        /// </summary>
        internal Transformation() { }

        public static Transformation NewRoundedCorners(CornerRadius radius) => new RoundedCorners(radius);
        public static Transformation NewBlur(double radius) => new Blur(radius);

        /// <summary>
        /// Case number: 0 Circle, 1 RoundedCorners, 2 Blur, 3 Crop. The Is properties test it.
        /// </summary>
        public abstract int Tag { get; }
        public bool IsCircle => Tag == 0;
        public bool IsRoundedCorners => Tag == 1;
        public bool IsBlur => Tag == 2;
        public bool IsCrop => Tag == 3;

        internal sealed class _Circle : Transformation
        {
            public override int Tag => 0;
            public override bool Equals(object obj) => obj is _Circle;
            public override int GetHashCode() => 0;
        }

        internal sealed class _Crop : Transformation
        {
            public override int Tag => 3;
            public override bool Equals(object obj) => obj is _Crop;
            public override int GetHashCode() => 3;
        }

        public sealed class RoundedCorners : Transformation
        {
            public readonly CornerRadius radius;
            internal RoundedCorners(CornerRadius radius) { this.radius = radius; }
            public CornerRadius Item => radius;
            public override int Tag => 1;
            /// <summary>
            /// Equal only to another RoundedCorners with the same radius. For example, two made
            /// from CornerRadius(8) match, but one made from CornerRadius(4) does not.
            /// </summary>
            public override bool Equals(object obj) => obj is RoundedCorners other && other.radius == radius;
            public override int GetHashCode() => radius.GetHashCode();
        }

        public sealed class Blur : Transformation
        {
            public readonly double radius;
            internal Blur(double radius) { this.radius = radius; }
            public double Item => radius;
            public override int Tag => 2;
            /// <summary>
            /// Compares radius by value, so NewBlur(2.5) equals NewBlur(2.5) even though they are
            /// separate objects.
            /// </summary>
            public override bool Equals(object obj) => obj is Blur other && other.radius == radius;
            public override int GetHashCode() => radius.GetHashCode();
        }
    }

    [RequireQualifiedAccess]
    [CompilationMapping(SourceConstructFlags.Module)]
    public static class ExtendedImageModule
    {
        /// <summary>
        /// Defaults to the empty list, so reading the property gives an empty list, not null, until
        /// something else is set.
        /// </summary>
        public static readonly BindableProperty Transformations = BindableProperty.Create("Transformations", typeof(FSharpList<Transformation>), typeof(ExtendedImageView), FSharpList<Transformation>.Empty);
        /// <summary>Loads the full-size image for a given size; answers the local path when done.</summary>
        public static readonly BindableProperty FetchFullImage = BindableProperty.Create("FetchFullImage", typeof(Func<int, FSharpAsync<FSharpOption<string>>>), typeof(ExtendedImageView), null);
        public static readonly BindableProperty LocalFilePath = BindableProperty.Create("LocalFilePath", typeof(string), typeof(ExtendedImageView), null);
        /// <summary>Identifies the image's content, so a cached copy is reused only for the same signature.</summary>
        public static readonly BindableProperty Signature = BindableProperty.Create("Signature", typeof(string), typeof(ExtendedImageView), null);
    }

    /// <summary>
    /// An image with transformations, a local file path, a cache signature and a loader for the
    /// full-size picture.
    /// </summary>
    public class ExtendedImageView : Image
    {
        public FSharpList<Transformation> Transformations
        {
            get => (FSharpList<Transformation>)GetValue(ExtendedImageModule.Transformations);
            set => SetValue(ExtendedImageModule.Transformations, value);
        }

        /// <summary>
        /// Null until set. The returned F# async is cold: it does nothing until it is started.
        /// </summary>
        public Func<int, FSharpAsync<FSharpOption<string>>> FetchFullImage
        {
            get => (Func<int, FSharpAsync<FSharpOption<string>>>)GetValue(ExtendedImageModule.FetchFullImage);
            set => SetValue(ExtendedImageModule.FetchFullImage, value);
        }

        public string LocalFilePath
        {
            get => (string)GetValue(ExtendedImageModule.LocalFilePath);
            set => SetValue(ExtendedImageModule.LocalFilePath, value);
        }

        public string Signature
        {
            get => (string)GetValue(ExtendedImageModule.Signature);
            set => SetValue(ExtendedImageModule.Signature, value);
        }
    }
}

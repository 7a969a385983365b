// Fabulous replacement: the value types the view attributes take (grid dimensions, font sizes, images).
using System;
using System.IO;
using Xamarin.Forms;

namespace Fabulous.XamarinForms
{
    public static partial class InputTypes
    {
        /// <summary>A grid row height / column width: Auto, Star, Stars of float or Absolute of float.</summary>
        [Serializable]
        public sealed partial class Dimension : IEquatable<Dimension>
        {
            public static class Tags { public const int Auto = 0, Star = 1, Stars = 2, Absolute = 3; }

            Dimension(int tag, double item) { Tag = tag; Item = item; }

            public int Tag { get; }
            public double Item { get; }

            public static Dimension Auto { get; } = new Dimension(Tags.Auto, 0);
            public static Dimension Star { get; } = new Dimension(Tags.Star, 1);
            public static Dimension NewStars(double value) => new Dimension(Tags.Stars, value);
            /// <summary>
            /// NewStar is only an alias of NewStars, a member the Fabulous Dimension union does not
            /// have. So NewStar(1) carries the Stars tag and is not Equal to Star, although both
            /// give the same one-star GridLength.
            /// </summary>
            public static Dimension NewStar(double value) => NewStars(value);
            public static Dimension NewAbsolute(double value) => new Dimension(Tags.Absolute, value);

            public bool IsAuto => Tag == Tags.Auto;
            public bool IsStar => Tag == Tags.Star;
            public bool IsStars => Tag == Tags.Stars;
            public bool IsAbsolute => Tag == Tags.Absolute;

            public GridLength ToGridLength() => Tag switch
            {
                Tags.Auto => GridLength.Auto,
                Tags.Star => GridLength.Star,
                Tags.Stars => new GridLength(Item, GridUnitType.Star),
                _ => new GridLength(Item, GridUnitType.Absolute),
            };

            public bool Equals(Dimension other) => other != null && other.Tag == Tag && other.Item == Item;
            public override bool Equals(object obj) => Equals(obj as Dimension);
            public override int GetHashCode() => Tag * 397 ^ Item.GetHashCode();
        }

        public static partial class FontSize
        {
            /// <summary>A font size: a number or a named size.</summary>
            [Serializable]
            public sealed partial class Value : IEquatable<Value>
            {
                public static class Tags { public const int Size = 0, NamedSize = 1; }

                Value(int tag, double size, NamedSize named) { Tag = tag; SizeValue = size; Named = named; }

                public int Tag { get; }
                internal double SizeValue { get; }
                internal NamedSize Named { get; }

                public static Value NewSize(double size) => new Value(Tags.Size, size, default);
                public static Value NewNamedSize(NamedSize size) => new Value(Tags.NamedSize, 0, size);

                public static implicit operator Value(double size) => NewSize(size);

                public bool IsSize => Tag == Tags.Size;
                public bool IsNamedSize => Tag == Tags.NamedSize;

                public double ToDouble(Type elementType) =>
                    IsSize ? SizeValue : Device.GetNamedSize(Named, elementType ?? typeof(Label));

                public bool Equals(Value other) => other != null && other.Tag == Tag && other.SizeValue == SizeValue && other.Named == Named;
                public override bool Equals(object obj) => Equals(obj as Value);
                public override int GetHashCode() => Tag * 397 ^ SizeValue.GetHashCode() ^ (int)Named;
            }

            public static Value fromValue(double size) => Value.NewSize(size);
        }

        public static partial class Fonts
        {
            public static FontSize.Value size(double size) => FontSize.Value.NewSize(size);
        }

        public static partial class Image
        {
            /// <summary>An image: a file path, a ready ImageSource or a stream.</summary>
            [Serializable]
            public sealed partial class Value
            {
                public static class Tags { public const int ImagePath = 0, ImageSource = 1, ImageStream = 2; }

                Value(int tag, object item) { Tag = tag; Item = item; }

                public int Tag { get; }
                internal object Item { get; }

                public static Value NewImagePath(string path) => new Value(Tags.ImagePath, path);
                public static Value NewImageSource(Xamarin.Forms.ImageSource source) => new Value(Tags.ImageSource, source);
                public static Value NewImageStream(Stream stream) => new Value(Tags.ImageStream, stream);

                public Xamarin.Forms.ImageSource ToImageSource() => Tag switch
                {
                    Tags.ImagePath => Xamarin.Forms.ImageSource.FromFile((string)Item),
                    Tags.ImageSource => (Xamarin.Forms.ImageSource)Item,
                    _ => Xamarin.Forms.ImageSource.FromStream(() => (Stream)Item),
                };

                public override bool Equals(object obj) => obj is Value v && v.Tag == Tag && Equals(v.Item, Item);
                public override int GetHashCode() => Tag ^ (Item?.GetHashCode() ?? 0);
            }
        }
    }
}

/*
 * Adds a frame corner radius and colour to the search bar, each kept in a bindable property with a
 * default, for the platform renderer to draw.
 */
using Microsoft.FSharp.Core;
using Xamarin.Forms;

namespace Messenger.Xamarin.ExtendedSearchBar
{
    [RequireQualifiedAccess]
    [CompilationMapping(SourceConstructFlags.Module)]
    public static class ExtendedSearchBarModule
    {
        /// <summary>
        /// The default is written 0d because the boxed default must match typeof(double); an int 0
        /// would be rejected when the property is created.
        /// </summary>
        public static readonly BindableProperty CornerRadiusProperty = BindableProperty.Create("CornerRadius", typeof(double), typeof(SearchBarMessage), 0d);
        public static readonly BindableProperty CornerColorProperty = BindableProperty.Create("CornerColor", typeof(Color), typeof(SearchBarMessage), default(Color));
    }

    /// <summary>
    /// A search bar with a rounded, coloured frame.
    /// </summary>
    public class SearchBarMessage : SearchBar
    {
        /// <summary>
        /// Both getters cast the stored value, so any value set must be of the declared type.
        /// </summary>
        public double CornerRadius
        {
            get => (double)GetValue(ExtendedSearchBarModule.CornerRadiusProperty);
            set => SetValue(ExtendedSearchBarModule.CornerRadiusProperty, value);
        }

        public Color CornerColor
        {
            get => (Color)GetValue(ExtendedSearchBarModule.CornerColorProperty);
            set => SetValue(ExtendedSearchBarModule.CornerColorProperty, value);
        }
    }
}

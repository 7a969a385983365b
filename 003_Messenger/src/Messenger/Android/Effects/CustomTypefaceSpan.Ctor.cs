/*
 * Passes the family to the base span and stores the typeface and color in fields.
 */
using Android.Graphics;

namespace Messenger.Android.Effects
{
    public partial class CustomTypefaceSpan
    {
        public CustomTypefaceSpan(string family, Typeface typeface, Color color) : base(family)
        {
            this.typeface = typeface;
            this.color = color;
        }
    }
}

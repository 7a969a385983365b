// Fabulous replacement: attribute keys of map pins (Fabulous.XamarinForms.Maps).
using Xamarin.Forms.Maps;

namespace Fabulous.XamarinForms.Maps
{
    public static partial class ViewAttributes
    {
        public static readonly AttributeKey<string> LabelAttribKey = new AttributeKey<string>("Label");
        public static readonly AttributeKey<Position> PinPositionAttribKey = new AttributeKey<Position>("PinPosition");
        public static readonly AttributeKey<PinType> PinTypeAttribKey = new AttributeKey<PinType>("PinType");
    }
}

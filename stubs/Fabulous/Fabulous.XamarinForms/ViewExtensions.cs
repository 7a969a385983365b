// Fabulous replacement: the Tag attribute key (a free value attached to an element description).
namespace Fabulous.XamarinForms
{
    public static partial class ViewExtensions
    {
        public static readonly AttributeKey<object> TagAttribKey = new AttributeKey<object>("Tag");
    }
}

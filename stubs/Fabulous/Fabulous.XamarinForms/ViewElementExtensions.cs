// Fabulous replacement: shortcuts that return an element description with one more attribute.
using System.Runtime.CompilerServices;
using Xamarin.Forms;

namespace Fabulous.XamarinForms
{
    public static partial class ViewElementExtensions
    {
        public static ViewElement column(int value, ViewElement x) => x.WithAttribute(ViewAttributes.ColumnAttribKey, value);
        public static ViewElement row(int value, ViewElement x) => x.WithAttribute(ViewAttributes.RowAttribKey, value);
        public static ViewElement padding(Thickness value, ViewElement x) => x.WithAttribute(ViewAttributes.PaddingAttribKey, value);

        public static ViewElement Row(this ViewElement x, int value) => row(value, x);
        public static ViewElement Column(this ViewElement x, int value) => column(value, x);
        public static ViewElement Padding(this ViewElement x, Thickness value) => padding(value, x);
    }
}

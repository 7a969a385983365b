/*
 * Builds one settings row as a lazy sequence: the element from rowLabel first, then an optional
 * button.
 */
using Fabulous;
using Fabulous.XamarinForms;
using Xamarin.Forms;
using static Fabulous.XamarinForms.View;
using System.Collections.Generic;
using Xamarin.Essentials;

namespace Messenger.SettingsPage
{
    public static partial class View
    {
        public static partial class Settings
        {
            static IEnumerable<ViewElement> rowButton(string title, Color color, ViewElement button) {
                yield return rowLabel(title, color);
                // With a null button the row yields only the label element.
                if (button != null) {
                    var elem = button;
                    // The button is tagged with grid column 1, so it goes in the second column of
                    // the row's grid.
                    yield return elem.WithAttribute(ViewAttributes.ColumnAttribKey, 1);
                }
            }
        }
    }
}

/*
 * Declares two typed Fabulous attribute keys for an editor, an integer line limit and a boolean
 * focus flag, built once by the static constructor.
 */
namespace App.Layout
{
    internal static class EditorAttributeKeys
    {
        // Fields
		static internal readonly Fabulous.AttributeKey<int> MaxLines;
		static internal readonly Fabulous.AttributeKey<bool> KeepFocus;
		static internal int Count;

		// Constructors
		static EditorAttributeKeys()
		{
			// Each key pairs its value type with its own distinct string name.
			MaxLines = new Fabulous.AttributeKey<int>("TextEditor_MaxLines");
			KeepFocus = new Fabulous.AttributeKey<bool>("TextEditor_KeepFocus");
		}
    }
}

// Android host stand-in: android.text.InputType flags and SearchView.SetInputType.
using System;

namespace Android.Text
{
	[Flags]
	public enum InputTypes { Null = 0, ClassText = 1, ClassNumber = 2, ClassPhone = 3, TextFlagAutoCorrect = 32768, TextFlagAutoComplete = 65536, TextFlagNoSuggestions = 524288 }
}

namespace Android.Widget
{
	public partial class SearchView
	{
		public Android.Text.InputTypes InputType { get; private set; }
		/// <summary>
		/// Only stored; Android applies it to its query.
		/// </summary>
		public void SetInputType (Android.Text.InputTypes inputType) => InputType = inputType;
	}
}

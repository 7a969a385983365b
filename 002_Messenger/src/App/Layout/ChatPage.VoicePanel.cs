/*
 * Collects the voice recording panel's spacing values and icon string pairs into static fields so
 * panel code can read them from one place. Each icon appears as a tuple taken from
 * Messenger.Icons, plus two strings read from a matching tuple in Messenger.ChatPage.VoicePanel.
 * All fields except PendingCount are read-only and are set once, in source order, when the class
 * is first touched.
 */
using System;
using Xamarin.Forms;

namespace App.Layout
{
	/// <summary>
	/// Holds the icons and spacing values used by the voice recording panel
	/// </summary>
	internal static class VoicePanelResources
	{
		/// <summary>
		/// new Thickness(0) gives zero on all four sides.
		/// </summary>
		internal static readonly Thickness ZeroThickness = new Thickness(0);
		/// <summary>
		/// The First and Second fields after each icon read Item1 and Item2 of a separate
		/// VoicePanel tuple, not of this pair. If any source tuple is null, reading its Item1
		/// throws during static setup, and every field of the class then fails with
		/// TypeInitializationException.
		/// </summary>
		internal static readonly Tuple<string, string> MicIcon = Messenger.Icons.micCircuit;
		internal static readonly string MicIconFirst = Messenger.ChatPage.VoicePanel.micIconParts.Item1;
		internal static readonly string MicIconSecond = Messenger.ChatPage.VoicePanel.micIconParts.Item2;
		internal static readonly Tuple<string, string> DeleteIcon = Messenger.Icons.deleteCircuit;
		internal static readonly string DeleteIconFirst = Messenger.ChatPage.VoicePanel.deleteIconParts.Item1;
		internal static readonly string DeleteIconSecond = Messenger.ChatPage.VoicePanel.deleteIconParts.Item2;
		internal static readonly Tuple<string, string> SendIcon = Messenger.Icons.selveliaSendCircuit2;
		internal static readonly string SendIconFirst = Messenger.ChatPage.VoicePanel.sendIconParts.Item1;
		internal static readonly string SendIconSecond = Messenger.ChatPage.VoicePanel.sendIconParts.Item2;
		internal static readonly Tuple<string, string> UnlockIcon = Messenger.Icons.unlockCircuit;
		internal static readonly string UnlockIconFirst = Messenger.ChatPage.VoicePanel.unlockIconParts.Item1;
		internal static readonly string UnlockIconSecond = Messenger.ChatPage.VoicePanel.unlockIconParts.Item2;
		internal static readonly Tuple<string, string> UpArrowIcon = Messenger.Icons.upArrow;
		internal static readonly string UpArrowFirst = Messenger.ChatPage.VoicePanel.upArrowParts.Item1;
		internal static readonly string UpArrowSecond = Messenger.ChatPage.VoicePanel.upArrowParts.Item2;
		internal static readonly Tuple<string, string> PlayIcon = Messenger.Icons.playCircuit;
		internal static readonly string PlayIconFirst = Messenger.ChatPage.VoicePanel.playIconParts.Item1;
		internal static readonly string PlayIconSecond = Messenger.ChatPage.VoicePanel.playIconParts.Item2;
		internal static readonly Tuple<string, string> PauseIcon = Messenger.Icons.pauseFilled;
		internal static readonly string PauseIconFirst = Messenger.ChatPage.VoicePanel.pauseIconParts.Item1;
		internal static readonly string PauseIconSecond = Messenger.ChatPage.VoicePanel.pauseIconParts.Item2;
		/// <summary>
		/// Reads the same Messenger.Icons member as SendIcon, while its strings come from
		/// extraIconParts.
		/// </summary>
		internal static readonly Tuple<string, string> SendIconOther = Messenger.Icons.selveliaSendCircuit2;
		internal static readonly string ExtraIconFirst = Messenger.ChatPage.VoicePanel.extraIconParts.Item1;
		internal static readonly string ExtraIconSecond = Messenger.ChatPage.VoicePanel.extraIconParts.Item2;
		/// <summary>
		/// Holds the same value as ZeroThickness but is a separate field.
		/// </summary>
		internal static readonly Thickness ZeroMargin = new Thickness(0);
		/// <summary>
		/// Not readonly and starts at 0; it is one shared counter for every caller in the assembly.
		/// </summary>
		internal static int PendingCount;
	}
}

// Android host stand-in: android.content.Intent's flags.
using System;

namespace Android.Content
{
	[Flags]
	public enum ActivityFlags
	{
		GrantReadUriPermission = 1, GrantWriteUriPermission = 2, NoHistory = 1073741824, SingleTop = 536870912,
		NewTask = 268435456, ClearTop = 67108864, ReorderToFront = 131072, ClearTask = 32768, NoAnimation = 65536, IncludeStoppedPackages = 32,
	}
}

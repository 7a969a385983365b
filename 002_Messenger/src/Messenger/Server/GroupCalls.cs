/*
 * Builds a conference URL from the group name, with the username quoted as the display name in the
 * fragment.
 */
namespace Messenger.Server
{
	public static class GroupCalls
	{
		public static string getUrl(string groupName, string username)
		{
			return string.Format("https://conference.example/{0}#userInfo.displayName=\"{1}\"", groupName, username);
		}
	}
}

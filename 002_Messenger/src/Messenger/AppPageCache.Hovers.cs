/*
 * Fills five hover-page slots of createHoverPage, each by assigning what the matching
 * Create…HoverPage builder returns for the page, with null as its second argument.
 */
namespace Messenger
{
    public static partial class AppPageCache
    {
        // The hover page builders of AppPageCache.cs.
        static partial void createMediaHover(HoverPage page, ref HoverPageModel model) => model = CreateMediaHoverPage(page, null);
        /// <summary>
        /// A null from a builder leaves model null, which createHoverPage turns into None.
        /// </summary>
        static partial void createSelectUsersHover(HoverPage page, ref HoverPageModel model) => model = CreateSelectUsersHoverPage(page, null);
        static partial void createSendContactHover(HoverPage page, ref HoverPageModel model) => model = CreateSendContactHoverPage(page, null);
        static partial void createAddContactHover(HoverPage page, ref HoverPageModel model) => model = CreateAddContactHoverPage(page, null);
        static partial void createJoinChannelHover(HoverPage page, ref HoverPageModel model) => model = CreateJoinChannelHoverPage(page, null);
    }
}

/*
 * Declares the managed view of a Java interface that pairs one News record with its Channel. Each
 * is exposed as a read-only property whose getter is bound to getNews or getChannel and handled
 * through INewsWithChannelInvoker.
 */
namespace AE.Selvelia.News.DB.News
{
    [global::Android.Runtime.Register ("ae/selvelia/news/db/news/NewsWithChannel", "", "AE.Selvelia.News.DB.News.INewsWithChannelInvoker")]
	public interface INewsWithChannel : global::Android.Runtime.IJavaObject, global::Java.Interop.IJavaPeerable
	{
		global::AE.Selvelia.News.DB.Channel.Channel Channel {
			[global::Android.Runtime.Register ("getChannel", "()Lae/selvelia/news/db/channel/Channel;", "GetGetChannelHandler:AE.Selvelia.News.DB.News.INewsWithChannelInvoker, Messenger.Widgets.Android.News")] get;
		}

		global::AE.Selvelia.News.DB.News.News News {
			[global::Android.Runtime.Register ("getNews", "()Lae/selvelia/news/db/news/News;", "GetGetNewsHandler:AE.Selvelia.News.DB.News.INewsWithChannelInvoker, Messenger.Widgets.Android.News")] get;
		}

	}
} /* ae.selvelia.news.db.news */

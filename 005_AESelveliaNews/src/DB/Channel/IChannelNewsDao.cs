/*
 * Binds a Java data-access interface for news tied to a channel, where deletion and reading are
 * keyed by channel id. Insertion takes a list of ChannelNews that is marshalled to java.util.List.
 */
using System;
using System.Collections.Generic;
using Java.Lang;
using Android.Runtime;
using AndroidX.Lifecycle;
using Java.Interop;

namespace AE.Selvelia.News.DB.Channel
{
	[Register ("ae/selvelia/news/db/channel/ChannelNewsDao", "", "AE.Selvelia.News.DB.Channel.IChannelNewsDaoInvoker")]
	public interface IChannelNewsDao : IJavaObject, IJavaPeerable
	{
		[Register ("deleteChannelNews", "(Ljava/lang/String;)V", "GetDeleteChannelNews_Ljava_lang_String_Handler:AE.Selvelia.News.DB.Channel.IChannelNewsDaoInvoker, Messenger.Widgets.Android.News")]
		void DeleteChannelNews (string channelId);

		/// <summary>
		/// Returns raw LiveData, so observers must cast the delivered value themselves.
		/// </summary>
		[Register ("getChannelNews", "(Ljava/lang/String;)Landroidx/lifecycle/LiveData;", "GetGetChannelNews_Ljava_lang_String_Handler:AE.Selvelia.News.DB.Channel.IChannelNewsDaoInvoker, Messenger.Widgets.Android.News")]
		LiveData GetChannelNews (string channelId);

		[Register ("insertIgnore", "(Ljava/util/List;)V", "GetInsertIgnore_Ljava_util_List_Handler:AE.Selvelia.News.DB.Channel.IChannelNewsDaoInvoker, Messenger.Widgets.Android.News")]
		void InsertIgnore (IList<global::AE.Selvelia.News.DB.Channel.ChannelNews> items);
	}
} /* ae.selvelia.news.db.channel */

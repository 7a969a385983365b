/*
 * Exposes a Java channel data-access interface to C#, and each member forwards through JNI to the
 * Java method named in its Register attribute. Queries come back either as raw LiveData or as
 * lists and objects returned at once. Callers must cast each value a LiveData delivers to its
 * element type. Writes take lists of Channel objects or string ids, which are marshalled to
 * java.util.List before the call.
 */
using System;
using System.Collections.Generic;
using Java.Lang;
using Android.Runtime;
using AndroidX.Lifecycle;
using Java.Interop;

namespace AE.Selvelia.News.DB.Channel
{
	/// <summary>
	/// The first Register argument is the JNI class name and the third is the invoker type that
	/// wraps a Java object implementing this interface; changing either breaks the binding at
	/// runtime.
	/// </summary>
	[Register ("ae/selvelia/news/db/channel/ChannelDao", "", "AE.Selvelia.News.DB.Channel.IChannelDaoInvoker")]
	public interface IChannelDao : IJavaObject, IJavaPeerable
	{
		/// <summary>
		/// This getter-only property is bound to the Java getter getAllSorted, and the C# LiveData
		/// is non-generic, so observers must cast each value.
		/// </summary>
		LiveData AllSorted {
			[Register ("getAllSorted", "()Landroidx/lifecycle/LiveData;", "GetGetAllSortedHandler:AE.Selvelia.News.DB.Channel.IChannelDaoInvoker, Messenger.Widgets.Android.News")]
			get;
		}

		LiveData ChannelByCategory {
			[Register ("getChannelByCategory", "()Landroidx/lifecycle/LiveData;", "GetGetChannelByCategoryHandler:AE.Selvelia.News.DB.Channel.IChannelDaoInvoker, Messenger.Widgets.Android.News")]
			get;
		}

		/// <summary>
		/// Per the JNI signature this takes and returns java.util.List, and the result is
		/// marshalled back to IList&lt;string&gt;.
		/// </summary>
		[Register ("contains", "(Ljava/util/List;)Ljava/util/List;", "GetContains_Ljava_util_List_Handler:AE.Selvelia.News.DB.Channel.IChannelDaoInvoker, Messenger.Widgets.Android.News")]
		IList<string> Contains (IList<string> ids);

		/// <summary>
		/// Takes one Channel object rather than an id, unlike the list-based writes that follow.
		/// </summary>
		[Register("delete", "(Lae/selvelia/news/db/channel/Channel;)V", "GetDelete_Lae_selvelia_news_db_channel_Channel_Handler:AE.Selvelia.News.DB.Channel.IChannelDaoInvoker, Messenger.Widgets.Android.News")]
		void Delete(global::AE.Selvelia.News.DB.Channel.Channel channel);

		[Register("deleteOther", "(Ljava/util/List;)V", "GetDeleteOther_Ljava_util_List_Handler:AE.Selvelia.News.DB.Channel.IChannelDaoInvoker, Messenger.Widgets.Android.News")]
		void DeleteOther(IList<string> channelIds);

		[Register("getAllById", "(Ljava/util/List;)Ljava/util/List;", "GetGetAllById_Ljava_util_List_Handler:AE.Selvelia.News.DB.Channel.IChannelDaoInvoker, Messenger.Widgets.Android.News")]
		IList<global::AE.Selvelia.News.DB.Channel.Channel> GetAllById(IList<string> ids);

		[Register("getChannelInFavorite", "(Ljava/lang/String;)Landroidx/lifecycle/LiveData;", "GetGetChannelInFavorite_Ljava_lang_String_Handler:AE.Selvelia.News.DB.Channel.IChannelDaoInvoker, Messenger.Widgets.Android.News")]
		LiveData GetChannelInFavorite(string userId);

		/// <summary>
		/// Takes a channel id, while the favorite and recommended queries take a user id; both are
		/// plain strings, so passing the wrong one still compiles.
		/// </summary>
		[Register ("getChannelWithFavStatus", "(Ljava/lang/String;)Landroidx/lifecycle/LiveData;", "GetGetChannelWithFavStatus_Ljava_lang_String_Handler:AE.Selvelia.News.DB.Channel.IChannelDaoInvoker, Messenger.Widgets.Android.News")]
		LiveData GetChannelWithFavStatus (string channelId);

		[Register ("getInfo", "(Ljava/lang/String;)Lae/selvelia/news/db/channel/Channel;", "GetGetInfo_Ljava_lang_String_Handler:AE.Selvelia.News.DB.Channel.IChannelDaoInvoker, Messenger.Widgets.Android.News")]
		global::AE.Selvelia.News.DB.Channel.Channel GetInfo (string channelId);

		/// <summary>
		/// ChannelType crosses JNI as an object reference (the L...; form in the signature), and
		/// the Java int result maps to a C# int.
		/// </summary>
		[Register ("getMediaCount", "(Lae/selvelia/news/db/channel/ChannelType;)I", "GetGetMediaCount_Lae_selvelia_news_db_channel_ChannelType_Handler:AE.Selvelia.News.DB.Channel.IChannelDaoInvoker, Messenger.Widgets.Android.News")]
		int GetMediaCount (AE.Selvelia.News.DB.Channel.ChannelType type);

		[Register ("getRecommendedChannels", "(Ljava/lang/String;)Landroidx/lifecycle/LiveData;", "GetGetRecommendedChannels_Ljava_lang_String_Handler:AE.Selvelia.News.DB.Channel.IChannelDaoInvoker, Messenger.Widgets.Android.News")]
		LiveData GetRecommendedChannels (string userId);

		[Register ("getRecommendedTypedChannels", "(Ljava/lang/String;Lae/selvelia/news/db/channel/ChannelType;)Landroidx/lifecycle/LiveData;", "GetGetRecommendedTypedChannels_Ljava_lang_String_Lae_selvelia_news_db_channel_ChannelType_Handler:AE.Selvelia.News.DB.Channel.IChannelDaoInvoker, Messenger.Widgets.Android.News")]
		LiveData GetRecommendedTypedChannels (string userId, AE.Selvelia.News.DB.Channel.ChannelType channelType);

		/// <summary>
		/// Returns the Java list as IList of Java.Lang.Long, so each element is a boxed Java long
		/// that must be unwrapped, for example with LongValue(), before it can be used as a C#
		/// long.
		/// </summary>
		[Register ("insertIgnore", "(Ljava/util/List;)Ljava/util/List;", "GetInsertIgnore_Ljava_util_List_Handler:AE.Selvelia.News.DB.Channel.IChannelDaoInvoker, Messenger.Widgets.Android.News")]
		IList<Java.Lang.Long> InsertIgnore (IList<Channel> channel);

		[Register("insertReplace", "(Ljava/util/List;)V", "GetInsertReplace_Ljava_util_List_Handler:AE.Selvelia.News.DB.Channel.IChannelDaoInvoker, Messenger.Widgets.Android.News")]
		void InsertReplace(IList<Channel> channels);

		/// <summary>
		/// ReplaceAll, InsertReplace and Update share the signature (Ljava/util/List;)V and return
		/// nothing, so callers get no count or id back.
		/// </summary>
		[Register("replaceAll", "(Ljava/util/List;)V", "GetReplaceAll_Ljava_util_List_Handler:AE.Selvelia.News.DB.Channel.IChannelDaoInvoker, Messenger.Widgets.Android.News")]
		void ReplaceAll(IList<Channel> channels);

		[Register("update", "(Ljava/util/List;)V", "GetUpdate_Ljava_util_List_Handler:AE.Selvelia.News.DB.Channel.IChannelDaoInvoker, Messenger.Widgets.Android.News")]
		void Update(IList<Channel> news);
	}
} /* ae.selvelia.news.db.channel */

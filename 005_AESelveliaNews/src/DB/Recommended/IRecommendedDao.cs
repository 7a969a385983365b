/*
 * Binds a Java data-access interface for recommended entries keyed by channel id and user id.
 * Single-row Get and Delete take both ids, bulk reads and deletes take only the user id, and
 * DeleteAllTyped narrows further by ChannelType. GetAll returns a list at once, while
 * GetAllLiveData returns raw LiveData to observe.
 */
using System;
using System.Collections.Generic;
using Java.Lang;
using Android.Runtime;
using AndroidX.Lifecycle;
using Java.Interop;

namespace AE.Selvelia.News.DB.Recommended
{
	[Register ("ae/selvelia/news/db/recommended/RecommendedDao", "", "AE.Selvelia.News.DB.Recommended.IRecommendedDaoInvoker")]
	public interface IRecommendedDao : IJavaObject, IJavaPeerable
	{
		/// <summary>
		/// channelId comes before userId, matching the two String parameters of the JNI signature;
		/// both are plain strings, so a swap still compiles.
		/// </summary>
		[Register ("delete", "(Ljava/lang/String;Ljava/lang/String;)V", "GetDelete_Ljava_lang_String_Ljava_lang_String_Handler:AE.Selvelia.News.DB.Recommended.IRecommendedDaoInvoker, Messenger.Widgets.Android.News")]
		void Delete (string channelId, string userId);

		[Register ("deleteAll", "(Ljava/lang/String;)V", "GetDeleteAll_Ljava_lang_String_Handler:AE.Selvelia.News.DB.Recommended.IRecommendedDaoInvoker, Messenger.Widgets.Android.News")]
		void DeleteAll (string userId);

		/// <summary>
		/// This ChannelType is the one from the channel namespace, passed by its full name, and it
		/// crosses JNI as an object reference.
		/// </summary>
		[Register ("deleteAllTyped", "(Ljava/lang/String;Lae/selvelia/news/db/channel/ChannelType;)V", "GetDeleteAllTyped_Ljava_lang_String_Lae_selvelia_news_db_channel_ChannelType_Handler:AE.Selvelia.News.DB.Recommended.IRecommendedDaoInvoker, Messenger.Widgets.Android.News")]
		void DeleteAllTyped (string userId, AE.Selvelia.News.DB.Channel.ChannelType channelType);

		[Register ("get", "(Ljava/lang/String;Ljava/lang/String;)Lae/selvelia/news/db/recommended/Recommended;", "GetGet_Ljava_lang_String_Ljava_lang_String_Handler:AE.Selvelia.News.DB.Recommended.IRecommendedDaoInvoker, Messenger.Widgets.Android.News")]
		global::AE.Selvelia.News.DB.Recommended.Recommended Get (string channelId, string userId);

		[Register ("getAll", "(Ljava/lang/String;)Ljava/util/List;", "GetGetAll_Ljava_lang_String_Handler:AE.Selvelia.News.DB.Recommended.IRecommendedDaoInvoker, Messenger.Widgets.Android.News")]
		IList<global::AE.Selvelia.News.DB.Recommended.Recommended> GetAll (string userId);

		[Register ("getAllLiveData", "(Ljava/lang/String;)Landroidx/lifecycle/LiveData;", "GetGetAllLiveData_Ljava_lang_String_Handler:AE.Selvelia.News.DB.Recommended.IRecommendedDaoInvoker, Messenger.Widgets.Android.News")]
		LiveData GetAllLiveData (string userId);

		/// <summary>
		/// Insert takes one Recommended object and InsertAll takes a list marshalled to
		/// java.util.List, and neither returns ids.
		/// </summary>
		[Register ("insert", "(Lae/selvelia/news/db/recommended/Recommended;)V", "GetInsert_Lae_selvelia_news_db_recommended_Recommended_Handler:AE.Selvelia.News.DB.Recommended.IRecommendedDaoInvoker, Messenger.Widgets.Android.News")]
		void Insert (global::AE.Selvelia.News.DB.Recommended.Recommended recommended);

		[Register("insertAll", "(Ljava/util/List;)V", "GetInsertAll_Ljava_util_List_Handler:AE.Selvelia.News.DB.Recommended.IRecommendedDaoInvoker, Messenger.Widgets.Android.News")]
		void InsertAll(IList<Recommended> recommended);
	}
} /* ae.selvelia.news.db.recommended */

/*
 * Binds a Java interface for per-user source feed rows. Two LiveData queries, one named for media
 * and one for topics, take only a user id. Delete removes a user's rows of one FeedType, and
 * InsertAll writes UserSourceFeed objects.
 */
using System;
using System.Collections.Generic;
using Java.Lang;
using Android.Runtime;
using AndroidX.Lifecycle;
using Java.Interop;

namespace AE.Selvelia.News.DB
{
	[Register ("ae/selvelia/news/db/UserSourceFeedDao", "", "AE.Selvelia.News.DB.IUserSourceFeedDaoInvoker")]
	public interface IUserSourceFeedDao : IJavaObject, IJavaPeerable
	{
		/// <summary>
		/// FeedType crosses JNI as an object reference, as the signature shows, not as a plain int.
		/// </summary>
		[Register ("delete", "(Ljava/lang/String;Lae/selvelia/news/db/FeedType;)V", "GetDelete_Ljava_lang_String_Lae_selvelia_news_db_FeedType_Handler:AE.Selvelia.News.DB.IUserSourceFeedDaoInvoker, Messenger.Widgets.Android.News")]
		void Delete (string userId, FeedType feedType);

		[Register ("getNewsMediaLiveData", "(Ljava/lang/String;)Landroidx/lifecycle/LiveData;", "GetGetNewsMediaLiveData_Ljava_lang_String_Handler:AE.Selvelia.News.DB.IUserSourceFeedDaoInvoker, Messenger.Widgets.Android.News")]
		LiveData GetNewsMediaLiveData (string userId);

		[Register ("getNewsTopicsLiveData", "(Ljava/lang/String;)Landroidx/lifecycle/LiveData;", "GetGetNewsTopicsLiveData_Ljava_lang_String_Handler:AE.Selvelia.News.DB.IUserSourceFeedDaoInvoker, Messenger.Widgets.Android.News")]
		LiveData GetNewsTopicsLiveData (string userId);

		[Register ("insertAll", "(Ljava/util/List;)V", "GetInsertAll_Ljava_util_List_Handler:AE.Selvelia.News.DB.IUserSourceFeedDaoInvoker, Messenger.Widgets.Android.News")]
		void InsertAll (IList<UserSourceFeed> channel);
	}
} /* ae.selvelia.news.db */

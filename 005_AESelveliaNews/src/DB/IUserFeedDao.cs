/*
 * Binds a Java interface for user feed rows keyed by a user id and a filter id. Delete and
 * GetNewsLiveData take both ids, and InsertAll writes a list of UserFeed objects.
 */
using System;
using System.Collections.Generic;
using Java.Lang;
using Android.Runtime;
using AndroidX.Lifecycle;
using Java.Interop;

namespace AE.Selvelia.News.DB
{
	[Register ("ae/selvelia/news/db/UserFeedDao", "", "AE.Selvelia.News.DB.IUserFeedDaoInvoker")]
	public interface IUserFeedDao : IJavaObject, IJavaPeerable
	{
		/// <summary>
		/// userId comes before filterId here and in GetNewsLiveData, matching the order in the JNI
		/// signature.
		/// </summary>
		[Register ("delete", "(Ljava/lang/String;Ljava/lang/String;)V", "GetDelete_Ljava_lang_String_Ljava_lang_String_Handler:AE.Selvelia.News.DB.IUserFeedDaoInvoker, Messenger.Widgets.Android.News")]
		void Delete (string userId, string filterId);

		[Register ("getNewsLiveData", "(Ljava/lang/String;Ljava/lang/String;)Landroidx/lifecycle/LiveData;", "GetGetNewsLiveData_Ljava_lang_String_Ljava_lang_String_Handler:AE.Selvelia.News.DB.IUserFeedDaoInvoker, Messenger.Widgets.Android.News")]
		LiveData GetNewsLiveData (string userId, string filterId);

		[Register ("insertAll", "(Ljava/util/List;)V", "GetInsertAll_Ljava_util_List_Handler:AE.Selvelia.News.DB.IUserFeedDaoInvoker, Messenger.Widgets.Android.News")]
		void InsertAll (IList<UserFeed> channel);
	}
} /* ae.selvelia.news.db */

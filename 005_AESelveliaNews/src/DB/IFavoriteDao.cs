/*
 * Binds a Java favorites data-access interface in which every lookup and delete takes a user id.
 * Single-row operations pair the user id with a channel id, while bulk reads and deletes use it
 * alone. GetAll returns a list at once, while GetAllLiveData returns raw LiveData for observation.
 */
using System;
using System.Collections.Generic;
using Java.Lang;
using Android.Runtime;
using AndroidX.Lifecycle;
using Java.Interop;

namespace AE.Selvelia.News.DB
{
	[Register ("ae/selvelia/news/db/FavoriteDao", "", "AE.Selvelia.News.DB.IFavoriteDaoInvoker")]
	public interface IFavoriteDao : IJavaObject, IJavaPeerable
	{
		/// <summary>
		/// The JNI signature is String, Z (Java boolean), String, so the argument order must stay
		/// channelId, status, userId, and the C# bool crosses as a Java boolean.
		/// </summary>
		[Register ("changeNotifyStatus", "(Ljava/lang/String;ZLjava/lang/String;)V", "GetChangeNotifyStatus_Ljava_lang_String_ZLjava_lang_String_Handler:AE.Selvelia.News.DB.IFavoriteDaoInvoker, Messenger.Widgets.Android.News")]
		void ChangeNotifyStatus (string channelId, bool status, string userId);

		/// <summary>
		/// Delete takes channelId before userId, the same order as Get, and swapping the two
		/// strings still compiles.
		/// </summary>
		[Register ("delete", "(Ljava/lang/String;Ljava/lang/String;)V", "GetDelete_Ljava_lang_String_Ljava_lang_String_Handler:AE.Selvelia.News.DB.IFavoriteDaoInvoker, Messenger.Widgets.Android.News")]
		void Delete (string channelId, string userId);

		[Register ("deleteAll", "(Ljava/lang/String;)V", "GetDeleteAll_Ljava_lang_String_Handler:AE.Selvelia.News.DB.IFavoriteDaoInvoker, Messenger.Widgets.Android.News")]
		void DeleteAll (string userId);

		[Register ("get", "(Ljava/lang/String;Ljava/lang/String;)Lae/selvelia/news/db/Favorite;", "GetGet_Ljava_lang_String_Ljava_lang_String_Handler:AE.Selvelia.News.DB.IFavoriteDaoInvoker, Messenger.Widgets.Android.News")]
		Favorite Get (string channelId, string userId);

		[Register ("getAll", "(Ljava/lang/String;)Ljava/util/List;", "GetGetAll_Ljava_lang_String_Handler:AE.Selvelia.News.DB.IFavoriteDaoInvoker, Messenger.Widgets.Android.News")]
		IList<Favorite> GetAll (string userId);

		[Register ("getAllLiveData", "(Ljava/lang/String;)Landroidx/lifecycle/LiveData;", "GetGetAllLiveData_Ljava_lang_String_Handler:AE.Selvelia.News.DB.IFavoriteDaoInvoker, Messenger.Widgets.Android.News")]
		LiveData GetAllLiveData (string userId);

		/// <summary>
		/// Insert and InsertAll take Favorite objects and return nothing.
		/// </summary>
		[Register("insert", "(Lae/selvelia/news/db/Favorite;)V", "GetInsert_Lae_selvelia_news_db_Favorite_Handler:AE.Selvelia.News.DB.IFavoriteDaoInvoker, Messenger.Widgets.Android.News")]
		void Insert(Favorite favorite);

		[Register("insertAll", "(Ljava/util/List;)V", "GetInsertAll_Ljava_util_List_Handler:AE.Selvelia.News.DB.IFavoriteDaoInvoker, Messenger.Widgets.Android.News")]
		void InsertAll(IList<Favorite> favorites);
	}
} /* ae.selvelia.news.db */

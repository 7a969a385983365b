/*
 * Declares the managed view of a Java data-access interface for news records. Each member's
 * Register attribute binds it to a Java method name and JNI signature, and names a handler on
 * INewsDaoInvoker that supplies the native callback when a managed type implements the interface.
 * Queries return androidx LiveData objects, while the write methods take lists of News.
 */
using System;
using System.Collections.Generic;
using Java.Lang;
using Android.Runtime;
using AndroidX.Lifecycle;
using Java.Interop;

namespace AE.Selvelia.News.DB.News
{
	[Register ("ae/selvelia/news/db/news/NewsDao", "", "AE.Selvelia.News.DB.News.INewsDaoInvoker")]
	public interface INewsDao : IJavaObject, IJavaPeerable
	{
		LiveData AllLiveData {
			[Register ("getAllLiveData", "()Landroidx/lifecycle/LiveData;", "GetGetAllLiveDataHandler:AE.Selvelia.News.DB.News.INewsDaoInvoker, Messenger.Widgets.Android.News")]
			get;
		}

		[Register ("clear", "()V", "GetClearHandler:AE.Selvelia.News.DB.News.INewsDaoInvoker, Messenger.Widgets.Android.News")]
		void Clear ();

		[Register ("countForNewsId", "(Ljava/lang/String;)I", "GetCountForNewsId_Ljava_lang_String_Handler:AE.Selvelia.News.DB.News.INewsDaoInvoker, Messenger.Widgets.Android.News")]
		int CountForNewsId (string id);

		[Register ("deleteOutdated", "(J)I", "GetDeleteOutdated_JHandler:AE.Selvelia.News.DB.News.INewsDaoInvoker, Messenger.Widgets.Android.News")]
		int DeleteOutdated (long thresholdMillis);

		[Register ("getNewsForChannel", "(Ljava/lang/String;)Landroidx/lifecycle/LiveData;", "GetGetNewsForChannel_Ljava_lang_String_Handler:AE.Selvelia.News.DB.News.INewsDaoInvoker, Messenger.Widgets.Android.News")]
		LiveData GetNewsForChannel (string id);

		[Register ("getNewsItem", "(Ljava/lang/String;)Landroidx/lifecycle/LiveData;", "GetGetNewsItem_Ljava_lang_String_Handler:AE.Selvelia.News.DB.News.INewsDaoInvoker, Messenger.Widgets.Android.News")]
		LiveData GetNewsItem (string id);

		/// <summary>
		/// Returns a list of boxed Java.Lang.Long rather than long, because a java.util.List can
		/// hold only objects.
		/// </summary>
		[Register ("insertIgnore", "(Ljava/util/List;)Ljava/util/List;", "GetInsertIgnore_Ljava_util_List_Handler:AE.Selvelia.News.DB.News.INewsDaoInvoker, Messenger.Widgets.Android.News")]
		IList<Java.Lang.Long> InsertIgnore (IList<global::AE.Selvelia.News.DB.News.News> channel);

		[Register("insertReplace", "(Ljava/util/List;)V", "GetInsertReplace_Ljava_util_List_Handler:AE.Selvelia.News.DB.News.INewsDaoInvoker, Messenger.Widgets.Android.News")]
		void InsertReplace(IList<News> news);

		[Register("update", "(Ljava/util/List;)V", "GetUpdate_Ljava_util_List_Handler:AE.Selvelia.News.DB.News.INewsDaoInvoker, Messenger.Widgets.Android.News")]
		void Update(IList<News> news);
	}
} /* ae.selvelia.news.db.news */

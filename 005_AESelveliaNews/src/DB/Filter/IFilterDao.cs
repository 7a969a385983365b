/*
 * Binds a Java filter data-access interface in which two getter properties and GetFilter return
 * LiveData for observation, and GetFilterByName returns a Filter directly. The remaining members
 * write or delete through JNI. Each Register attribute names the Java method, its JNI signature
 * and the invoker handler used for the call.
 */
using System;
using System.Collections.Generic;
using Java.Lang;
using Android.Runtime;
using AndroidX.Lifecycle;
using Java.Interop;

namespace AE.Selvelia.News.DB.Filter
{
	[Register ("ae/selvelia/news/db/filter/FilterDao", "", "AE.Selvelia.News.DB.Filter.IFilterDaoInvoker")]
	public interface IFilterDao : IJavaObject, IJavaPeerable
	{
		LiveData AllFilters {
			[Register ("getAllFilters", "()Landroidx/lifecycle/LiveData;", "GetGetAllFiltersHandler:AE.Selvelia.News.DB.Filter.IFilterDaoInvoker, Messenger.Widgets.Android.News")]
			get;
		}

		/// <summary>
		/// FilterCount is raw LiveData rather than an int, so the count arrives through an observer
		/// and must be cast.
		/// </summary>
		LiveData FilterCount {
			[Register ("getFilterCount", "()Landroidx/lifecycle/LiveData;", "GetGetFilterCountHandler:AE.Selvelia.News.DB.Filter.IFilterDaoInvoker, Messenger.Widgets.Android.News")]
			get;
		}

		/// <summary>
		/// DeleteAll takes no arguments, unlike DeleteFilter and DeleteOther, which are keyed by
		/// filter ids.
		/// </summary>
		[Register ("deleteAll", "()V", "GetDeleteAllHandler:AE.Selvelia.News.DB.Filter.IFilterDaoInvoker, Messenger.Widgets.Android.News")]
		void DeleteAll ();

		[Register ("deleteFilter", "(Ljava/lang/String;)V", "GetDeleteFilter_Ljava_lang_String_Handler:AE.Selvelia.News.DB.Filter.IFilterDaoInvoker, Messenger.Widgets.Android.News")]
		void DeleteFilter (string filterId);

		[Register ("deleteOther", "(Ljava/util/List;)V", "GetDeleteOther_Ljava_util_List_Handler:AE.Selvelia.News.DB.Filter.IFilterDaoInvoker, Messenger.Widgets.Android.News")]
		void DeleteOther (IList<string> filterIds);

		[Register ("getFilter", "(Ljava/lang/String;)Landroidx/lifecycle/LiveData;", "GetGetFilter_Ljava_lang_String_Handler:AE.Selvelia.News.DB.Filter.IFilterDaoInvoker, Messenger.Widgets.Android.News")]
		LiveData GetFilter (string filterId);

		/// <summary>
		/// Reads synchronously and returns a Filter object rather than LiveData.
		/// </summary>
		[Register ("getFilterByName", "(Ljava/lang/String;)Lae/selvelia/news/db/filter/Filter;", "GetGetFilterByName_Ljava_lang_String_Handler:AE.Selvelia.News.DB.Filter.IFilterDaoInvoker, Messenger.Widgets.Android.News")]
		global::AE.Selvelia.News.DB.Filter.Filter GetFilterByName (string filterName);

		[Register ("insertIgnore", "(Ljava/util/List;)Ljava/util/List;", "GetInsertIgnore_Ljava_util_List_Handler:AE.Selvelia.News.DB.Filter.IFilterDaoInvoker, Messenger.Widgets.Android.News")]
		IList<Java.Lang.Long> InsertIgnore (IList<global::AE.Selvelia.News.DB.Filter.Filter> filters);

		/// <summary>
		/// This overload and the next share the Java name insertReplace, and JNI picks between them
		/// by signature: one Filter object versus a java.util.List. Both signatures must therefore
		/// stay distinct.
		/// </summary>
		[Register("insertReplace", "(Lae/selvelia/news/db/filter/Filter;)V", "GetInsertReplace_Lae_selvelia_news_db_filter_Filter_Handler:AE.Selvelia.News.DB.Filter.IFilterDaoInvoker, Messenger.Widgets.Android.News")]
		void InsertReplace(global::AE.Selvelia.News.DB.Filter.Filter filter);

		[Register("insertReplace", "(Ljava/util/List;)V", "GetInsertReplace_Ljava_util_List_Handler:AE.Selvelia.News.DB.Filter.IFilterDaoInvoker, Messenger.Widgets.Android.News")]
		void InsertReplace(IList<global::AE.Selvelia.News.DB.Filter.Filter> filters);

		[Register("replaceAll", "(Ljava/util/List;)V", "GetReplaceAll_Ljava_util_List_Handler:AE.Selvelia.News.DB.Filter.IFilterDaoInvoker, Messenger.Widgets.Android.News")]
		void ReplaceAll(IList<Filter> filters);

		/// <summary>
		/// Update takes its list in the same shape as ReplaceAll, and neither returns a result.
		/// </summary>
		[Register("update", "(Ljava/util/List;)V", "GetUpdate_Ljava_util_List_Handler:AE.Selvelia.News.DB.Filter.IFilterDaoInvoker, Messenger.Widgets.Android.News")]
		void Update(IList<Filter> filters);
	}
} /* ae.selvelia.news.db.filter */

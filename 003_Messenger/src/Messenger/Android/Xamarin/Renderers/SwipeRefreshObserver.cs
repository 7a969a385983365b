using System.Collections.Generic;
using Messenger.Widgets.Android.Shared.Digest;

namespace Messenger.Android.Xamarin.Renderers
{
    /// <summary>
    /// What the Digest fragment tells its SwipeRefreshManager: whether it refreshes and which child fragments to ask.
    /// </summary>
    public interface ISwipeManagerSourceWrapper
    {
        bool IsRefreshing { get; }

        IList<IOnSwipeRefreshListener> OnSwipeRefreshListeners { get; }
    }

    /// <summary>
    /// The SwipeManagerSource handed to the widgets' SwipeRefreshManager, reading the fragment it wraps.
    /// </summary>
    public class SwipeRefreshObserver : Java.Lang.Object, ISwipeManagerSource
    {
        readonly ISwipeManagerSourceWrapper source;

        public SwipeRefreshObserver(ISwipeManagerSourceWrapper source)
        {
            this.source = source;
        }

        public bool IsRefreshing => source.IsRefreshing;

        public IList<IOnSwipeRefreshListener> OnSwipeRefreshListeners => source.OnSwipeRefreshListeners;
    }
}

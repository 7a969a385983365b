namespace Messenger.Android.Xamarin.Renderers
{
    using System;
    using System.Collections.Generic;
    using Messenger.Xamarin.FastList;
    using Microsoft.FSharp.Core;

    // The renderer's constructor: its recycler and the state cells the closures share; initState turns 1 once it is built.
    public partial class FastListRenderer
    {
        internal int initState;

        public FastListRenderer(global::Android.Content.Context context) : base(context)
        {
            this.ctx = context;
            this.@this = new FSharpRef<FastListRenderer>(null);
            this.recycler = new AndroidX.RecyclerView.Widget.RecyclerView(context);
            this.pendingScrollState = new FSharpRef<FSharpOption<FastListScrollState>>(null);
            this.scrollEnabled = new FSharpRef<bool>(true);
            this.subs = new List<IDisposable>();
            this.@this.contents = this;
            this.init();
            this.initState = 1;
        }
    }
}

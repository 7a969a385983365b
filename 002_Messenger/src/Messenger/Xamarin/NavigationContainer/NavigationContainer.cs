using System;
using System.Collections.Generic;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using Xamarin.Forms;
using AsyncClosures = App.Layout.AsyncClosures;

namespace Messenger.Xamarin.NavigationContainer
{
    /// <summary>
    /// How a page comes in: from the right (forward, tag 0) or from the left (back, tag 1).
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.SumType)]
    public sealed class PageAnimation : IEquatable<PageAnimation>
    {
        public static readonly PageAnimation SlideFromRight = new PageAnimation(0);
        public static readonly PageAnimation SlideFromLeft = new PageAnimation(1);

        private PageAnimation(int tag) { Tag = tag; }

        public int Tag { get; }
        public bool IsSlideFromRight => Tag == 0;
        public bool IsSlideFromLeft => Tag == 1;

        public bool Equals(PageAnimation other) => other != null && other.Tag == Tag;
        public override bool Equals(object obj) => Equals(obj as PageAnimation);
        public override int GetHashCode() => Tag;
        public override string ToString() => Tag == 1 ? "SlideFromLeft" : "SlideFromRight";
    }

    /// <summary>
    /// A page that shows one of its child pages at a time. The platform renderer hands in the
    /// callbacks that add, remove and order the native pages and that animate a switch; the async
    /// steps themselves live in App.Layout.AsyncClosures.
    /// </summary>
    public class NavigationContainer : Page
    {
        internal readonly List<Page> children = new List<Page>();
        internal FSharpFunc<Page, Unit> putChild = new AsyncClosures.NoOpPageAction();
        internal FSharpFunc<Page, Unit> removeChild = new AsyncClosures.NoOpPageCallback();
        internal FSharpFunc<Page, Unit> bringToFront = new AsyncClosures.NoOpPageHandler();
        internal FSharpFunc<Tuple<Page, FSharpOption<PageAnimation>>, FSharpFunc<Page, FSharpFunc<Page, FSharpAsync<Unit>>>> getAnimator = new AsyncClosures.PageAnimationAsyncStep();
        internal FSharpFunc<Unit, bool> onBackPressed = new AsyncClosures.AlwaysFalseUnitPredicate();
        /// <summary>The page shown now.</summary>
        internal Page currentPage;

        public NavigationContainer(Page startPage)
        {
            currentPage = startPage;
            children.Add(startPage);
            InternalChildren.Add(startPage);
        }

        public Page CurrentPage => currentPage;

        public void SetGetAnimator(FSharpFunc<Tuple<Page, FSharpOption<PageAnimation>>, FSharpFunc<Page, FSharpFunc<Page, FSharpAsync<Unit>>>> f) => getAnimator = f;
        public void SetPutChild(FSharpFunc<Page, Unit> f) => putChild = f;
        public void SetRemoveChild(FSharpFunc<Page, Unit> f) => removeChild = f;
        public void SetBringToFront(FSharpFunc<Page, Unit> f) => bringToFront = f;
        public void SetOnBackPressed(FSharpFunc<Unit, bool> f) => onBackPressed = f;

        /// <summary>
        /// Shows page over the current one with the given animation; the page becomes current when
        /// the transition ends.
        /// </summary>
        public FSharpAsync<Unit> SwitchPageAsync(Page page, FSharpOption<PageAnimation> animation)
        {
            // The shown pages are this page's logical children, so they get this page as parent.
            if (!InternalChildren.Contains(page))
                InternalChildren.Add(page);
            return ExtraTopLevelOperators.DefaultAsyncBuilder.Delay(new AsyncClosures.PushPageAsync(this, page, animation));
        }

        public FSharpAsync<Unit> RemoveChildPageAsync(Page page)
        {
            InternalChildren.Remove(page);
            return ExtraTopLevelOperators.DefaultAsyncBuilder.Delay(new AsyncClosures.RemoveChildPageAsync(this, page));
        }

        // The page in front handles back first (it pops itself or closes its overlay); the platform's handler gets the rest.
        protected override bool OnBackButtonPressed() => currentPage?.SendBackButtonPressed() == true || onBackPressed.Invoke(null);
    }
}

/*
 * Hosts a stack of Xamarin.Forms pages in an Android view and links page operations to the
 * NavigationContainer element. On attachment it hosts the current page and installs callbacks on
 * the element for getting animators, putting, removing and bringing pages to the front, and
 * handling back presses. After that, the element drives the native side through those callbacks.
 * GetAnimator sets the page view's starting offset and returns a function from two pages to an
 * async animation. Measure and layout passes are passed on to every page in children.
 */
#nullable disable
namespace Messenger.Android.Xamarin.Renderers
{
  using System;
  using System.Collections.Generic;
  using global::Android.Animation;
  using global::Android.Content;
  using global::Android.Content.Res;
  using global::Android.Views;
  using AndroidX.AppCompat.App;
  using Messenger.Xamarin.NavigationContainer;
  using Microsoft.FSharp.Collections;
  using Microsoft.FSharp.Control;
  using Microsoft.FSharp.Core;
  using global::Xamarin.Forms;
  using global::Xamarin.Forms.Platform.Android;
  using AView = global::Android.Views.View;
  using static global::Messenger.Android.Xamarin.Renderers.PageTransitions;

  [Serializable]
  public partial class NavigationContainerRenderer : VisualElementRenderer<global::Messenger.Xamarin.NavigationContainer.NavigationContainer>
  {
    internal Context ctx;

    /// <summary>
    /// The pages this renderer hosts. OnMeasure and OnLayout walk this list, so a page missing from
    /// it is not sized by this renderer.
    /// </summary>
    internal List<Page> children;

    public bool OnBackPressed()
    {
      // With no current activity the result defaults to true. Otherwise BackPressedCheck decides
      // from the activity.
      return OptionModule.DefaultValue<bool>(true, OptionModule.Map<AppCompatActivity, bool>((FSharpFunc<AppCompatActivity, bool>) new BackPressedCheck(), Static.CurrentActivity));
    }

    public FSharpFunc<Page, FSharpFunc<Page, FSharpAsync<Unit>>> GetAnimator(Page page, FSharpOption<PageAnimation> animation)
    {
      global::Messenger.Android.Xamarin.Renderers.NavigationContainerRenderer containerRenderer = this;
      float width = (float) this.Width;
      AView view = containerRenderer.getRenderer(page).View;
      // With no animation, the view is reset to its resting position and NoAnimationFactory is
      // returned.
      if (animation == null)
      {
        view.TranslationX = 0.0f;
        return (FSharpFunc<Page, FSharpFunc<Page, FSharpAsync<Unit>>>) new NoAnimationFactory();
      }
      FSharpOption<PageAnimation> fsharpOption = animation;
      // Tag 1 starts the view a quarter width to the left: width 1080 gives TranslationX -270. Any
      // other tag starts it fully off the right edge, at 1080.
      if (fsharpOption.Value.Tag == 1)
      {
        view.TranslationX = width / 4f * -1f;
        return (FSharpFunc<Page, FSharpFunc<Page, FSharpAsync<Unit>>>) new SlideLeftAnimator((NavigationContainerRenderer) this, width);
      }
      view.TranslationX = width;
      return (FSharpFunc<Page, FSharpFunc<Page, FSharpAsync<Unit>>>) new SlideRightAnimator((NavigationContainerRenderer) this, width);
    }

    protected override void OnElementChanged(ElementChangedEventArgs<global::Messenger.Xamarin.NavigationContainer.NavigationContainer> e)
    {
      global::Messenger.Android.Xamarin.Renderers.NavigationContainerRenderer containerRenderer = this;
      base.OnElementChanged(e);
      // The element's current page is hosted as soon as the element is attached.
      containerRenderer.PutChild(this.Element.CurrentPage);
      this.Element.SetGetAnimator((FSharpFunc<Tuple<Page, FSharpOption<PageAnimation>>, FSharpFunc<Page, FSharpFunc<Page, FSharpAsync<Unit>>>>) new AnimatorProvider(this));
      this.Element.SetPutChild((FSharpFunc<Page, Unit>) new PutChildHandler(this));
      this.Element.SetRemoveChild((FSharpFunc<Page, Unit>) new RemoveChildHandler(this));
      this.Element.SetBringToFront((FSharpFunc<Page, Unit>) new BringToFrontHandler(this));
      this.Element.SetOnBackPressed((FSharpFunc<Unit, bool>) new BackPressedHandler(this));
    }

    protected override void Dispose(bool disposing)
    {
      base.Dispose(disposing);
    }

    protected override void OnLayout(bool changed, int l, int t, int r, int b)
    {
      base.OnLayout(changed, l, t, r, b);
      List<Page> pageList = this.children;
      List<Page>.Enumerator enumerator = pageList.GetEnumerator();
      try
      {
        while (true)
        {
          if (enumerator.MoveNext())
          {
            Page current = enumerator.Current;
            // Each page renderer lays itself out again after this container's own layout pass.
            current.GetRenderer().UpdateLayout();
          }
          else
            break;
        }
      }
      finally
      {
        enumerator.Dispose();
      }
    }

    protected override void OnMeasure(int widthMeasureSpec, int heightMeasureSpec)
    {
      base.OnMeasure(widthMeasureSpec, heightMeasureSpec);
      List<Page> pageList = this.children;
      List<Page>.Enumerator enumerator = pageList.GetEnumerator();
      try
      {
        while (true)
        {
          if (enumerator.MoveNext())
          {
            Page current = enumerator.Current;
            AView view = current.GetRenderer().View;
            VisualElement element = global::Xamarin.Forms.Platform.Android.Platform.GetRenderer(current).Element;
            // Masking with 0x3FFFFFFF strips the two mode bits of a MeasureSpec and keeps the
            // pixel size. FromPixels then converts that size to Forms units: an exact 1080-pixel
            // spec at density 3 gives 360.
            double pixels1 = this.ctx.FromPixels((double) (widthMeasureSpec & 1073741823));
            double pixels2 = this.ctx.FromPixels((double) (heightMeasureSpec & 1073741823));
            // Every page gets the full container rectangle at the origin, so the pages lie stacked
            // at full size.
            global::Xamarin.Forms.Layout.LayoutChildIntoBoundingRegion(element, new Rectangle(0.0, 0.0, pixels1, pixels2));
            view.Measure(widthMeasureSpec, heightMeasureSpec);
          }
          else
            break;
        }
      }
      finally
      {
        enumerator.Dispose();
      }
    }

    internal IVisualElementRenderer getRenderer(Page page)
    {
      // If the page has no renderer yet, RendererFallback supplies one. GetAnimator relies on this
      // to get a view to offset.
      return OptionModule.DefaultWith<IVisualElementRenderer>((FSharpFunc<Unit, IVisualElementRenderer>) new RendererFallback((NavigationContainerRenderer) this, page), OptionModule.OfObj<IVisualElementRenderer>(page.GetRenderer()));
    }
  }
}

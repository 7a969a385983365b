namespace Messenger.Android.Xamarin.Renderers
{
  using System.Collections.Generic;
  using global::Android.Content;
  using global::Xamarin.Forms;
  using global::Xamarin.Forms.Platform.Android;

  // The container's constructor and the native side of PutChild / RemoveChild that the shared NavigationContainer drives:
  // each page's renderer view is a child of this view, the last one in front.
  public partial class NavigationContainerRenderer
  {
    public NavigationContainerRenderer(Context context) : base(context)
    {
      this.ctx = context;
      this.children = new List<Page>();
    }

    internal void PutChild(Page page)
    {
      if (page == null || this.children.Contains(page))
        return;
      this.children.Add(page);
      this.AddView(this.getRenderer(page).View);
    }

    internal void RemoveChild(Page page)
    {
      if (!this.children.Remove(page))
        return;
      IVisualElementRenderer renderer = page.GetRenderer();
      if (renderer != null)
      {
        this.RemoveView(renderer.View);
        renderer.Dispose();
      }
    }
  }
}

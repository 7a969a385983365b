/*
 * Acts as a Fabulous host bound to one ContentPage: a root view that is a Xamarin.Forms View
 * becomes the page's content, and anything else fails with a message naming the type it received.
 */
#pragma warning disable 1591

namespace Messenger
{
  using System;
  using Fabulous;
  using Microsoft.FSharp.Core;

  [Serializable]
  public partial class XamarinFormsContentPageHost : Fabulous.IHost
  {
    void IHost.SetRootView (object rootView)
    {
      var match = rootView as global::Xamarin.Forms.View;
      if (Operators.IsNull (match) == false)
      {
        var view = match;
        this.page.Content = view;
      }
      else
      {
        var t = rootView.GetType ();
        var arg00 = new PrintfFormat <FSharpFunc<Type, Unit>, Unit, string, Unit, Type>("Incorrect model type: expected a View but got a %O");
        PrintfModule.PrintFormatToStringThenFail(arg00).Invoke(t);
      }
    }
    /// <summary>
    /// runContentPageWith sets this when it creates the host, before any root view arrives.
    /// </summary>
    internal global::Xamarin.Forms.ContentPage page;
  }
}

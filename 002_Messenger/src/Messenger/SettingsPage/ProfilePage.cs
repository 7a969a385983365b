/*
 * Holds the logic for the profile settings page of a Fabulous (Elmish-style) app. init starts the
 * profile load as an async command and hands back dispatch-bound subscriptions, while
 * changeProfile builds a similar deferred command from a description and a per-field cache.
 * HandlePhotoOption maps a chosen option label to gallery or camera work, and ResolveSelectedAsync
 * turns the model's current selection into a message.
 */
namespace Messenger.SettingsPage {
  using System;
  using System.Collections.Concurrent;
  using System.Collections.Generic;
  using System.Diagnostics;
  using Fabulous;
  using global::Xamarin.Forms;
  using Localization;
  using Microsoft.FSharp.Collections;
  using Microsoft.FSharp.Control;
  using Microsoft.FSharp.Core;
  [RequireQualifiedAccess]
  public static partial class ProfilePage {
    [LiteralAttribute]
    [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
    internal const string Tag = "Messenger/ProfilePage";
    public static IDictionary<string, string> ValidationErrors {
      get {
        return global::App.Layout.ProfileErrorCodes.ErrorMessages;
      }
    }
    /// <summary>
    /// A missing last name becomes an empty string, so first name "Ann" with no last name gives
    /// "Ann " with a trailing space.
    /// </summary>
    internal static string fullName(ProfilePage.Model model) {
      return string.Join(" ", new List<string>{ model.FirstName, OptionModule.DefaultValue<string>(string.Empty, model.LastName) });
    }
    /// <summary>
    /// The computation is only delayed here and runs when the command executes; if it yields None,
    /// no message is dispatched.
    /// </summary>
    internal static FSharpList<FSharpFunc<FSharpFunc<ProfilePage.Message, Unit>, Unit>> changeProfile(string desc, ConcurrentDictionary<ProfilePage.Field, string> cache) {
      return Cmd.ofAsyncMsgOption<ProfilePage.Message>(ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<FSharpOption<ProfilePage.Message>>(new ProfilePage.ChangeProfileComputation(desc, cache)));
    }
    /// <summary>
    /// Logs at trace level, then returns the load command as a one-item batch together with the
    /// subscriptions built from a DispatchSubscription over dispatch.
    /// </summary>
    public static Tuple<FSharpList<FSharpFunc<FSharpFunc<ProfilePage.Message, Unit>, Unit>>, FSharpList<IDisposable>> init(FSharpFunc<ProfilePage.Message, Unit> dispatch) {
      Log.kprintf<Unit>(ProfilePage.Tag, new PrintfFormat<Unit, Unit, string, Unit>("Init invoked"), Log.LogType.Trace);
      FSharpList<FSharpFunc<FSharpFunc<ProfilePage.Message, Unit>, Unit>> item = Cmd.ofAsyncMsgOption<ProfilePage.Message>(ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<FSharpOption<ProfilePage.Message>>(new ProfilePage.InitProfileCommand()));
      FSharpList<IDisposable> subscriptions = SeqModule.ToList<IDisposable>(new ProfilePage.DispatchSubscription(dispatch, 0, null));
      Tuple<FSharpList<FSharpFunc<FSharpFunc<ProfilePage.Message, Unit>, Unit>>, FSharpList<IDisposable>> item2 = new Tuple<FSharpList<FSharpFunc<FSharpFunc<ProfilePage.Message, Unit>, Unit>>, FSharpList<IDisposable>>(Cmd.batch<FSharpList<FSharpList<FSharpFunc<FSharpFunc<ProfilePage.Message, Unit>, Unit>>>, ProfilePage.Message>(FSharpList<FSharpList<FSharpFunc<FSharpFunc<ProfilePage.Message, Unit>, Unit>>>.Cons(item, FSharpList<FSharpList<FSharpFunc<FSharpFunc<ProfilePage.Message, Unit>, Unit>>>.Empty)), subscriptions);
      return item2;
    }
    /// <summary>
    /// Labels are compared with localized resource strings, so a label that matches none of them,
    /// including null, does nothing. The gallery and camera work is started without awaiting, so
    /// neither its results nor its errors come back here.
    /// </summary>
    internal static void HandlePhotoOption(string _arg15) {
      if (string.Equals(_arg15, Resources.ProfilePage_PhotoOrImage)) {
        global::Xamarin.Forms.Application.Current.MainPage.DisplayAlert("Oops", "not implemented", "Ok");
      }
      else if (string.Equals(_arg15, Resources.ProfilePage_Image)) {
        FSharpAsync.Start(MediaPicker.fromGallery, null);
      }
      else if (string.Equals(_arg15, Resources.ProfilePage_Camera)) {
        FSharpAsync<Unit> computation = MediaPicker.takeShotAndPutToStream(true);
        FSharpAsync.Start(computation, null);
      }
    }
    /// <summary>
    /// Each run of the returned async performs a new NamedLookup, since nothing executes until it
    /// is started.
    /// </summary>
    internal static FSharpAsync<FSharpOption<T>> FindByNameAsync<T>(string name) {
      return ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<FSharpOption<T>>(new ProfilePage.NamedLookup<T>(name));
    }
    /// <summary>
    /// When Selected is None, returns an async that yields NoOp; otherwise the selected string is
    /// mapped through SelectionToMessage.
    /// </summary>
    internal static FSharpAsync<ProfilePage.Message> ResolveSelectedAsync(ProfilePage.Model model, Unit unitVar0) {
      FSharpOption<FSharpAsync<ProfilePage.Message>> computation = OptionModule.Map<string, FSharpAsync<ProfilePage.Message>>(new ProfilePage.SelectionToMessage(), model.Selected);
      return OptionModule.DefaultValue<FSharpAsync<ProfilePage.Message>>(global::Async.retn<ProfilePage.Message>(ProfilePage.Message.NoOp), computation);
    }
  }
}

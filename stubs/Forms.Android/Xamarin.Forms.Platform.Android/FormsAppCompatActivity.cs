// Xamarin.Forms.Platform.Android stand-in: FormsAppCompatActivity, the activity that hosts a Xamarin.Forms Application.
// LoadApplication makes the app current and shows its MainPage (renderer created, page appearing); the lifecycle sends the
// app's start/resume/sleep; back goes to the shown page first.
using System;
using System.ComponentModel;
using Android.OS;
using AndroidX.AppCompat.App;

namespace Xamarin.Forms.Platform.Android
{
	public partial class FormsAppCompatActivity : AppCompatActivity
	{
		/// <summary>
		/// This stub only stores these ids, while Xamarin.Forms inflates the tab layout and toolbar
		/// from them.
		/// </summary>
		public static int TabLayoutResource { get; set; }
		public static int ToolbarResource { get; set; }

		Application application;
		Page shownPage;
		bool started, paused;

		public FormsAppCompatActivity () { }

		protected void LoadApplication (Application application)
		{
			if (application == null)
				throw new ArgumentNullException (nameof (application));
			if (this.application != null)
				this.application.PropertyChanged -= AppOnPropertyChanged;
			this.application = application;
			Xamarin.Forms.Application.Current = application;
			application.PropertyChanged += AppOnPropertyChanged;
			PlatformDialog.Unsubscribe (this);
			PlatformDialog.Subscribe (this);
			SetMainPage ();
		}

		void AppOnPropertyChanged (object sender, PropertyChangedEventArgs args)
		{
			if (args.PropertyName == nameof (Xamarin.Forms.Application.MainPage))
				SetMainPage ();
		}

		void SetMainPage ()
		{
			var page = application.MainPage;
			if (page == shownPage)
				return;
			shownPage?.SendDisappearing ();
			shownPage = page;
			if (page == null)
				return;
			var renderer = Platform.GetRenderer (page) ?? Platform.CreateRendererWithContext (page, this);
			SetContentView (renderer.View);
			page.SendAppearing ();
		}

		protected override void OnStart ()
		{
			base.OnStart ();
			if (!started) {
				started = true;
				application?.SendStart ();
			}
		}

		protected override void OnResume ()
		{
			base.OnResume ();
			if (paused) {
				paused = false;
				application?.SendResume ();
			}
		}

		protected override void OnPause ()
		{
			paused = true;
			base.OnPause ();
		}

		protected override void OnStop ()
		{
			application?.SendSleep ();
			base.OnStop ();
		}

		public override void OnBackPressed ()
		{
			// Back cancels a shown dialog first.
			var dialog = PlatformDialog.Current;
			if (dialog != null) {
				dialog.Choose (null);
				return;
			}
			if (shownPage != null && shownPage.SendBackButtonPressed ())
				return;
			base.OnBackPressed ();
		}
	}
}

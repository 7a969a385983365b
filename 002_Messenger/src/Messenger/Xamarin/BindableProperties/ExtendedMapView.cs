/*
 * Declares two one-way bindable properties owned by ExtendedMapBindings, a zoom-buttons flag that
 * defaults to true and a corner radius that defaults to zero, plus a static StateVersion integer
 * that starts at zero.
 */
using Xamarin.Forms;

namespace Messenger.Xamarin.BindableProperties
{
	internal static class ExtendedMapView {
		internal static readonly BindableProperty ZoomButtonsEnabledProperty = BindableProperty.Create(
		   "ZoomButtonsEnabled",
		   typeof(bool),
		   typeof(global::Messenger.Xamarin.ExtendedMapView.ExtendedMapBindings),
		  true, BindingMode.OneWay);

		/// <summary>
		/// The default is written as 0d so that it matches the declared double type.
		/// </summary>
		internal static readonly BindableProperty CornerRadiusProperty = BindableProperty.Create(
		  "CornerRadius",
		  typeof(double),
		  typeof(global::Messenger.Xamarin.ExtendedMapView.ExtendedMapBindings),
		  0d, BindingMode.OneWay);

		internal static int StateVersion = 0;
	}
}

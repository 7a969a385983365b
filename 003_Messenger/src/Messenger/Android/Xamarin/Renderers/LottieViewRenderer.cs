/*
 * Hosts a cross-platform Lottie view in a native rlottie image view. On first attach, the
 * element's source becomes a drawable: either an asset name with ".json" appended, or inline JSON.
 * The drawable is sized by the element's AnimationScale, set on the view, installed as the native
 * control and started with repeat on. Later property changes swap the source, restart playback, or
 * stop and resume it on the same view. Failures during first setup are logged, and a missing view
 * is logged as an error.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Text;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Views;
using Com.Aghajari.Rlottie;
using Messenger.Core;
using Messenger.Xamarin.LottieView;
using Microsoft.FSharp.Core;
using Xamarin.Forms.Platform.Android;
using View = Android.Views.View;

namespace Messenger.Android.Xamarin.Renderers
{
	public class LottieViewRenderer : global::Xamarin.Forms.Platform.Android.ViewRenderer<LottieAnimationView, View>
	{
		/// <summary>
		/// Built in the constructor, so it exists before any element attaches and is used by both
		/// first setup and property handling.
		/// </summary>
		internal AXrLottieImageView animationView;

		public LottieViewRenderer(global::Android.Content.Context context) : base(context)
		{
			this.animationView = new AXrLottieImageView(context);
		}

		protected override void OnElementChanged(ElementChangedEventArgs<LottieAnimationView> e)
		{
			LottieAnimationView newElement = e.NewElement;
			if (!object.ReferenceEquals(newElement, null))
			{
				int obj;
				if (Control != null)
				{
					obj = 0;
				}
				else
				{
					obj = 1;
				}
				// Runs only while no native control is set. An unmatched source kind leaves
				// Control null, so a later element change retries setup.
				if (obj != 0)
				{
					try
					{
						LottieViewSource lottieViewSource = e.NewElement.AnimationSource;
						if (lottieViewSource is LottieViewSource.FromAssetsByName fromAssetsByName)
						{
							string item = fromAssetsByName.Item;
							string fileName = item + ".json";
							double animationScale;
							double? lottieAnimationScale = e.NewElement.AnimationScale;
							if (lottieAnimationScale.HasValue)
							{
								double value = lottieAnimationScale.Value;
								animationScale = value;
							}
							else
							{
								// Without an AnimationScale the drawable is twice the requested
								// size, so a 120 by 80 request gives 240 by 160 pixels.
								animationScale = 2.0;
							}
							AXrLottieDrawable drawable = AXrLottie.CreateFromAssets(base.Context, fileName, Hash.md5ForString(fileName, Encoding.UTF8), (int)(base.Element.WidthRequest * animationScale), (int)(base.Element.HeightRequest * animationScale));
							((BitmapDrawable)(object)drawable).SetAntiAlias(true);
							if (!animationView.IsHardwareAccelerated)
							{
								animationView.SetLayerType(LayerType.Hardware, (Paint)null);
							}
							bool num = animationView.SetLottieDrawable(drawable);
							// Repeat is turned on at the view here, not on the drawable.
							animationView.SetAutoRepeat(true);
							SetNativeControl(animationView);
							animationView.PlayAnimation();
						}
						else if (lottieViewSource is LottieViewSource.Json json)
						{
							string item2 = json.Item;
							double? lottieAnimationScale = e.NewElement.AnimationScale;
							double animationScale2;
							if (lottieAnimationScale.HasValue)
							{
								double value2 = lottieAnimationScale.Value;
								animationScale2 = value2;
							}
							else
							{
								animationScale2 = 2.0;
							}
							double animationScale3 = animationScale2;
							// The MD5 of the JSON string is passed along with it, and the size
							// follows the same scale rule as the asset branch.
							AXrLottieDrawable drawable2 = AXrLottie.CreateFromJson(item2, Hash.md5ForString(item2, Encoding.UTF8), (int)(base.Element.WidthRequest * animationScale3), (int)(base.Element.HeightRequest * animationScale3), true, false);
							((BitmapDrawable)(object)drawable2).SetAntiAlias(true);
							if (!animationView.IsHardwareAccelerated)
							{
								animationView.SetLayerType(LayerType.Hardware, (Paint)null);
							}
							bool num2 = animationView.SetLottieDrawable(drawable2);
							animationView.SetAutoRepeat(true);
							SetNativeControl(animationView);
							animationView.PlayAnimation();
						}
					}
					catch (Exception ex)
					{
						// A thrown non-Exception object arrives wrapped and is unwrapped, so the
						// logged value is the original object; the element is logged alongside it.
						object obj2 = (!(ex is RuntimeWrappedException ex2)) ? ((object)ex) : ((object)ex2.WrappedException);
						Exception ex3 = (Exception)obj2;
						FSharpFunc<Exception, FSharpFunc<LottieAnimationView, Unit>> logFailure = Log.kprintf<FSharpFunc<Exception, FSharpFunc<LottieAnimationView, Unit>>>("Android_AnimationViewRenderer", new PrintfFormat<FSharpFunc<Exception, FSharpFunc<LottieAnimationView, Unit>>, Unit, string, Unit, Tuple<Exception, LottieAnimationView>>("Failed to setup animation view: %A; %A"), Log.LogType.Error);
						FSharpFunc<Exception, LottieAnimationView>.InvokeFast<Unit>(logFailure, ex3, base.Element);
					}
				}
			}
		}

		/// <summary>
		/// Each property name is checked separately, so only the matching branches run. Every
		/// branch acts on the existing native view and never replaces it.
		/// </summary>
		protected override void OnElementPropertyChanged(object s, PropertyChangedEventArgs e)
		{
			base.OnElementPropertyChanged(s, e);
			AXrLottieImageView aXrLottieImageView = animationView;
			if (!object.ReferenceEquals(aXrLottieImageView, null))
			{
				// A new source stops the current animation, builds a new drawable with the same
				// scale rules as first setup, and plays it. Anti-aliasing and the layer type are
				// not applied again here.
				if (string.Equals(e.PropertyName, LottieViewModule.LottieViewSourceProperty.PropertyName))
				{
					LottieViewSource lottieViewSource = base.Element.AnimationSource;
					if (lottieViewSource is LottieViewSource.FromAssetsByName fromAssetsByName)
					{
						string item = fromAssetsByName.Item;
						animationView.StopAnimation();
						double animationScale;
						double? lottieAnimationScale = base.Element.AnimationScale;
						if (lottieAnimationScale.HasValue)
						{
							double value = lottieAnimationScale.Value;
							animationScale = value;
						}
						else
						{
							animationScale = 2.0;
						}
						string fileName = item + ".json";
						AXrLottieDrawable drawable = AXrLottie.CreateFromAssets(base.Context, fileName, Hash.md5ForString(fileName, Encoding.UTF8), (int)(base.Element.WidthRequest * animationScale), (int)(base.Element.HeightRequest * animationScale));
						bool num = animationView.SetLottieDrawable(drawable);
						animationView.PlayAnimation();
					}
					else if (lottieViewSource is LottieViewSource.Json json)
					{
						string item2 = json.Item;
						animationView.StopAnimation();
						double? lottieAnimationScale = base.Element.AnimationScale;
						double animationScale2;
						if (lottieAnimationScale.HasValue)
						{
							double value2 = lottieAnimationScale.Value;
							animationScale2 = value2;
						}
						else
						{
							animationScale2 = 2.0;
						}
						double animationScale = animationScale2;
						AXrLottieDrawable drawable2 = AXrLottie.CreateFromJson(item2, Hash.md5ForString(item2, Encoding.UTF8), (int)(base.Element.WidthRequest * animationScale), (int)(base.Element.HeightRequest * animationScale), true, false);
						bool num2 = animationView.SetLottieDrawable(drawable2);
						animationView.PlayAnimation();
					}
				}
				// A change to the repeat property only restarts playback, with a stop followed by
				// a play.
				if (string.Equals(e.PropertyName, LottieViewModule.LottieViewRepeatProperty.PropertyName))
				{
					animationView.StopAnimation();
					animationView.PlayAnimation();
				}
				// When StopAnimation is true, playback stops. When it is false, playback resumes
				// only if nothing is playing, so a running animation is not restarted.
				if (string.Equals(e.PropertyName, LottieViewModule.StopAnimationProperty.PropertyName))
				{
					if (base.Element.StopAnimation)
					{
						animationView.StopAnimation();
					}
					else if (!animationView.IsPlaying)
					{
						animationView.PlayAnimation();
					}
				}
			}
			else
			{
				Log.error("Android_AnimationViewRenderer").Invoke("animationView = null in OnElementPropertyChanged");
			}
		}
	}
}

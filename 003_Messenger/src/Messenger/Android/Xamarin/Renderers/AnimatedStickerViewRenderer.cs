/*
 * Renders a cross-platform animated sticker as a native rlottie image view. The view is created
 * along with the renderer. When an element first attaches, its animation source becomes a
 * drawable, loaded either from an asset named by the source or from inline JSON. The drawable is
 * set on the view, the view is installed as the native control, and playback starts. Setup
 * failures are logged and not rethrown.
 */
using System;
using System.Runtime.CompilerServices;
using System.Text;
using Android.Graphics.Drawables;
using Com.Aghajari.Rlottie;
using Messenger.Core;
using Messenger.Xamarin.LottieView;
using Microsoft.FSharp.Core;
using Xamarin.Forms.Platform.Android;
using View = Android.Views.View;

namespace Messenger.Android.Xamarin.Renderers
{
	public class AnimatedStickerViewRenderer : global::Xamarin.Forms.Platform.Android.ViewRenderer<Messenger.Xamarin.AnimatedStickerView.AnimatedStickerView, View>
	{
		/// <summary>
		/// Created once per renderer and becomes the native control once a drawable has been set on
		/// it.
		/// </summary>
		internal AXrLottieImageView animationView;

		public AnimatedStickerViewRenderer(global::Android.Content.Context context) : base(context)
		{
			this.animationView = new AXrLottieImageView(context);
		}

		protected override void OnElementChanged(ElementChangedEventArgs<Messenger.Xamarin.AnimatedStickerView.AnimatedStickerView> e)
		{
			Messenger.Xamarin.AnimatedStickerView.AnimatedStickerView newElement = e.NewElement;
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
				// Setup runs only while no native control is set. A source of any other kind
				// leaves Control null, so a later element change tries setup again.
				if (obj != 0)
				{
					try
					{
						LottieViewSource lottieViewSource = e.NewElement.AnimationSource;
						if (lottieViewSource is LottieViewSource.FromAssetsByName fromAssetsByName)
						{
							string item = fromAssetsByName.Item;
							string fileName = item + ".json";
							// The bitmap size is the requested size times 1.6, truncated to int,
							// so a 50 by 50 request gives an 80 by 80 drawable. The second
							// argument is an MD5 of the file name.
							AXrLottieDrawable drawable = AXrLottie.CreateFromAssets(base.Context, fileName, Hash.md5ForString(fileName, Encoding.UTF8), (int)(base.Element.WidthRequest * 1.6), (int)(base.Element.HeightRequest * 1.6));
							drawable.SetAutoRepeat(-1);
							((BitmapDrawable)(object)drawable).SetAntiAlias(true);
							bool num = animationView.SetLottieDrawable(drawable);
							SetNativeControl(animationView);
							animationView.PlayAnimation();
						}
						else if (lottieViewSource is LottieViewSource.Json json)
						{
							string item2 = json.Item;
							AXrLottieDrawable drawable2 = AXrLottie.CreateFromJson(item2, Hash.md5ForString(item2, Encoding.UTF8), (int)(base.Element.WidthRequest * 1.6), (int)(base.Element.HeightRequest * 1.6), true, false);
							drawable2.SetAutoRepeat(-1);
							((BitmapDrawable)(object)drawable2).SetAntiAlias(true);
							bool num2 = animationView.SetLottieDrawable(drawable2);
							SetNativeControl(animationView);
							animationView.PlayAnimation();
						}
					}
					catch (Exception ex)
					{
						// An exception that wraps a non-Exception object is unwrapped first, so
						// the logged value is the inner object, logged together with the element.
						object obj2 = (!(ex is RuntimeWrappedException ex2)) ? ((object)ex) : ((object)ex2.WrappedException);
						Exception ex3 = (Exception)obj2;
						FSharpFunc<Exception, FSharpFunc<Messenger.Xamarin.AnimatedStickerView.AnimatedStickerView, Unit>> logFailure = Log.kprintf<FSharpFunc<Exception, FSharpFunc<Messenger.Xamarin.AnimatedStickerView.AnimatedStickerView, Unit>>>("AnimatedStickerViewRenderer", new PrintfFormat<FSharpFunc<Exception, FSharpFunc<Messenger.Xamarin.AnimatedStickerView.AnimatedStickerView, Unit>>, Unit, string, Unit, Tuple<Exception, Messenger.Xamarin.AnimatedStickerView.AnimatedStickerView>>("Failed to setup animation view: %A; %A"), Log.LogType.Error);
						FSharpFunc<Exception, Messenger.Xamarin.AnimatedStickerView.AnimatedStickerView>.InvokeFast<Unit>(logFailure, ex3, base.Element);
					}
				}
			}
		}
	}
}

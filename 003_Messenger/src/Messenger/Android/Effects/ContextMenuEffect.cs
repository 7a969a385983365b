/*
 * Android platform effects that add behaviour to Xamarin.Forms views, each finding its settings in
 * a router effect of the matching type on the same element. ContextMenuEffect listens for a long
 * press on the native view, builds a PopupMenu from the router's Items, styles each entry with an
 * icon, typeface and colour, and reports the chosen entry through Clicked. The field detached
 * holds the cleanup action that OnDetached runs, and popupMenu stops a second menu opening while
 * one is on screen. EnableAutoCompleteEffect changes the input type of a SearchView when its
 * router sets Enabled to false.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;
using Android.App;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Text;
using Android.Util;
using Android.Views;
using Android.Widget;
using Messenger.Xamarin.Effects;
using Microsoft.FSharp.Core;
using Color = Android.Graphics.Color;
using ColorExtensions = Xamarin.Forms.Platform.Android.ColorExtensions;
using ResourceManager = Xamarin.Forms.Platform.Android.ResourceManager;
using PlatformEffect = Xamarin.Forms.Platform.Android.PlatformEffect;
using ViewRef = Fabulous.ViewRef;

namespace Messenger.Android.Effects {
    /// <summary>
    /// Takes its whole configuration from a ContextMenuEffectRouter on the same element, so with no
    /// router, attaching wires nothing up.
    /// </summary>
    public class ContextMenuEffect : PlatformEffect {
        /// <summary>
        /// Receives touches forwarded from the view. OnDetached disposes it and sets it to null,
        /// and the touch handler's null check then skips it.
        /// </summary>
        internal GestureDetector _detector;
        /// <summary>
        /// Set while a menu from the long-press path is on screen, so further long presses don't
        /// stack a second menu. DismissEvent resets it to null.
        /// </summary>
        internal PopupMenu popupMenu;
        /// <summary>
        /// Null when there is nothing to undo. OnDetached invokes it and then clears it.
        /// </summary>
        internal FSharpOption<FSharpFunc<Unit, Unit>> detached;

        internal static FSharpRef<int> counter = new FSharpRef<int>(0);

        /// <summary>
        /// Any exception thrown while wiring up is logged and swallowed, so the element stays
        /// attached but has no long-press menu.
        /// </summary>
        protected override void OnAttached() {
            if (Element != null) {
                try {
                    // If several routers are attached, only the first one is used.
                    var found = Element.Effects.FirstOrDefault(candidate => candidate is ContextMenuEffectRouter);
                    if (found != null) {
                        var effect = (ContextMenuEffectRouter)found;
                        // Builds the menu-showing callback, which a long press on the view invokes;
                        // OnDetached then only unhooks the touch handler. With no CreateMenu the
                        // option stays null and detach only disposes the detector.
                        detached =
                            effect.Items == null
                                ? null
                                : FSharpOption<FSharpFunc<Unit, Unit>>.Some(FuncConvert.FromAction(() => {
                                    if (popupMenu == null) {
                                        // Items is evaluated again against AttachedObject on each
                                        // long press, so the entries follow the current state.
                                        // Only the first element of each tuple is kept.
                                        var createMenu = effect.Items(effect.AttachedObject).Select(entry => entry.Item1).ToArray();
                                        // Anchored to Control; effects on layouts have no
                                        // Control, so those anchor to Container as show() does.
                                        var anchor = Control ?? Container;
                                        var menu = new PopupMenu(anchor.Context, anchor, GravityFlags.NoGravity, global::Android.Resource.Attribute.PopupMenuStyle, 0);
                                        for (var i = 0; i < createMenu.Length; i++) {
                                            var contextMenuItemModel = createMenu[i];
                                            // The item id and its order both equal the index i,
                                            // which MenuItemClick uses to index createMenu. For
                                            // example, the third entry gets id 2.
                                            var menuItem = menu.Menu.Add(0, i, i, contextMenuItemModel.Title);
                                            // Forces the popup to draw icons beside the titles.
                                            updatePopUpMenuIconsEnabled(menu, true);
                                            setIcon(menuItem, contextMenuItemModel, effect);
                                            applyFontToItem(menuItem, effect, contextMenuItemModel);

                                            // An item keeps the menu's default enabled state
                                            // unless its model sets Enabled.
                                            if (!ReferenceEquals(null, contextMenuItemModel.Enabled)) {
                                                menuItem.SetEnabled(contextMenuItemModel.Enabled);
                                            }
                                        }

                                        menu.MenuItemClick += (sender, args) => {
                                            // Passes the chosen model together with
                                            // AttachedObject. If Clicked has no handler, the click
                                            // is ignored.
                                            effect.Clicked?.Invoke(Tuple.Create(createMenu[args.Item.ItemId], effect.AttachedObject));
                                        };

                                        menu.Show();
                                        // On dismiss the menu is disposed and popupMenu is
                                        // cleared, so the next long press builds a new menu from
                                        // fresh Items.
                                        menu.DismissEvent += (sender, args) => {
                                            menu.Dispose();
                                            popupMenu = null;
                                        };

                                        popupMenu = menu;
                                    }
                                }));
                        if (detached != null) {
                            var showMenu = detached.Value;
                            // The touch listener goes on Container first, while the menu anchors
                            // to Control first.
                            var view = Container ?? Control;
                            // The detector turns the raw touches forwarded by onTouch into a
                            // long-press callback.
                            _detector = new GestureDetector(view.Context, new LongPressListener(() => {
                                // The reflection in updatePopUpMenuIconsEnabled can throw; logged
                                // here as show() does, outside the attach's catch.
                                try {
                                    showMenu.Invoke(null);
                                } catch (Exception ex) {
                                    global::Log.kprintf<FSharpFunc<Exception, Unit>>("Messenger/Android/ContextMenuEffect", new PrintfFormat<FSharpFunc<Exception, Unit>, Unit, string, Unit, Exception>("Could not show ContextMenuEffect: %A"), global::Log.LogType.Trace).Invoke(ex);
                                }
                            }));
                            EventHandler<global::Android.Views.View.TouchEventArgs> onTouch = (sender, args) => {
                                // Left unhandled, so the view's own tap gesture still gets the touch.
                                args.Handled = false;
                                _detector?.OnTouchEvent(args.Event);
                            };
                            view.Touch += onTouch;
                            // Replaces the show callback with the unhook action. The long-press
                            // closure still holds showMenu, which was captured above.
                            detached = FSharpOption<FSharpFunc<Unit, Unit>>.Some(FuncConvert.FromAction(() => {
                                view.Touch -= onTouch;
                            }));
                        }
                    }
                } catch (Exception e) {
                    global::Log.kprintf<FSharpFunc<Exception, Unit>>("Messenger/Android/ContextMenuEffect", new PrintfFormat<FSharpFunc<Exception, Unit>, Unit, string, Unit, Exception>("Could not attach ContextMenuEffect: %A"), global::Log.LogType.Trace).Invoke(e);
                }
            }
        }

        /// <summary>
        /// Turns GestureDetector's long-press callback into a plain Action. All other gestures keep
        /// the base listener's behaviour.
        /// </summary>
        private class LongPressListener : GestureDetector.SimpleOnGestureListener {
            private readonly Action _onLongPress;

            public LongPressListener(Action onLongPress) {
                _onLongPress = onLongPress;
            }

            public override void OnLongPress(MotionEvent e) {
                _onLongPress();
            }
        }

        /// <summary>
        /// Disposes the detector, then removes the touch handler. Both fields are set to null, so a
        /// second detach does nothing.
        /// </summary>
        protected override void OnDetached() {
            if (_detector != null) {
                _detector.Dispose();
            }
            _detector = null;
            if (detached != null) {
                detached.Value.Invoke(null);
            }
            detached = null;
        }

        /// <summary>
        /// Uses Java reflection to reach PopupMenu's private field mPopup and call
        /// setForceShowIcon(boolean) on it, returning the result of the call. It throws if the
        /// field or method is missing.
        /// </summary>
        internal Java.Lang.Object updatePopUpMenuIconsEnabled(PopupMenu popupMenu, bool isIconsEnabled) {
            var returnObject = popupMenu.Class.GetDeclaredField("mPopup");
            returnObject.Accessible = true;
            var mPopup = returnObject.Get(popupMenu);
            return mPopup.Class.GetDeclaredMethod("setForceShowIcon", Java.Lang.Boolean.Type)
                .Invoke(mPopup, new Java.Lang.Boolean(isIconsEnabled));
        }

        /// <summary>
        /// If the path has non-space text before a '#', only that text plus ".ttf" is loaded, so
        /// "MyIcons#Regular" loads "MyIcons.ttf". A path with no '#' is used as it is. A null path
        /// gives Typeface.Default, and a load failure is logged and returns null.
        /// </summary>
        internal Typeface CreateFontFromAsset(string fontPath) {
            if (fontPath != null) {
                try {
                    var fontFile =
                        Regex.Matches(fontPath, "(\\S+(?=#))")
                            .Cast<Match>()
                            .Select(m => m.Value + ".ttf")
                            .FirstOrDefault() ?? fontPath;
                    return Typeface.CreateFromAsset(Application.Context.Assets, fontFile);
                } catch (Exception e) {
                    global::Log.kprintf<FSharpFunc<Exception, Unit>>("Messenger/Android/ContextMenuEffect", new PrintfFormat<FSharpFunc<Exception, Unit>, Unit, string, Unit, Exception>("Could CreateFontFormAsset ContextMenuEffect: %A"), global::Log.LogType.Trace).Invoke(e);
                    return null;
                }
            }
            return Typeface.Default;
        }

        /// <summary>
        /// A null Icon leaves the item without an icon. With no IconFont, Icon names a drawable
        /// resource. With an IconFont, Icon is text drawn in that font into a bitmap, tinted with
        /// the router's TextColor.
        /// </summary>
        internal void setIcon(IMenuItem menuItem, ContextMenuItem contextMenuItemModel, ContextMenuEffectRouter effect) {
            if (contextMenuItemModel.Icon != null) {
                var color = ColorExtensions.ToAndroid(effect.TextColor);
                var font = effect.IconFont;
                if (string.IsNullOrWhiteSpace(font)) {
                    // If the resource lookup returns null, the item is left without an icon.
                    var res = ResourceManager.GetDrawable(Container.Context, contextMenuItemModel.Icon.Value);

                    if (res != null) {
                        menuItem.SetIcon(res);
                    }
                } else {
                    var typeface = CreateFontFromAsset(font);
                    var drawable = new TextDrawable(Application.Context);
                    drawable.SetTextSize(ComplexUnitType.Sp, 20.0);
                    drawable.SetTextAlign(Layout.Alignment.AlignCenter);
                    // May receive null when CreateFontFromAsset failed to load the font.
                    drawable.SetTypefaceToTextPaint(typeface);
                    drawable.SetTextColor(color);
                    drawable.SetText(new Java.Lang.String(contextMenuItemModel.Icon.Value));

                    // The bitmap is a square 20sp wide, converted to pixels. At a scaled density
                    // of 3.0 that is a 60×60 bitmap, and the text is centred within those bounds.
                    var bounds = (int)TypedValue.ApplyDimension(ComplexUnitType.Sp, 20.0f, Application.Context.Resources.DisplayMetrics);
                    var bitmap = Bitmap.CreateBitmap(bounds, bounds, Bitmap.Config.Argb8888);

                    var canvas = new Canvas(bitmap);
                    drawable.SetBounds(0, 0, canvas.Width, canvas.Height);
                    drawable.Draw(canvas);
                    var bmp = new BitmapDrawable(Container.Context.Resources, bitmap);
                    menuItem.SetIcon(bmp);
                }
            }
        }

        /// <summary>
        /// Destructive items are red whatever TextColor is set. All other items use the router's
        /// TextColor.
        /// </summary>
        internal Color GetColorIfDestructive(ContextMenuItem item, ContextMenuEffectRouter router) {
            if (item.IsDestructive) {
                return Color.Red;
            }
            return ColorExtensions.ToAndroid(router.TextColor);
        }

        /// <summary>
        /// If the font fails to load, this falls back to Typeface.Default without logging, whereas
        /// the icon font path logs its failure.
        /// </summary>
        internal void applyFontToItem(IMenuItem menuItem, ContextMenuEffectRouter router, ContextMenuItem item) {
            Typeface typeface;
            if (router.Font == null) {
                typeface = Typeface.Default;
            } else {
                try {
                    typeface = Typeface.CreateFromAsset(Application.Context.Assets, router.Font.Value);
                } catch (Exception) {
                    typeface = Typeface.Default;
                }
            }

            // Wraps the title already set by Menu.Add, so the span covers its full length with
            // both the typeface and the colour.
            var title = new SpannableString(menuItem.TitleFormatted);
            var color = GetColorIfDestructive(item, router);
            title.SetSpan(new CustomTypefaceSpan("", typeface, color), 0, title.Length(), SpanTypes.InclusiveInclusive);
            menuItem.SetTitle(title);
        }

        /// <summary>
        /// Builds the same menu on demand, anchored to Container. Any failure is logged and not
        /// rethrown.
        /// </summary>
        internal void show() {
            try {
                if (Element != null) {
                    var found = Element.Effects.FirstOrDefault(candidate => candidate is ContextMenuEffectRouter);
                    if (found != null) {
                        var effect = (ContextMenuEffectRouter)found;
                        if (effect.Items != null) {
                            var createMenu = effect.Items(effect.AttachedObject).Select(entry => entry.Item1).ToArray();
                            // If Container is null, this throws and the exception is logged by the
                            // catch below.
                            var menu = new PopupMenu(Container.Context, Container, GravityFlags.NoGravity, global::Android.Resource.Attribute.PopupMenuStyle, 0);
                            for (var i = 0; i < createMenu.Length; i++) {
                                var contextMenuItemModel = createMenu[i];
                                var menuItem = menu.Menu.Add(0, i, i, contextMenuItemModel.Title);

                                updatePopUpMenuIconsEnabled(menu, true);
                                setIcon(menuItem, contextMenuItemModel, effect);
                                applyFontToItem(menuItem, effect, contextMenuItemModel);

                                if (!ReferenceEquals(null, contextMenuItemModel.Enabled)) {
                                    menuItem.SetEnabled(contextMenuItemModel.Enabled);
                                }
                            }

                            menu.MenuItemClick += (sender, args) => {
                                effect.Clicked?.Invoke(Tuple.Create(createMenu[args.Item.ItemId], effect.AttachedObject));
                            };

                            menu.Show();

                            menu.DismissEvent += (sender, args) => {
                                menu.Dispose();
                                popupMenu = null;
                            };
                        }
                    }
                }
            } catch (Exception e) {
                global::Log.kprintf<FSharpFunc<Exception, Unit>>("Messenger/Android/ContextMenuEffect", new PrintfFormat<FSharpFunc<Exception, Unit>, Unit, string, Unit, Exception>("Could not show ContextMenuEffect: %A"), global::Log.LogType.Trace).Invoke(e);
            }
        }
    }

    public class SwipeEffect : PlatformEffect {
        internal FSharpOption<FSharpFunc<Unit, Unit>> detached;

        protected override void OnAttached() {
            try {
                var effect = Element.Effects.FirstOrDefault(candidate => candidate is SwipeEffectRouter) as SwipeEffectRouter;
            } catch (Exception e) {
                global::Log.kprintf<FSharpFunc<Exception, Unit>>("Messenger/Android/SwipeEffect", new PrintfFormat<FSharpFunc<Exception, Unit>, Unit, string, Unit, Exception>("Could not attach SwipeEffect: %A"), global::Log.LogType.Trace).Invoke(e);
            }
        }

        protected override void OnDetached() {
            // Runs the cleanup action if one is set, then clears it.
            if (detached != null) {
                detached.Value.Invoke(null);
            }
            detached = null;
        }
    }

    public class ViewRefUpdaterEffect : PlatformEffect {
        internal FSharpValueOption<ViewRef> @ref;

        protected override void OnAttached() {
            var effect = Element.Effects.FirstOrDefault(candidate => candidate is ViewRefUpdaterEffectRouter);
        }

        protected override void OnDetached() {
            // Clears the stored ViewRef when the effect leaves the element.
            @ref = FSharpValueOption<ViewRef>.ValueNone;
        }

        protected override void OnElementPropertyChanged(System.ComponentModel.PropertyChangedEventArgs args) {
            base.OnElementPropertyChanged(args);
            ValueOption.Iterate(FuncConvert.FromAction<ViewRef>(viewRef => { }), @ref);
        }
    }

    public class EnableAutoCompleteEffect : PlatformEffect {
        protected override void OnAttached() {
            // With no router, or a router whose Enabled is null, autocomplete counts as true and
            // nothing is changed.
            var autocomplete =
                (Element.Effects.FirstOrDefault(candidate => candidate is EnableAutoCompleteEffectRouter) as EnableAutoCompleteEffectRouter)?.Enabled ?? true;

            // Only a SearchView held in Control or Container is affected.
            var searchView = Control as SearchView ?? Container as SearchView;

            if (searchView != null && !autocomplete) {
                searchView.SetInputType(InputTypes.TextFlagAutoComplete);
            }
        }

        protected override void OnDetached() {
        }
    }
}

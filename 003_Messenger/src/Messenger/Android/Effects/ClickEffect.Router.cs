/*
 * Turns raw Android touch events on a Forms view into calls on the commands of the first
 * ClickEffectRouter in the element's effects. On attach, one touch handler is subscribed to the
 * renderer's container, or to its control if there is no container, and an unsubscribe action is
 * kept for OnDetached. A down event records the start point and signals a press. The matching up
 * event sorts the gesture into a click, a swipe or a long press by distance moved and time held. A
 * cancel only signals release.
 */
using System;
using System.Linq;
using Messenger.Xamarin.Effects;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using AView = Android.Views.View;
using MotionEventActions = Android.Views.MotionEventActions;

#nullable enable

namespace Messenger.Android.Effects
{
    public class ClickEffect : PlatformEffect
    {
        /// <summary>
        /// Set in OnAttached once a handler is subscribed; stays null if there is no router or no
        /// target view.
        /// </summary>
        private Action? detached;

        protected override void OnAttached()
        {
            var e = Element.Effects.OfType<ClickEffectRouter>().FirstOrDefault();
            // Without a router no handler is subscribed at all.
            if (e == null)
                return;

            var view = (View)Element;
            // The screen in pixels as DeviceModule reads it from Forms.Init's display (as DeviceDisplay.MainDisplayInfo on Android).
            double screenWidth = global::Messenger.Platform.DeviceModule.screenSize.Value.Width;
            // Captured by the local function, so the down event's start point is still there when
            // the up event arrives.
            float startX = 0f;
            float startY = 0f;

            void TouchListener(AView.TouchEventArgs x)
            {
                switch (x.Event.ActionMasked)
                {
                    case MotionEventActions.Down:
                        e.PressStartedCommand.Invoke();
                        startX = x.Event.RawX;
                        startY = x.Event.RawY;
                        break;
                    case MotionEventActions.Cancel:
                        e.PressReleasedCommand.Invoke();
                        break;
                    case MotionEventActions.Up:
                        float deltaX = x.Event.RawX - startX;
                        float absDeltaX = Math.Abs(deltaX);
                        float absDeltaY = Math.Abs(x.Event.RawY - startY);
                        // Movement over 10 pixels on either axis counts as a move, however long
                        // the touch lasted.
                        bool hasMoved = absDeltaX > 10f || absDeltaY > 10f;

                        // Vertical swipes must pass half the view's height, while horizontal ones
                        // are measured against screen width, with left needing a quarter and right
                        // only a tenth; on a 1080-pixel-wide screen, left needs over 270 pixels
                        // and right over 108.
                        bool isSwipeUp = absDeltaY > (float)(view.Height / 2d) && x.Event.RawY < startY;
                        bool isSwipeDown = absDeltaY > (float)(view.Height / 2d) && x.Event.RawY > startY;
                        bool isSwipeLeft = absDeltaX > (float)(screenWidth / 4d) && x.Event.RawX < startX;
                        bool isSwipeRight = absDeltaX > (float)(screenWidth / 10d) && x.Event.RawX > startX;

                        long deltaTime = x.Event.EventTime - x.Event.DownTime;
                        // Example: DownTime 1000 and EventTime 1150 give 150 ms, below 200, so an
                        // unmoved touch is a click; 200 ms or more makes it a long press.
                        bool isTimePassed = deltaTime >= 200L;
                        if (!isTimePassed && !hasMoved)
                        {
                            // The view's own click and tap recognizers are fired before the
                            // router's click command.
                            foreach (var g in view.GestureRecognizers)
                            {
                                if (g is ClickGestureRecognizer clickGesture)
                                    clickGesture.SendClicked(view, ButtonsMask.Primary);
                                else if (g is TapGestureRecognizer tapGesture)
                                    tapGesture.SendTapped(view);
                            }
                            e.ClickCommand.Invoke();
                        }
                        else if (hasMoved)
                        {
                            // Checks run in this order, so a diagonal move that passes both the
                            // left and up thresholds counts as a left swipe.
                            if (isSwipeLeft)
                            {
                                e.SwipeLeftCommand.Invoke();
                            }
                            else if (isSwipeUp)
                            {
                                e.SwipeUpCommand.Invoke();
                            }
                            else if (isSwipeDown)
                            {
                                // Down swipes, right swipes and moves too small for any swipe only
                                // release the press.
                                e.PressReleasedCommand.Invoke();
                            }
                            else if (isSwipeRight)
                            {
                                e.PressReleasedCommand.Invoke();
                            }
                            else
                            {
                                e.PressReleasedCommand.Invoke();
                                // A move that matches no swipe is the only case reported as not
                                // consumed.
                                x.Handled = false;
                            }
                        }
                        else
                        {
                            // Neither quick nor moved means the finger was held in place for at
                            // least 200 ms.
                            e.PressReleasedCommand.Invoke();
                            e.LongPressedCommand.Invoke();
                        }
                        break;
                }
            }

            EventHandler<AView.TouchEventArgs> handler = (sender, args) => TouchListener(args);

            // Container is preferred, so the handler is subscribed to only one view.
            if (!ReferenceEquals(Container, null))
            {
                var eventTarget = Container;
                eventTarget.Touch += handler;
                // The same target and handler are captured, so detaching removes exactly what was
                // added.
                detached = () => eventTarget.Touch -= handler;
            }
            else if (!ReferenceEquals(Control, null))
            {
                var eventTarget = Control;
                eventTarget.Touch += handler;
                detached = () => eventTarget.Touch -= handler;
            }
            else
            {
                Log.error("Messenger/Android/ClickEffect").Invoke("Could not attach CustomizableTapEffect - control and container are null");
            }
        }

        protected override void OnDetached()
        {
            // Null-conditional because OnAttached may have returned without subscribing.
            detached?.Invoke();
        }
    }
}

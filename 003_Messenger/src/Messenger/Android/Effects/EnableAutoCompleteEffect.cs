/*
 * Attaches a drop-down of seven fixed strings to an Android auto-complete field and, once typing
 * pauses, inserts a suffix at the cursor. Each text change cancels the pending delayed run and
 * posts a new one on a shared Handler, so only the last edit in a burst reaches OnWork. OnWork
 * takes the first enabled router effect on the Forms element. When the changed text ends in
 * punctuation, it asks that router's Listener for the suffix and passes it to ApplyPostfix.
 */
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using Android.Widget;
using Android.Runtime;
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Views.InputMethods;
using Messenger.Android.Utils;
using Android.OS;
using Java.Lang;
using Microsoft.FSharp.Core;
using Android.Content;
using Android.Text;
using AndroidX.AppCompat.Widget;

namespace Messenger.Android.Effects
{
    public class EnableAutoCompleteEffect : PlatformEffect
    {
        /// <summary>
        /// Delay in milliseconds given to PostDelayed; typing at 0 ms and again at 300 ms makes
        /// OnWork run at about 800 ms.
        /// </summary>
        private int Offset = 500;
        private Handler _inputHandler;
        /// <summary>
        /// The most recently posted run, kept so the next edit can remove it from the handler
        /// before posting a new one.
        /// </summary>
        private IAutoCompleteRunnable _runnable;
        protected override void OnAttached()
        {
            // Only this control type gets the listener and adapter; any other control is left
            // untouched.
            if (this.Control is AppCompatAutoCompleteTextView)
            {
                var txt = (AppCompatAutoCompleteTextView)this.Control;
                txt.TextChanged += OnTextChanged;
                List<string> listVar = new List<string>
                {
                    "مریم",
                    "محمد",
                    "زهرا",
                    "علی",
                    "محسن",
                    "سارا",
                    "عاطفه"
                };

                var x = new ArrayAdapter<string>(
                    (AutoCompleteControlModule.mkContext(() =>
                    {
                        return this.Container.Context;
                    }) as Context), Resource.Layout.dropdown_item
                    , listVar);
                (
                        this.Control as AutoCompleteTextView
                    ).Adapter = x;
            }
        }

        private void OnTextChanged(object sender, global::Android.Text.TextChangedEventArgs e)
        {
            // Each text change replaces the pending delayed run, so OnWork runs about 500 ms
            // after the latest edit.
            if (_inputHandler == null)
            {
                // Created lazily on the first change; the parameterless Handler binds to the
                // calling thread's looper, so delayed runs come back on the thread that raised
                // TextChanged.
                _inputHandler = new Handler();
            }
            else if (_runnable != null)
            {
                _inputHandler.RemoveCallbacks(_runnable);
            }
            _runnable = AutoCompleteControlModule.mkRunnable((obj) => {
                OnWork(sender as AutoCompleteTextView, obj);
            },e);
            _inputHandler.PostDelayed(_runnable, Offset);
        }

        private void OnWork(AutoCompleteTextView textView, global::Android.Text.TextChangedEventArgs e)
        {
            var xs = RouterModule.mkList(
                FuncConvert.FromFunc(
                    (global::Xamarin.Forms.Effect effect) => {
                        return effect is Messenger.Xamarin.Effects.EnableAutoCompleteEffectRouter;
                    }
                )
                , this.Element.Effects
            );
            var result = XamarinModule.find(
                FuncConvert.FromFunc((global::Xamarin.Forms.Effect effect) => {
                    return Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.UnboxGeneric<Messenger.Xamarin.Effects.EnableAutoCompleteEffectRouter>(effect).Enabled;
                }),
                xs
            );
            // For empty text LastOrDefault gives the default char, which is not punctuation, so
            // nothing is inserted.
            if (result != null && Char.IsPunctuation(e.Text.LastOrDefault()))
            {
                // The suffix is inserted at the cursor position.
                var postfix = result.Value.Listener();
                ApplyPostfix((EditText)this.Control, IndexedModule.mkIndexed(((EditText)this.Control).SelectionStart, postfix));
            }
            this._inputHandler.RemoveCallbacks(_runnable);
        }

        private void ApplyPostfix(EditText editText, Indexed<string> x)
        {
            var startIndex = editText.SelectionStart;
            // Replacing Text moves the cursor, so the position is read first; with the cursor at 5
            // and suffix "ab", "ab" goes in at index 5 and the cursor is placed at 7.
            editText.Text = editText.Text.Insert(x.Index, x.Value);
            editText.SetSelection(startIndex + x.Value.Length);
        }

        protected override void OnDetached()
        {
        }
    }
}

using System;
using Xamarin.Forms;

namespace Messenger.Xamarin
{
    public static partial class ProgressLabel
    {
        /// <summary>
        /// A label whose text follows an observable of strings (e.g. a download's progress).
        /// </summary>
        public class ProgressLabelView : Label
        {
            public IObservable<string> ValueChanged
            {
                get => (IObservable<string>)GetValue(ProgressLabelModule.ValueChangedProperty);
                set => SetValue(ProgressLabelModule.ValueChangedProperty, value);
            }
        }
    }
}

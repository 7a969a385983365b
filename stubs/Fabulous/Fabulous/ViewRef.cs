// Fabulous replacement: handle to the live Xamarin.Forms element that a ViewElement created.
using System;
using Microsoft.FSharp.Core;

namespace Fabulous
{
    public partial class ViewRef
    {
        /// <summary>
        /// This stub holds a strong reference to the target. Fabulous keeps it in a weak reference.
        /// </summary>
        object target;

        public void Set(object value)
        {
            target = value;
        }

        public FSharpOption<object> TryValue => target == null ? null : FSharpOption<object>.Some(target);

        public object Value => target ?? throw new InvalidOperationException("ViewRef is not attached to a view");
    }

    public partial class ViewRef<T>
    {
        readonly ViewRef handle = new ViewRef();

        public ViewRef Unbox => handle;

        public FSharpOption<T> TryValue
        {
            get
            {
                var v = handle.TryValue;
                return v != null && v.Value is T t ? FSharpOption<T>.Some(t) : null;
            }
        }

        public T Value => (T)handle.Value;
    }
}

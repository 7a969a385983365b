// Fabulous replacement: the shared steps of the ViewBuilders updaters: compare one attribute between the
// previous and current element and touch the live element only when it changed.
using System;
using System.Collections.Generic;
using Microsoft.FSharp.Core;
using Xamarin.Forms;

namespace Fabulous.XamarinForms
{
    internal static partial class Update
    {
        internal static FSharpValueOption<T> Prev<T>(FSharpValueOption<ViewElement> prevOpt, AttributeKey<T> key) =>
            prevOpt.IsSome ? prevOpt.Value.TryGetAttributeKeyed(key) : FSharpValueOption<T>.ValueNone;

        /// <summary>Sets a new or changed value; calls reset when the attribute was dropped.</summary>
        internal static void Value<T>(FSharpValueOption<ViewElement> prevOpt, ViewElement curr, AttributeKey<T> key, Action<T> set, Action reset)
        {
            var p = Prev(prevOpt, key);
            var c = curr.TryGetAttributeKeyed(key);
            if (c.IsSome)
            {
                if (!(p.IsSome && LanguagePrimitives.HashCompare.GenericEqualityIntrinsic(p.Value, c.Value))) set(c.Value);
            }
            else if (p.IsSome) reset?.Invoke();
        }

        /// <summary>An attribute stored in a bindable property; a dropped one goes back to its default.</summary>
        internal static void Prop<T>(FSharpValueOption<ViewElement> prevOpt, ViewElement curr, AttributeKey<T> key, BindableObject target,
            BindableProperty property, Func<T, object> convert = null)
        {
            Value(prevOpt, curr, key, v => target.SetValue(property, convert == null ? (object)v : convert(v)), () => target.ClearValue(property));
        }

        /// <summary>An event attribute: the old handler is removed and the new one added.</summary>
        internal static void Event<T>(FSharpValueOption<ViewElement> prevOpt, ViewElement curr, AttributeKey<T> key, Action<T> add, Action<T> remove)
            where T : class
        {
            var p = Prev(prevOpt, key);
            var c = curr.TryGetAttributeKeyed(key);
            if (p.IsSome && c.IsSome && ReferenceEquals(p.Value, c.Value)) return;
            if (p.IsSome) remove(p.Value);
            if (c.IsSome) add(c.Value);
        }

        /// <summary>A single child element (Content, FormattedText...): patched in place when possible.</summary>
        internal static void Child<T>(FSharpValueOption<ViewElement> prevOpt, ViewElement curr, AttributeKey<ViewElement> key, Func<T> get, Action<T> set)
            where T : class
        {
            var p = Prev(prevOpt, key);
            var c = curr.TryGetAttributeKeyed(key);
            if (c.IsSome)
            {
                var existing = get();
                if (p.IsSome && existing != null)
                {
                    if (ReferenceEquals(p.Value, c.Value)) return;
                    if (ViewHelpers.CanReuse(p.Value, c.Value))
                    {
                        c.Value.UpdateIncremental(p.Value, existing);
                        return;
                    }
                }
                set((T)c.Value.Create());
            }
            else if (p.IsSome) set(null);
        }

        /// <summary>A collection of child elements; attached properties of each child are applied for key (by the
        /// child's own attached updater, and the grid cell / absolute bounds in any case).</summary>
        internal static void Children<T>(FSharpValueOption<ViewElement> prevOpt, ViewElement curr, AttributeKey<ViewElement[]> key, IList<T> target)
        {
            Collections.updateChildren(Prev(prevOpt, key), curr.TryGetAttributeKeyed(key), target,
                FuncConvert.FromFunc((ViewElement e) => (T)e.Create()),
                FuncConvert.FromAction((ViewElement p, ViewElement c, T t) => c.UpdateIncremental(p, t)),
                FuncConvert.FromAction((FSharpValueOption<ViewElement> p, ViewElement c, object t) =>
                {
                    c.UpdateAttachedPropertiesForAttribute(key.KeyValue, p, c, t);
                    Attached(p, c, t);
                }));
        }

        internal static Command ToCommand(FSharpFunc<Unit, Unit> f) => new Command(() => f.Invoke(null));

        internal static ColumnDefinitionCollection Columns(InputTypes.Dimension[] dims)
        {
            var res = new ColumnDefinitionCollection();
            foreach (var d in dims) res.Add(new ColumnDefinition { Width = d.ToGridLength() });
            return res;
        }

        internal static RowDefinitionCollection Rows(InputTypes.Dimension[] dims)
        {
            var res = new RowDefinitionCollection();
            foreach (var d in dims) res.Add(new RowDefinition { Height = d.ToGridLength() });
            return res;
        }

        /// <summary>The attached properties a child carries for its parent layout (grid cell, absolute bounds).</summary>
        internal static void Attached(FSharpValueOption<ViewElement> prevOpt, ViewElement curr, object target)
        {
            if (!(target is BindableObject t)) return;
            Prop(prevOpt, curr, ViewAttributes.RowAttribKey, t, Grid.RowProperty);
            Prop(prevOpt, curr, ViewAttributes.ColumnAttribKey, t, Grid.ColumnProperty);
            Prop(prevOpt, curr, ViewAttributes.RowSpanAttribKey, t, Grid.RowSpanProperty);
            Prop(prevOpt, curr, ViewAttributes.ColumnSpanAttribKey, t, Grid.ColumnSpanProperty);
            Prop(prevOpt, curr, ViewAttributes.LayoutBoundsAttribKey, t, AbsoluteLayout.LayoutBoundsProperty);
            Prop(prevOpt, curr, ViewAttributes.LayoutFlagsAttribKey, t, AbsoluteLayout.LayoutFlagsProperty);
        }
    }
}

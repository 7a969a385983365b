// Fabulous replacement: immutable description of one Xamarin.Forms element (its type, how to create and
// update it, and its attributes); Create builds the live element and UpdateIncremental patches it in place.
using System;
using System.Collections.Generic;
using Microsoft.FSharp.Core;

namespace Fabulous
{
    public partial class ViewElement
    {
        readonly Func<object> create;
        readonly Action<FSharpValueOption<ViewElement>, ViewElement, object> update;
        readonly FSharpFunc<int, FSharpFunc<FSharpValueOption<ViewElement>, FSharpFunc<ViewElement, FSharpFunc<object, Unit>>>> updateAttached;
        readonly KeyValuePair<int, object>[] attribs;

        public static AttributeKey<string> KeyAttribKey { get; } = new AttributeKey<string>("Key");
        public static AttributeKey<ViewRef> RefAttribKey { get; } = new AttributeKey<ViewRef>("Ref");
        public static AttributeKey<FSharpFunc<object, Unit>> CreatedAttribKey { get; } = new AttributeKey<FSharpFunc<object, Unit>>("Created");

        ViewElement(Type targetType, Func<object> create, Action<FSharpValueOption<ViewElement>, ViewElement, object> update,
            FSharpFunc<int, FSharpFunc<FSharpValueOption<ViewElement>, FSharpFunc<ViewElement, FSharpFunc<object, Unit>>>> updateAttached,
            KeyValuePair<int, object>[] attribs)
        {
            TargetType = targetType;
            this.create = create;
            this.update = update;
            this.updateAttached = updateAttached;
            this.attribs = attribs;
        }

        public static ViewElement Create<T>(FSharpFunc<Unit, T> create,
            FSharpFunc<FSharpValueOption<ViewElement>, FSharpFunc<ViewElement, FSharpFunc<T, Unit>>> update,
            FSharpFunc<int, FSharpFunc<FSharpValueOption<ViewElement>, FSharpFunc<ViewElement, FSharpFunc<object, Unit>>>> updateAttachedProperties,
            AttributesBuilder attribsBuilder)
        {
            return new ViewElement(typeof(T), () => create.Invoke(null),
                (prev, curr, target) => FSharpFunc<FSharpValueOption<ViewElement>, ViewElement>.InvokeFast(update, prev, curr, (T)target),
                updateAttachedProperties, attribsBuilder.Close());
        }

        public Type TargetType { get; }

        public FSharpValueOption<T> TryGetAttributeKeyed<T>(AttributeKey<T> key)
        {
            for (int i = attribs.Length - 1; i >= 0; i--)
                if (attribs[i].Key == key.KeyValue)
                    return FSharpValueOption<T>.NewValueSome((T)attribs[i].Value);
            return FSharpValueOption<T>.ValueNone;
        }

        public FSharpValueOption<string> TryGetKey() => TryGetAttributeKeyed(KeyAttribKey);

        /// <summary>A copy with the attribute set (replacing an earlier value under the same key).</summary>
        public ViewElement WithAttribute<T>(AttributeKey<T> key, T value)
        {
            var list = new List<KeyValuePair<int, object>>(attribs.Length + 1);
            foreach (var a in attribs)
                if (a.Key != key.KeyValue) list.Add(a);
            list.Add(new KeyValuePair<int, object>(key.KeyValue, value));
            return new ViewElement(TargetType, create, update, updateAttached, list.ToArray());
        }

        /// <summary>Builds the live element and applies every attribute to it.</summary>
        public object Create()
        {
            var target = create();
            update(FSharpValueOption<ViewElement>.ValueNone, this, target);
            var created = TryGetAttributeKeyed(CreatedAttribKey);
            if (created.IsSome) created.Value.Invoke(target);
            var r = TryGetAttributeKeyed(RefAttribKey);
            if (r.IsSome) r.Value.Set(target);
            return target;
        }

        /// <summary>Patches the live element made from prev so that it shows this element.</summary>
        public void UpdateIncremental(ViewElement prev, object target)
        {
            if (ReferenceEquals(prev, this)) return;
            update(FSharpValueOption<ViewElement>.NewValueSome(prev), this, target);
            var r = TryGetAttributeKeyed(RefAttribKey);
            if (r.IsSome) r.Value.Set(target);
        }

        /// <summary>Applies the attached properties (grid cell, absolute bounds...) this element carries
        /// for the parent collection named by propertyKey.</summary>
        public void UpdateAttachedPropertiesForAttribute(int propertyKey, FSharpValueOption<ViewElement> prev, ViewElement curr, object target)
        {
            if (updateAttached != null)
                FSharpFunc<int, FSharpValueOption<ViewElement>>.InvokeFast(updateAttached, propertyKey, prev, curr, target);
        }

        public override string ToString() => TargetType.Name + "(...)";
    }
}

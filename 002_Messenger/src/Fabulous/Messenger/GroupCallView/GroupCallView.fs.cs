/*
 * Connects the GroupCallView control to Fabulous view elements. The three key properties return
 * the shared keys from App.Layout.GroupCallKeys. The setter closures write values under those keys
 * into an AttributesBuilder while an element is built. GroupCallViewFactory creates a new control,
 * and GroupCallViewUpdater diffs the previous element against the current one, first updating the
 * base View and then pushing any changed group name, username and conference-ended handler onto
 * the control. The remaining classes adapt F# functions to the delegate shapes that events,
 * created callbacks and attached-property updates expect.
 */
namespace Fabulous.Messenger.GroupCallView {
    using Fabulous;
    using Microsoft.FSharp.Core;
    using System;
    using System.Diagnostics;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using Xamarin.Forms;


    [AutoOpen]
    [CompilationMapping(SourceConstructFlags.Module)]
    public static class GroupCallViewExtensions {
        /// <summary>
        /// Returns the key stored in GroupCallKeys instead of building a new one, so the setters
        /// and the updater read and write under the same key object.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Value)]
        public static AttributeKey<string> GroupName {
            get {
                return global::App.Layout.GroupCallKeys.GroupNameKey;
            }
        }

        [CompilationMapping(SourceConstructFlags.Value)]
        public static AttributeKey<string> Username {
            get {
                return global::App.Layout.GroupCallKeys.UsernameKey;
            }
        }

        [CompilationMapping(SourceConstructFlags.Value)]
        public static AttributeKey<Action<Unit>> ConferenceEnded {
            get {
                return global::App.Layout.GroupCallKeys.ConferenceEndedKey;
            }
        }

        /// <summary>
        /// Lets an F# callback typed for GroupCallView be stored where a function over object is
        /// expected. Invoke unboxes the target first, which throws if the target is some other
        /// type.
        /// </summary>
        [Serializable]
        internal sealed class CreatedInvoker : FSharpFunc<object, Unit> {
            public FSharpFunc<global::Messenger.Xamarin.GroupCallView.GroupCallView, Unit> createdFunc;

            [DebuggerNonUserCode]
            internal CreatedInvoker(FSharpFunc<global::Messenger.Xamarin.GroupCallView.GroupCallView, Unit> createdFunc)
            {
                this.createdFunc = createdFunc;
            }

            public override Unit Invoke(object target) {
                return this.createdFunc.Invoke(LanguagePrimitives.IntrinsicFunctions.UnboxGeneric<global::Messenger.Xamarin.GroupCallView.GroupCallView>(target));
            }
        }

        /// <summary>
        /// Adapts an F# handler of FocusEventArgs to the (sender, args) event shape. The sender is
        /// dropped, so the handler cannot tell which control raised the event.
        /// </summary>
        [Serializable]
        [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
        [SpecialName]
        [CompilationMapping(SourceConstructFlags.Closure)]
        internal sealed class FocusEventForwarder {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<FocusEventArgs, Unit> Handler;

            public FocusEventForwarder(FSharpFunc<FocusEventArgs, Unit> v) {
                this.Handler = v;
            }

            internal void Invoke(object _sender, FocusEventArgs _args) {
                this.Handler.Invoke(_args);
            }
        }

        /// <summary>
        /// Behaves exactly like FocusEventForwarder: it ignores the sender and passes only the args
        /// to Callback.
        /// </summary>
        [Serializable]
        [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
        [SpecialName]
        [CompilationMapping(SourceConstructFlags.Closure)]
        internal sealed class FocusEventRelay {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<FocusEventArgs, Unit> Callback;

            public FocusEventRelay(FSharpFunc<FocusEventArgs, Unit> v) {
                this.Callback = v;
            }

            internal void Invoke(object _sender, FocusEventArgs _args) {
                this.Callback.Invoke(_args);
            }
        }

        /// <summary>
        /// Closure over one AttributesBuilder. Each call adds the given string under the GroupName
        /// key and returns null, which is the runtime value of F# unit.
        /// </summary>
        [Serializable]
        internal sealed class GroupNameSetter : FSharpFunc<string, Unit> {
            public global::Fabulous.AttributesBuilder attribBuilder;

            [DebuggerNonUserCode]
            internal GroupNameSetter(global::Fabulous.AttributesBuilder attribBuilder)
            {
                this.attribBuilder = attribBuilder;
            }

            public override Unit Invoke(string value) {
                this.attribBuilder.Add<string>(GroupCallViewExtensions.GroupName, value);
                return null;
            }
        }

        /// <summary>
        /// Same pattern as GroupNameSetter, but it stores the string under the Username key.
        /// </summary>
        [Serializable]
        internal sealed class UsernameSetter : FSharpFunc<string, Unit> {
            public global::Fabulous.AttributesBuilder attribBuilder;

            [DebuggerNonUserCode]
            internal UsernameSetter(global::Fabulous.AttributesBuilder attribBuilder)
            {
                this.attribBuilder = attribBuilder;
            }

            public override Unit Invoke(string value) {
                this.attribBuilder.Add<string>(GroupCallViewExtensions.Username, value);
                return null;
            }
        }

        /// <summary>
        /// Wraps an F# function from unit to unit. Its Invoke matches the Action&lt;Unit&gt;
        /// signature, so a method group on it can become that delegate.
        /// </summary>
        [Serializable]
        [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
        [SpecialName]
        [CompilationMapping(SourceConstructFlags.Closure)]
        internal sealed class UnitActionAdapter {
            public FSharpFunc<Unit, Unit> value;

            public UnitActionAdapter(FSharpFunc<Unit, Unit> value) {
                this.value = value;
            }

            internal void Invoke(Unit delegateArg0) {
                this.value.Invoke(delegateArg0);
            }
        }

        /// <summary>
        /// Converts the F# callback to an Action&lt;Unit&gt; before storing it, because the
        /// ConferenceEnded key is typed for the delegate and not for an F# function.
        /// </summary>
        [Serializable]
        internal sealed class ConferenceEndedSetter : FSharpFunc<FSharpFunc<Unit, Unit>, Unit> {
            public global::Fabulous.AttributesBuilder attribBuilder;

            [DebuggerNonUserCode]
            internal ConferenceEndedSetter(global::Fabulous.AttributesBuilder attribBuilder)
            {
                this.attribBuilder = attribBuilder;
            }

            public override Unit Invoke(FSharpFunc<Unit, Unit> value) {
                // Every call builds a new adapter and a new delegate around it, even when the same
                // F# function is passed again.
                this.attribBuilder.Add<Action<Unit>>(GroupCallViewExtensions.ConferenceEnded, new Action<Unit>(new GroupCallViewExtensions.UnitActionAdapter(value).Invoke));
                return null;
            }
        }

        /// <summary>
        /// Each call returns a new GroupCallView whose properties still have their defaults.
        /// </summary>
        [Serializable]
        internal sealed class GroupCallViewFactory : FSharpFunc<Unit, global::Messenger.Xamarin.GroupCallView.GroupCallView> {
            [DebuggerNonUserCode]
            internal GroupCallViewFactory()
            {
            }

            public override global::Messenger.Xamarin.GroupCallView.GroupCallView Invoke(Unit unitVar0) {
                return new global::Messenger.Xamarin.GroupCallView.GroupCallView();
            }
        }

        /// <summary>
        /// Two-argument closure that writes the value onto the control's GroupName. The updater
        /// calls it through InvokeFast so both arguments are passed at once.
        /// </summary>
        [Serializable]
        internal sealed class GroupNameAssigner : OptimizedClosures.FSharpFunc<global::Messenger.Xamarin.GroupCallView.GroupCallView, string, Unit> {
            [DebuggerNonUserCode]
            internal GroupNameAssigner()
            {
            }

            public override Unit Invoke(global::Messenger.Xamarin.GroupCallView.GroupCallView t, string v) {
                t.GroupName = v;
                return null;
            }
        }

        [Serializable]
        internal sealed class UsernameAssigner : OptimizedClosures.FSharpFunc<global::Messenger.Xamarin.GroupCallView.GroupCallView, string, Unit> {
            [DebuggerNonUserCode]
            internal UsernameAssigner()
            {
            }

            public override Unit Invoke(global::Messenger.Xamarin.GroupCallView.GroupCallView t, string v) {
                t.Username = v;
                return null;
            }
        }

        [Serializable]
        internal sealed class ConferenceEndedAssigner : OptimizedClosures.FSharpFunc<global::Messenger.Xamarin.GroupCallView.GroupCallView, Action<Unit>, Unit> {
            [DebuggerNonUserCode]
            internal ConferenceEndedAssigner()
            {
            }

            public override Unit Invoke(global::Messenger.Xamarin.GroupCallView.GroupCallView t, Action<Unit> v) {
                t.ConferenceEnded = v;
                return null;
            }
        }

        /// <summary>
        /// Brings an existing control in line with a new element. For each of the three properties
        /// it compares the value from the previous element (none on the first render) with the
        /// current one. Equal values skip the write, a missing current value over a present
        /// previous one resets the property, and a present current value is written.
        /// </summary>
        [Serializable]
        internal sealed class GroupCallViewUpdater : OptimizedClosures.FSharpFunc<FSharpValueOption<ViewElement>, ViewElement, global::Messenger.Xamarin.GroupCallView.GroupCallView, Unit> {
            [DebuggerNonUserCode]
            internal GroupCallViewUpdater()
            {
            }

            public override Unit Invoke(FSharpValueOption<ViewElement> prev, ViewElement source, global::Messenger.Xamarin.GroupCallView.GroupCallView target) {
                // Base View properties are updated before the group call properties, so those
                // three writes happen on a control whose common state is already current.
                Fabulous.XamarinForms.ViewBuilders.UpdateView(prev, source, (View)target);
                FSharpFunc<global::Messenger.Xamarin.GroupCallView.GroupCallView, FSharpFunc<string, Unit>> setter = new GroupCallViewExtensions.GroupNameAssigner();
                // DefaultArg unwraps this Some, so a group name that is removed from the element
                // resets the property to an empty string rather than null.
                FSharpOption<string> defaultValue = FSharpOption<string>.Some("");
                FSharpValueOption<string> prevOpt;
                // With no previous element, the previous value is ValueNone, so any current value
                // is written and a missing one leaves the control's default untouched.
                if (prev.IsValueSome) {
                    prevOpt = prev.Value.TryGetAttributeKeyed<string>(GroupCallViewExtensions.GroupName);
                }
                else {
                    prevOpt = FSharpValueOption<string>.ValueNone;
                }
                FSharpValueOption<string> previousName = prevOpt;
                FSharpValueOption<string> currentName = source.TryGetAttributeKeyed<string>(GroupCallViewExtensions.GroupName);
                // Example: previous "Team" and current "Team" skips the write. Previous "Team"
                // with no current value writes the empty default. Both missing writes nothing, and
                // no previous value with current "Ops" writes "Ops".
                if (!(previousName.IsValueSome && currentName.IsValueSome && string.Equals(previousName.Value, currentName.Value))) {
                    if (currentName.IsValueNone) {
                        if (previousName.IsValueSome) {
                            FSharpFunc<global::Messenger.Xamarin.GroupCallView.GroupCallView, string>.InvokeFast<Unit>(setter, target, Operators.DefaultArg<string>(defaultValue, null));
                        }
                    }
                    else {
                        FSharpFunc<global::Messenger.Xamarin.GroupCallView.GroupCallView, string>.InvokeFast<Unit>(setter, target, currentName.Value);
                    }
                }

                FSharpFunc<global::Messenger.Xamarin.GroupCallView.GroupCallView, FSharpFunc<string, Unit>> setter2 = new GroupCallViewExtensions.UsernameAssigner();
                // Same reset rule as for the group name: a removed username becomes an empty
                // string.
                FSharpOption<string> defaultValue2 = FSharpOption<string>.Some("");
                FSharpValueOption<string> prevOpt2;
                if (prev.IsValueSome) {
                    prevOpt2 = prev.Value.TryGetAttributeKeyed<string>(GroupCallViewExtensions.Username);
                }
                else {
                    prevOpt2 = FSharpValueOption<string>.ValueNone;
                }
                FSharpValueOption<string> previousUser = prevOpt2;
                FSharpValueOption<string> currentUser = source.TryGetAttributeKeyed<string>(GroupCallViewExtensions.Username);
                // The string comparison uses the static string.Equals, so it is ordinal and does
                // not throw when either value is null.
                if (!(previousUser.IsValueSome && currentUser.IsValueSome && string.Equals(previousUser.Value, currentUser.Value))) {
                    if (currentUser.IsValueNone) {
                        if (previousUser.IsValueSome) {
                            FSharpFunc<global::Messenger.Xamarin.GroupCallView.GroupCallView, string>.InvokeFast<Unit>(setter2, target, Operators.DefaultArg<string>(defaultValue2, null));
                        }
                    }
                    else {
                        FSharpFunc<global::Messenger.Xamarin.GroupCallView.GroupCallView, string>.InvokeFast<Unit>(setter2, target, currentUser.Value);
                    }
                }

                FSharpFunc<global::Messenger.Xamarin.GroupCallView.GroupCallView, FSharpFunc<Action<Unit>, Unit>> setter3 = new GroupCallViewExtensions.ConferenceEndedAssigner();
                // The handler has no default. This null is F# None, so DefaultArg returns null and
                // a removed handler clears ConferenceEnded on the control.
                FSharpOption<Action<Unit>> defaultValue3 = null;
                FSharpValueOption<Action<Unit>> prevOpt3;
                if (prev.IsValueSome) {
                    prevOpt3 = prev.Value.TryGetAttributeKeyed<Action<Unit>>(GroupCallViewExtensions.ConferenceEnded);
                }
                else {
                    prevOpt3 = FSharpValueOption<Action<Unit>>.ValueNone;
                }
                FSharpValueOption<Action<Unit>> previousHandler = prevOpt3;
                FSharpValueOption<Action<Unit>> currentHandler = source.TryGetAttributeKeyed<Action<Unit>>(GroupCallViewExtensions.ConferenceEnded);
                // Delegates compare by target and method. Because ConferenceEndedSetter wraps each
                // callback in a new adapter, two elements built in separate passes hold unequal
                // delegates, and the handler is reassigned.
                if (previousHandler.IsValueSome && currentHandler.IsValueSome && LanguagePrimitives.HashCompare.GenericEqualityIntrinsic<Action<Unit>>(previousHandler.Value, currentHandler.Value)) {
                    // This is the last property, so unlike the two blocks above, each branch
                    // returns straight away.
                    return null;
                }
                if (currentHandler.IsValueNone) {
                    if (previousHandler.IsValueNone) {
                        return null;
                    }
                    // Reached only when an earlier element had a handler and the current one has
                    // none.
                    return FSharpFunc<global::Messenger.Xamarin.GroupCallView.GroupCallView, Action<Unit>>.InvokeFast<Unit>(setter3, target, Operators.DefaultArg<Action<Unit>>(defaultValue3, null));
                }
                return FSharpFunc<global::Messenger.Xamarin.GroupCallView.GroupCallView, Action<Unit>>.InvokeFast<Unit>(setter3, target, currentHandler.Value);
            }
        }

        /// <summary>
        /// Generic function value. Specialize builds an AttachedPropertiesUpdater for the requested
        /// target type and hands itself to the new instance.
        /// </summary>
        [Serializable]
        internal sealed class AttachedPropertiesSpecializer : FSharpTypeFunc {
            [DebuggerNonUserCode]
            internal AttachedPropertiesSpecializer()
            {
            }

            [DebuggerNonUserCode]
            public override object Specialize<TTarget>() {
                return new AttachedPropertiesUpdater<TTarget>(this);
            }
        }

        /// <summary>
        /// Forwards attached-property updates for one key to Fabulous'
        /// UpdateViewAttachedProperties. Nothing here is specific to GroupCallView.
        /// </summary>
        [Serializable]
        internal sealed class AttachedPropertiesUpdater<TTarget> : OptimizedClosures.FSharpFunc<int, FSharpValueOption<ViewElement>, ViewElement, TTarget, Unit> {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public GroupCallViewExtensions.AttachedPropertiesSpecializer specializer;

            [DebuggerNonUserCode]
            internal AttachedPropertiesUpdater(GroupCallViewExtensions.AttachedPropertiesSpecializer specializer)
            {
                this.specializer = specializer;
            }

            public override Unit Invoke(int key, FSharpValueOption<ViewElement> prev, ViewElement curr, TTarget target) {
                // Casting through object boxes a value-type TTarget, while a reference-type target
                // passes through as the same reference.
                Fabulous.XamarinForms.ViewBuilders.UpdateViewAttachedProperties(key, prev, curr, (object)target);
                return null;
            }
        }
    }
}

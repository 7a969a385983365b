/*
 * Builds parts of a sticker-set page for a Fabulous Xamarin.Forms view. It provides a centered
 * white header label, a tap handler that sends Install or Uninstall depending on whether the set
 * has an installed date, and the create/update callbacks Fabulous needs for tap recognizers and
 * PancakeView controls. A family of single-field setter closures shares one caller-owned
 * AttributesBuilder. Each setter, when invoked with a value, records that value under one
 * PancakeView attribute key, so a view function can collect optional properties into the builder
 * before it becomes a ViewElement. Methods typed to return Unit return null, which is how F# unit
 * appears to C#.
 */
namespace Messenger.ChatPage.Stickers
{
    using System;
    using Fabulous;
    using Fabulous.XamarinForms;
    using global::Xamarin.Forms;
    using global::Xamarin.Essentials;
    using Microsoft.FSharp.Core;
    using prop=Fabulous.XamarinForms.View;
    using Fabulous.Messenger.PancakeView;
    
    public static partial class AddStickerSetPage
    {
        internal sealed partial class StickerHeaderBuilder : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::Fabulous.SimplerHelpers.DoNotUseModelInsideDependsOn, string, global::Fabulous.ViewElement>
        {
            /// <summary>
            /// Builds a Label element from text alone. The first argument is a marker value the
            /// body never reads, so equal text always yields equal attributes. Font, size, colour
            /// and both alignments are fixed, which means every header drawn this way looks the
            /// same and only its wording changes.
            /// </summary>
            public override global::Fabulous.ViewElement Invoke(global::Fabulous.SimplerHelpers.DoNotUseModelInsideDependsOn _arg5, string text)
            {
                // The capacity of 6 matches the six Add calls that follow, so the builder is sized
                // exactly for this label's attributes.
                var attribs = new global::Fabulous.AttributesBuilder(6);
                attribs.Add<string>(Fabulous.XamarinForms.ViewAttributes.FontFamilyAttribKey, Fonts.mainRegular);
                // Fonts.size turns the plain 17.0 into the FontSize value type that the FontSize
                // key expects; passing a bare double under this key would not match its declared
                // type.
                attribs.Add<global::Fabulous.XamarinForms.InputTypes.FontSize.Value>(Fabulous.XamarinForms.ViewAttributes.FontSizeAttribKey, Fonts.size(17.0));
                // Horizontal and vertical alignment are both Center, so a short header sits in the
                // middle of whatever space the parent layout gives the label.
                attribs.Add<global::Xamarin.Forms.TextAlignment>(Fabulous.XamarinForms.ViewAttributes.HorizontalTextAlignmentAttribKey, global::Xamarin.Forms.TextAlignment.Center);
                attribs.Add<string>(Fabulous.XamarinForms.ViewAttributes.TextAttribKey, text);
                attribs.Add<global::Xamarin.Forms.Color>(Fabulous.XamarinForms.ViewAttributes.TextColorAttribKey, global::Xamarin.Forms.Color.White);
                attribs.Add<global::Xamarin.Forms.TextAlignment>(Fabulous.XamarinForms.ViewAttributes.VerticalTextAlignmentAttribKey, global::Xamarin.Forms.TextAlignment.Center);
                // The label's creation, property updates and keyed updates are delegated to the
                // three helper objects passed here, and the attributes collected above travel with
                // them in the returned element.
                return Fabulous.ViewElement.Create<global::Xamarin.Forms.Label>(new AddStickerSetPage.TextLabelFactory(), new AddStickerSetPage.TextLabelUpdater(), new AddStickerSetPage.TextLabelKeyedNoOp(), attribs);
            }
        }
        
        /// <summary>
        /// Handler closure for the install button. It captures the model and the dispatch function
        /// when the view is built, and on each tap it toggles the set's installed state by sending
        /// the matching message.
        /// </summary>
        [global::System.Serializable]
        internal sealed class InstallToggleHandler : global::Microsoft.FSharp.Core.FSharpFunc<Unit, Unit>
        {
            /// <summary>
            /// Snapshot of the model from the render that created this handler. A newer model is
            /// seen only after the view is rebuilt and a new handler replaces this one.
            /// </summary>
            public AddStickerSetPage.Model model;
            /// <summary>
            /// Message sink into the page's update loop; each tap sends exactly one message through
            /// it.
            /// </summary>
            public global::Microsoft.FSharp.Core.FSharpFunc<AddStickerSetPage.Messages, Unit> dispatch;
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal InstallToggleHandler(AddStickerSetPage.Model model, global::Microsoft.FSharp.Core.FSharpFunc<AddStickerSetPage.Messages, Unit> dispatch) : base()
            {
                this.model = model;
                this.dispatch = dispatch;
            }
            /// <summary>
            /// The unit argument is ignored; only the captured model decides which message is sent.
            /// </summary>
            public override Unit Invoke(Unit unitVar0)
            {
                // Reads the entry for the set being shown; its InstalledDate is the only field
                // consulted.
                MtProto.Api.Scheme.Common.StickerSetEntry item = this.model.stickerSet.setItem;
                // A non-null InstalledDate means the set is already installed. For example, an
                // entry with any date set leads to Uninstall, while an entry whose InstalledDate
                // is null leads to Install.
                if (null != item.InstalledDate)
                {
                    // Returns dispatch's own unit result, so the handler finishes as soon as the
                    // message has been sent.
                    return this.dispatch.Invoke(AddStickerSetPage.Messages.Uninstall);
                }
                else
                {
                    return this.dispatch.Invoke(AddStickerSetPage.Messages.Install);
                }
                
            }
        }
        
        /// <summary>
        /// Factory Fabulous calls whenever it needs a fresh recognizer control; it holds no state,
        /// so every call returns an independent, unconfigured instance.
        /// </summary>
        [global::System.Serializable]
        internal sealed class TapGestureFactory : global::Microsoft.FSharp.Core.FSharpFunc<Unit, global::Xamarin.Forms.TapGestureRecognizer>
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal TapGestureFactory() : base()
            {
            }
            public override global::Xamarin.Forms.TapGestureRecognizer Invoke(Unit unitVar)
            {
                // Properties are left at their defaults here. The updater applies the element's
                // attributes afterwards.
                return new global::Xamarin.Forms.TapGestureRecognizer();
            }
        }
        
        /// <summary>
        /// Update callback for tap recognizers. It passes straight through to the library's
        /// standard diffing routine.
        /// </summary>
        [global::System.Serializable]
        internal sealed class TapGestureUpdater : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::Microsoft.FSharp.Core.FSharpValueOption<global::Fabulous.ViewElement>, global::Fabulous.ViewElement, global::Xamarin.Forms.TapGestureRecognizer, Unit>
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal TapGestureUpdater() : base()
            {
            }
            /// <summary>
            /// prev is ValueNone on the first render and holds the earlier element on later
            /// renders. In the second case only the attributes that differ between prev and curr
            /// need to be pushed onto target.
            /// </summary>
            public override Unit Invoke(global::Microsoft.FSharp.Core.FSharpValueOption<global::Fabulous.ViewElement> prev, global::Fabulous.ViewElement curr, global::Xamarin.Forms.TapGestureRecognizer target)
            {
                global::Fabulous.XamarinForms.ViewBuilders.UpdateTapGestureRecognizer(prev, curr, target);
                // null stands for F# unit; the work is entirely the side effect on target.
                return null;
            }
        }
        
        /// <summary>
        /// Keyed-update callback that does nothing, for elements that need no extra work when a key
        /// is involved.
        /// </summary>
        [global::System.Serializable]
        internal sealed class NoOpKeyedUpdater : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<int, global::Microsoft.FSharp.Core.FSharpValueOption<global::Fabulous.ViewElement>, global::Fabulous.ViewElement, object, Unit>
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal NoOpKeyedUpdater() : base()
            {
            }
            /// <summary>
            /// All four arguments are ignored; returning null (unit) leaves the target untouched.
            /// </summary>
            public override Unit Invoke(int key, global::Microsoft.FSharp.Core.FSharpValueOption<global::Fabulous.ViewElement> prev, global::Fabulous.ViewElement curr, object target)
            {
                return null;
            }
        }
        
        /// <summary>
        /// Setter for the background gradient angle. Like the setters after it, it stores its value
        /// under one key in the builder captured at construction and returns unit.
        /// </summary>
        [global::System.Serializable]
        internal sealed class BackgroundGradientAngleSetter : global::Microsoft.FSharp.Core.FSharpFunc<int, Unit>
        {
            /// <summary>
            /// Shared, caller-owned builder. Invoking the setter mutates it, so the value appears
            /// only in whatever element is later produced from this same builder.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public global::Fabulous.AttributesBuilder attribs;
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal BackgroundGradientAngleSetter(global::Fabulous.AttributesBuilder attribs) : base()
            {
                this.attribs = attribs;
            }
            /// <summary>
            /// The angle is stored as an int, so callers must pass whole numbers; the key's
            /// consumer reads an int.
            /// </summary>
            public override Unit Invoke(int v)
            {
                this.attribs.Add<int>(Fabulous.Messenger.PancakeView.PancakeViewExtensions.backgroundGradientAngleKey, v);
                return null;
            }
        }
        
        /// <summary>
        /// Setter for the background gradient stops, stored as the PancakeView
        /// GradientStopCollection type.
        /// </summary>
        [global::System.Serializable]
        internal sealed class BackgroundGradientStopsSetter : global::Microsoft.FSharp.Core.FSharpFunc<global::Xamarin.Forms.PancakeView.GradientStopCollection, Unit>
        {
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public global::Fabulous.AttributesBuilder attribs;
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal BackgroundGradientStopsSetter(global::Fabulous.AttributesBuilder attribs) : base()
            {
                this.attribs = attribs;
            }
            public override Unit Invoke(global::Xamarin.Forms.PancakeView.GradientStopCollection v)
            {
                // The collection object is stored as given. The element built from this builder
                // carries that same collection reference.
                this.attribs.Add<global::Xamarin.Forms.PancakeView.GradientStopCollection>(Fabulous.Messenger.PancakeView.PancakeViewExtensions.backgroundGradientStopsAttribKey, v);
                return null;
            }
        }
        
        /// <summary>
        /// Setter for the border colour, stored as a Xamarin.Forms Color under the border colour
        /// key.
        /// </summary>
        [global::System.Serializable]
        internal sealed class BorderColorSetter : global::Microsoft.FSharp.Core.FSharpFunc<global::Xamarin.Forms.Color, Unit>
        {
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public global::Fabulous.AttributesBuilder attribs;
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal BorderColorSetter(global::Fabulous.AttributesBuilder attribs) : base()
            {
                this.attribs = attribs;
            }
            public override Unit Invoke(global::Xamarin.Forms.Color v)
            {
                this.attribs.Add<global::Xamarin.Forms.Color>(Fabulous.Messenger.PancakeView.PancakeViewExtensions.borderColorAttribKey, v);
                return null;
            }
        }
        
        /// <summary>
        /// Setter for the border gradient angle. As with the background angle, the value is an int
        /// rather than a double.
        /// </summary>
        [global::System.Serializable]
        internal sealed class BorderGradientAngleSetter : global::Microsoft.FSharp.Core.FSharpFunc<int, Unit>
        {
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public global::Fabulous.AttributesBuilder attribs;
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal BorderGradientAngleSetter(global::Fabulous.AttributesBuilder attribs) : base()
            {
                this.attribs = attribs;
            }
            public override Unit Invoke(int v)
            {
                this.attribs.Add<int>(Fabulous.Messenger.PancakeView.PancakeViewExtensions.borderGradientAngleAttribKey, v);
                return null;
            }
        }
        
        /// <summary>
        /// Setter for the border gradient stops. It is kept separate from the background stops by
        /// using its own key, so the two gradients can differ.
        /// </summary>
        [global::System.Serializable]
        internal sealed class BorderGradientStopsSetter : global::Microsoft.FSharp.Core.FSharpFunc<global::Xamarin.Forms.PancakeView.GradientStopCollection, Unit>
        {
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public global::Fabulous.AttributesBuilder attribs;
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal BorderGradientStopsSetter(global::Fabulous.AttributesBuilder attribs) : base()
            {
                this.attribs = attribs;
            }
            public override Unit Invoke(global::Xamarin.Forms.PancakeView.GradientStopCollection v)
            {
                this.attribs.Add<global::Xamarin.Forms.PancakeView.GradientStopCollection>(Fabulous.Messenger.PancakeView.PancakeViewExtensions.borderGradientStopsAttribKey, v);
                return null;
            }
        }
        
        /// <summary>
        /// Setter for the border dash pattern, stored as the PancakeView DashPattern type.
        /// </summary>
        [global::System.Serializable]
        internal sealed class BorderDashPatternSetter : global::Microsoft.FSharp.Core.FSharpFunc<global::Xamarin.Forms.PancakeView.DashPattern, Unit>
        {
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public global::Fabulous.AttributesBuilder attribs;
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal BorderDashPatternSetter(global::Fabulous.AttributesBuilder attribs) : base()
            {
                this.attribs = attribs;
            }
            public override Unit Invoke(global::Xamarin.Forms.PancakeView.DashPattern v)
            {
                this.attribs.Add<global::Xamarin.Forms.PancakeView.DashPattern>(Fabulous.Messenger.PancakeView.PancakeViewExtensions.borderDashPatternAttribKey, v);
                return null;
            }
        }
        
        /// <summary>
        /// Setter for border thickness. The C# float here is System.Single, unlike the double used
        /// by the offset angle, so the stored type must stay single to match this key.
        /// </summary>
        [global::System.Serializable]
        internal sealed class BorderThicknessSetter : global::Microsoft.FSharp.Core.FSharpFunc<float, Unit>
        {
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public global::Fabulous.AttributesBuilder attribs;
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal BorderThicknessSetter(global::Fabulous.AttributesBuilder attribs) : base()
            {
                this.attribs = attribs;
            }
            public override Unit Invoke(float v)
            {
                // The value is stored as a float, so a double thickness has to be narrowed before
                // this call.
                this.attribs.Add<float>(Fabulous.Messenger.PancakeView.PancakeViewExtensions.borderThicknessAttribKey, v);
                return null;
            }
        }
        
        /// <summary>
        /// Setter for the drop shadow, stored as a PancakeView DropShadow object under the shadow
        /// key.
        /// </summary>
        [global::System.Serializable]
        internal sealed class ShadowSetter : global::Microsoft.FSharp.Core.FSharpFunc<global::Xamarin.Forms.PancakeView.DropShadow, Unit>
        {
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public global::Fabulous.AttributesBuilder attribs;
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal ShadowSetter(global::Fabulous.AttributesBuilder attribs) : base()
            {
                this.attribs = attribs;
            }
            public override Unit Invoke(global::Xamarin.Forms.PancakeView.DropShadow v)
            {
                this.attribs.Add<global::Xamarin.Forms.PancakeView.DropShadow>(Fabulous.Messenger.PancakeView.PancakeViewExtensions.shadowAttribKey, v);
                return null;
            }
        }
        
        /// <summary>
        /// Setter for the offset angle, stored as a double. This is the only setter here whose
        /// numeric value is a double.
        /// </summary>
        [global::System.Serializable]
        internal sealed class OffsetAngleSetter : global::Microsoft.FSharp.Core.FSharpFunc<double, Unit>
        {
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public global::Fabulous.AttributesBuilder attribs;
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal OffsetAngleSetter(global::Fabulous.AttributesBuilder attribs) : base()
            {
                this.attribs = attribs;
            }
            public override Unit Invoke(double v)
            {
                this.attribs.Add<double>(Fabulous.Messenger.PancakeView.PancakeViewExtensions.offsetAngleAttribKey, v);
                return null;
            }
        }
        
        /// <summary>
        /// Setter for the number of sides, stored as an int under the sides key.
        /// </summary>
        [global::System.Serializable]
        internal sealed class SidesSetter : global::Microsoft.FSharp.Core.FSharpFunc<int, Unit>
        {
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public global::Fabulous.AttributesBuilder attribs;
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal SidesSetter(global::Fabulous.AttributesBuilder attribs) : base()
            {
                this.attribs = attribs;
            }
            public override Unit Invoke(int v)
            {
                this.attribs.Add<int>(Fabulous.Messenger.PancakeView.PancakeViewExtensions.sidesAttribKey, v);
                return null;
            }
        }
        
        /// <summary>
        /// Setter for the PancakeView's child. It stores a ViewElement description rather than a
        /// live control, so the child is realised later from that description.
        /// </summary>
        [global::System.Serializable]
        internal sealed class PancakeContentSetter : global::Microsoft.FSharp.Core.FSharpFunc<global::Fabulous.ViewElement, Unit>
        {
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public global::Fabulous.AttributesBuilder attribs;
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal PancakeContentSetter(global::Fabulous.AttributesBuilder attribs) : base()
            {
                this.attribs = attribs;
            }
            public override Unit Invoke(global::Fabulous.ViewElement v)
            {
                // Only the element is recorded here; nothing in this setter creates or attaches a
                // control.
                this.attribs.Add<global::Fabulous.ViewElement>(Fabulous.Messenger.PancakeView.PancakeViewExtensions.pancakeContentAttribKey, v);
                return null;
            }
        }
        
        /// <summary>
        /// Setter for padding, stored as a Xamarin.Forms Thickness under the PancakeView padding
        /// key.
        /// </summary>
        [global::System.Serializable]
        internal sealed class PaddingSetter : global::Microsoft.FSharp.Core.FSharpFunc<global::Xamarin.Forms.Thickness, Unit>
        {
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public global::Fabulous.AttributesBuilder attribs;
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal PaddingSetter(global::Fabulous.AttributesBuilder attribs) : base()
            {
                this.attribs = attribs;
            }
            public override Unit Invoke(global::Xamarin.Forms.Thickness v)
            {
                this.attribs.Add<global::Xamarin.Forms.Thickness>(Fabulous.Messenger.PancakeView.PancakeViewExtensions.paddingAttribKey, v);
                return null;
            }
        }
        
        /// <summary>
        /// Setter for corner radius, stored as a Xamarin.Forms CornerRadius. It is the last of the
        /// setter closures that write into the shared builder.
        /// </summary>
        [global::System.Serializable]
        internal sealed class CornerRadiusSetter : global::Microsoft.FSharp.Core.FSharpFunc<global::Xamarin.Forms.CornerRadius, Unit>
        {
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public global::Fabulous.AttributesBuilder attribs;
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal CornerRadiusSetter(global::Fabulous.AttributesBuilder attribs) : base()
            {
                this.attribs = attribs;
            }
            public override Unit Invoke(global::Xamarin.Forms.CornerRadius v)
            {
                this.attribs.Add<global::Xamarin.Forms.CornerRadius>(Fabulous.Messenger.PancakeView.PancakeViewExtensions.cornerRadiusAttribKey, v);
                return null;
            }
        }
        
        /// <summary>
        /// Factory Fabulous calls to create the PancakeView control itself. It holds no state, so
        /// each call yields a new default view.
        /// </summary>
        [global::System.Serializable]
        internal sealed class PancakeViewFactory : global::Microsoft.FSharp.Core.FSharpFunc<Unit, global::Xamarin.Forms.PancakeView.PancakeView>
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal PancakeViewFactory() : base()
            {
            }
            public override global::Xamarin.Forms.PancakeView.PancakeView Invoke(Unit unitVar0)
            {
                // The new control is returned with default properties; the attributes recorded by
                // the setters are applied afterwards by the matching updater.
                return new global::Xamarin.Forms.PancakeView.PancakeView();
            }
        }
        
        [global::System.Serializable]
        internal sealed partial class PancakeViewUpdater : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::Microsoft.FSharp.Core.FSharpValueOption<global::Fabulous.ViewElement>, global::Fabulous.ViewElement, global::Xamarin.Forms.PancakeView.PancakeView, Unit>
        {
            /// <summary>
            /// Holds no fields, so every instance of this updater behaves the same and one instance
            /// can serve every PancakeView element.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal PancakeViewUpdater() : base()
            {
            }
        }
    }
}

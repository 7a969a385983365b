/*
 * Builds the Fabulous view element for the invite-link section of the communication profile page,
 * and defines the factory, updater and attach functions used to create and patch Xamarin.Forms
 * controls. showLink reads the optional invite link from the model and returns a two-row Grid: a
 * caption label, then a bold link label whose tap gesture sends messages through dispatch. The
 * grid is hidden when there is no link. The updater classes copy attribute values from a new
 * ViewElement onto an existing control, comparing against the previous element so that unchanged
 * values are not written again. The attacher classes take no action.
 */
namespace Messenger.CommunicationProfile.Profile
{
	using System;
	using System.Diagnostics;
	using Microsoft.FSharp.Core;
	using global::Xamarin.Forms;
	using global::Xamarin.Forms.Maps;
	using Fabulous;
	using Fabulous.XamarinForms;
	using Messenger.Xamarin.Effects;
	
	using global::Messenger;
	
	
	public static partial class CommunicationProfilePage
	{
		public static partial class View
		{
			/// <summary>
			/// Takes model and dispatch as two separate arguments and returns a Grid ViewElement
			/// without touching any live control. Each AttributesBuilder is created with a capacity
			/// equal to the number of Add calls that follow it. If an attribute is added or
			/// removed, the matching capacity number should change with it.
			/// </summary>
			[Microsoft.FSharp.Core.CompilationArgumentCounts(new int[] { 1, 1 })]
			public static Fabulous.ViewElement showLink(Model model, Microsoft.FSharp.Core.FSharpFunc<Message, Microsoft.FSharp.Core.Unit> dispatch)
			{
				// An F# option whose None case is null; the same value drives both the link
				// label's text and the grid's visibility below.
				Microsoft.FSharp.Core.FSharpOption<string> inviteLink = model.InviteLink;
				Microsoft.FSharp.Collections.FSharpList<Fabulous.ViewElement> children;
				// Localized caption text shown in the first row above the link itself.
				string str = global::Localization.Resources.CommunicationProfilePage_InviteLink;
				Fabulous.XamarinForms.InputTypes.FontSize.Value value = Fonts.size(14.0);
				global::Xamarin.Forms.LayoutOptions horizontalOptions = global::Xamarin.Forms.LayoutOptions.Start;
				global::Xamarin.Forms.Color textColor;
				global::Xamarin.Forms.Color color = global::Xamarin.Forms.Color.Black;
				global::Xamarin.Forms.Color platformColor;
				// Android gets the palette colour basic_dark06 for the caption; every other
				// platform keeps plain black.
				if (Runtime.isAndroid)
				{
					platformColor = Colors.basic_dark06;
				}
				else
				{
					platformColor = color;
				}
				// textColor now holds the platform colour, which is valid only for the caption; it
				// is overwritten further down before the link label is built.
				textColor = platformColor;
				global::Xamarin.Forms.LayoutOptions center = global::Xamarin.Forms.LayoutOptions.Center;
				Fabulous.AttributesBuilder builder;
				Fabulous.AttributesBuilder builder0;
				// Capacity 5 matches the five attributes added to this builder: horizontal and
				// vertical options, font size, text and text colour.
				Fabulous.AttributesBuilder builder1 = new Fabulous.AttributesBuilder(5);
				builder1.Add<global::Xamarin.Forms.LayoutOptions>(Fabulous.XamarinForms.ViewAttributes.HorizontalOptionsAttribKey, horizontalOptions);
				builder1.Add<global::Xamarin.Forms.LayoutOptions>(Fabulous.XamarinForms.ViewAttributes.VerticalOptionsAttribKey, center);
				builder0 = builder1;
				builder0.Add<Fabulous.XamarinForms.InputTypes.FontSize.Value>(Fabulous.XamarinForms.ViewAttributes.FontSizeAttribKey, value);
				builder0.Add<string>(Fabulous.XamarinForms.ViewAttributes.TextAttribKey, str);
				builder0.Add<global::Xamarin.Forms.Color>(Fabulous.XamarinForms.ViewAttributes.TextColorAttribKey, textColor);
				builder = builder0;
				// The caption sits at column 0, row 0; Column and Row are set with WithAttribute
				// after Create because they are grid-placement attributes rather than Label
				// attributes.
				Fabulous.ViewElement captionLabel = Fabulous.ViewElement.Create<global::Xamarin.Forms.Label>(new CommunicationProfilePage.View.InviteLabelFactory(), new CommunicationProfilePage.View.InviteLabelUpdater(), new CommunicationProfilePage.View.InviteLabelNoOp(), builder).WithAttribute<int>(Fabulous.XamarinForms.ViewAttributes.ColumnAttribKey, 0).WithAttribute<int>(Fabulous.XamarinForms.ViewAttributes.RowAttribKey, 0);
				// When the model has no link, the label text falls back to an empty string, though
				// the grid is hidden in that case anyway.
				str = Microsoft.FSharp.Core.OptionModule.DefaultValue<string>("", inviteLink);
				value = Fonts.size(19.0);
				Microsoft.FSharp.Collections.FSharpList<Fabulous.ViewElement> gestureRecognizers;
				// The tap command is built from dispatch, so tapping the link sends a message back
				// into the update loop.
				Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.Unit> tapCommand = new CommunicationProfilePage.View.DispatchCommand(dispatch);
				// Capacity 1: the tap recognizer carries only its Command attribute.
				builder0 = new Fabulous.AttributesBuilder(1);
				builder0.Add<Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.Unit>>(Fabulous.XamarinForms.ViewAttributes.CommandAttribKey, tapCommand);
				builder = builder0;
				// A one-element list holding the single tap recognizer for the link label.
				gestureRecognizers = Microsoft.FSharp.Collections.FSharpList<Fabulous.ViewElement>.Cons(Fabulous.ViewElement.Create<global::Xamarin.Forms.TapGestureRecognizer>(new CommunicationProfilePage.View.TapRecognizerFactory(), new CommunicationProfilePage.View.TapRecognizerUpdater(), new CommunicationProfilePage.View.TapRecognizerNoOp(), builder), Microsoft.FSharp.Collections.FSharpList<Fabulous.ViewElement>.Empty);
				// The shared locals are reassigned for the link label; textColor in particular
				// must be reset, or on Android the link would inherit the caption's dark colour
				// instead of black.
				horizontalOptions = global::Xamarin.Forms.LayoutOptions.Start;
				textColor = global::Xamarin.Forms.Color.Black;
				center = global::Xamarin.Forms.LayoutOptions.Center;
				// Capacity 8 covers the gesture recognizers, both layout options, bold font, font
				// size, line-break mode, text and text colour.
				builder1 = new Fabulous.AttributesBuilder(8);
				// The attribute stores an array, so the F# list is converted with
				// ArrayModule.OfList.
				builder1.Add<Fabulous.ViewElement[]>(Fabulous.XamarinForms.ViewAttributes.GestureRecognizersAttribKey, Microsoft.FSharp.Collections.ArrayModule.OfList<Fabulous.ViewElement>(gestureRecognizers));
				builder1.Add<global::Xamarin.Forms.LayoutOptions>(Fabulous.XamarinForms.ViewAttributes.HorizontalOptionsAttribKey, horizontalOptions);
				builder1.Add<global::Xamarin.Forms.LayoutOptions>(Fabulous.XamarinForms.ViewAttributes.VerticalOptionsAttribKey, center);
				builder0 = builder1;
				builder0.Add<global::Xamarin.Forms.FontAttributes>(Fabulous.XamarinForms.ViewAttributes.FontAttributesAttribKey, global::Xamarin.Forms.FontAttributes.Bold);
				builder0.Add<Fabulous.XamarinForms.InputTypes.FontSize.Value>(Fabulous.XamarinForms.ViewAttributes.FontSizeAttribKey, value);
				// A link too long for the available width is cut at its end with an ellipsis
				// instead of wrapping onto more lines.
				builder0.Add<global::Xamarin.Forms.LineBreakMode>(Fabulous.XamarinForms.ViewAttributes.LineBreakModeAttribKey, global::Xamarin.Forms.LineBreakMode.TailTruncation);
				builder0.Add<string>(Fabulous.XamarinForms.ViewAttributes.TextAttribKey, str);
				builder0.Add<global::Xamarin.Forms.Color>(Fabulous.XamarinForms.ViewAttributes.TextColorAttribKey, textColor);
				builder = builder0;
				// Child order is caption first, then link; the link label is placed in column 0,
				// row 1.
				children = Microsoft.FSharp.Collections.FSharpList<Fabulous.ViewElement>.Cons(captionLabel, Microsoft.FSharp.Collections.FSharpList<Fabulous.ViewElement>.Cons(Fabulous.ViewElement.Create<global::Xamarin.Forms.Label>(new CommunicationProfilePage.View.DescriptionLabelFactory(), new CommunicationProfilePage.View.DescriptionLabelUpdater(), new CommunicationProfilePage.View.DescriptionLabelNoOp(), builder).WithAttribute<int>(Fabulous.XamarinForms.ViewAttributes.ColumnAttribKey, 0).WithAttribute<int>(Fabulous.XamarinForms.ViewAttributes.RowAttribKey, 1), Microsoft.FSharp.Collections.FSharpList<Fabulous.ViewElement>.Empty));
				// Column 0 takes all remaining width (Star) and column 1 is sized to content
				// (Auto); both children sit in column 0, so column 1 holds nothing here.
				Microsoft.FSharp.Collections.FSharpList<Fabulous.XamarinForms.InputTypes.Dimension> fsharpList = Microsoft.FSharp.Collections.FSharpList<Fabulous.XamarinForms.InputTypes.Dimension>.Cons(Fabulous.XamarinForms.InputTypes.Dimension.Star, Microsoft.FSharp.Collections.FSharpList<Fabulous.XamarinForms.InputTypes.Dimension>.Cons(Fabulous.XamarinForms.InputTypes.Dimension.Auto, Microsoft.FSharp.Collections.FSharpList<Fabulous.XamarinForms.InputTypes.Dimension>.Empty));
				// FSharpOption None is null, so the whole section shows only when the model
				// carries Some link, even if that link is an empty string.
				bool isVisible = inviteLink != null;
				global::Xamarin.Forms.Thickness fThickness = new global::Xamarin.Forms.Thickness(0.0);
				// Two rows, each sized to its label's content.
				Microsoft.FSharp.Collections.FSharpList<Fabulous.XamarinForms.InputTypes.Dimension> fsharpList0 = Microsoft.FSharp.Collections.FSharpList<Fabulous.XamarinForms.InputTypes.Dimension>.Cons(Fabulous.XamarinForms.InputTypes.Dimension.Auto, Microsoft.FSharp.Collections.FSharpList<Fabulous.XamarinForms.InputTypes.Dimension>.Cons(Fabulous.XamarinForms.InputTypes.Dimension.Auto, Microsoft.FSharp.Collections.FSharpList<Fabulous.XamarinForms.InputTypes.Dimension>.Empty));
				Fabulous.AttributesBuilder gridAttributes;
				// Capacity 6 matches the six grid attributes added next: visibility, padding,
				// column definitions, column spacing, row definitions and children.
				int cachedCount = 6;
				int capacity = cachedCount;
				Fabulous.AttributesBuilder initialBuilder = new Fabulous.AttributesBuilder(capacity);
				builder = initialBuilder;
				builder.Add<bool>(Fabulous.XamarinForms.ViewAttributes.IsVisibleAttribKey, isVisible);
				builder1 = builder;
				// Zero padding and, below, zero column spacing keep the labels flush with the grid
				// edges.
				builder1.Add<global::Xamarin.Forms.Thickness>(Fabulous.XamarinForms.ViewAttributes.PaddingAttribKey, fThickness);
				builder0 = builder1;
				builder0.Add<Fabulous.XamarinForms.InputTypes.Dimension[]>(Fabulous.XamarinForms.ViewAttributes.ColumnDefinitionsAttribKey, Microsoft.FSharp.Collections.ArrayModule.OfList<Fabulous.XamarinForms.InputTypes.Dimension>(fsharpList));
				builder0.Add<double>(Fabulous.XamarinForms.ViewAttributes.ColumnSpacingAttribKey, 0.0);
				builder0.Add<Fabulous.XamarinForms.InputTypes.Dimension[]>(Fabulous.XamarinForms.ViewAttributes.RowDefinitionsAttribKey, Microsoft.FSharp.Collections.ArrayModule.OfList<Fabulous.XamarinForms.InputTypes.Dimension>(fsharpList0));
				builder0.Add<Fabulous.ViewElement[]>(Fabulous.XamarinForms.ViewAttributes.ChildrenAttribKey, Microsoft.FSharp.Collections.ArrayModule.OfList<Fabulous.ViewElement>(children));
				gridAttributes = builder0;
				// The grid element is only a description; Fabulous uses the factory, updater and
				// no-op objects passed here to create or patch the actual Grid when it renders.
				return Fabulous.ViewElement.Create<global::Xamarin.Forms.Grid>(new CommunicationProfilePage.View.PageGridFactory(), new CommunicationProfilePage.View.PageGridUpdater(), new CommunicationProfilePage.View.PageGridNoOp(), gridAttributes);
			}
			
			/// <summary>
			/// Factory function that ignores its unit argument and creates a new, unconfigured
			/// Label each time it is called.
			/// </summary>
			[global::System.Serializable]
			internal sealed class LabelCreator : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, global::Xamarin.Forms.Label>
			{
				[global::System.Diagnostics.DebuggerNonUserCode]
				internal LabelCreator() { }
				
				public override global::Xamarin.Forms.Label Invoke(Microsoft.FSharp.Core.Unit unitVar)
				{
					return new global::Xamarin.Forms.Label();
				}
			}
			
			/// <summary>
			/// Patches an existing Label by delegating to Fabulous's UpdateLabel with the previous
			/// element (ValueNone on first render), the current element and the target control.
			/// </summary>
			[global::System.Serializable]
			internal sealed class LabelUpdater : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<Microsoft.FSharp.Core.FSharpValueOption<Fabulous.ViewElement>, Fabulous.ViewElement, global::Xamarin.Forms.Label, Microsoft.FSharp.Core.Unit>
			{
				[global::System.Diagnostics.DebuggerNonUserCode]
				internal LabelUpdater() { }
				
				/// <summary>
				/// Returns null, which is how the F# Unit value is represented.
				/// </summary>
				public override Microsoft.FSharp.Core.Unit Invoke(Microsoft.FSharp.Core.FSharpValueOption<Fabulous.ViewElement> prev, Fabulous.ViewElement curr, global::Xamarin.Forms.Label target)
				{
					Fabulous.XamarinForms.ViewBuilders.UpdateLabel(prev, curr, target);
					return null;
				}
			}
			
			/// <summary>
			/// Attach function with the key, previous, current and target parameters; it ignores
			/// all of them and returns Unit.
			/// </summary>
			[global::System.Serializable]
			internal sealed class LabelAttacher : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<int, Microsoft.FSharp.Core.FSharpValueOption<Fabulous.ViewElement>, Fabulous.ViewElement, object, Microsoft.FSharp.Core.Unit>
			{
				[global::System.Diagnostics.DebuggerNonUserCode]
				internal LabelAttacher() { }
				
				public override Microsoft.FSharp.Core.Unit Invoke(int key, Microsoft.FSharp.Core.FSharpValueOption<Fabulous.ViewElement> prev, Fabulous.ViewElement curr, object target)
				{
					return null;
				}
			}
			
			/// <summary>
			/// Factory function that creates a new, empty Frame on each call.
			/// </summary>
			[global::System.Serializable]
			internal sealed class FrameCreator : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, global::Xamarin.Forms.Frame>
			{
				[global::System.Diagnostics.DebuggerNonUserCode]
				internal FrameCreator() { }
				
				public override global::Xamarin.Forms.Frame Invoke(Microsoft.FSharp.Core.Unit unitVar)
				{
					return new global::Xamarin.Forms.Frame();
				}
			}
			
			/// <summary>
			/// Patches a Frame by passing previous and current elements to Fabulous's UpdateFrame.
			/// </summary>
			[global::System.Serializable]
			internal sealed class FrameUpdater : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<Microsoft.FSharp.Core.FSharpValueOption<Fabulous.ViewElement>, Fabulous.ViewElement, global::Xamarin.Forms.Frame, Microsoft.FSharp.Core.Unit>
			{
				[global::System.Diagnostics.DebuggerNonUserCode]
				internal FrameUpdater() { }
				
				public override Microsoft.FSharp.Core.Unit Invoke(Microsoft.FSharp.Core.FSharpValueOption<Fabulous.ViewElement> prev, Fabulous.ViewElement curr, global::Xamarin.Forms.Frame target)
				{
					Fabulous.XamarinForms.ViewBuilders.UpdateFrame(prev, curr, target);
					return null;
				}
			}
			
			/// <summary>
			/// Attach function for Frame; it ignores its arguments and returns Unit.
			/// </summary>
			[global::System.Serializable]
			internal sealed class FrameAttacher : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<int, Microsoft.FSharp.Core.FSharpValueOption<Fabulous.ViewElement>, Fabulous.ViewElement, object, Microsoft.FSharp.Core.Unit>
			{
				[global::System.Diagnostics.DebuggerNonUserCode]
				internal FrameAttacher() { }
				
				public override Microsoft.FSharp.Core.Unit Invoke(int key, Microsoft.FSharp.Core.FSharpValueOption<Fabulous.ViewElement> prev, Fabulous.ViewElement curr, object target)
				{
					return null;
				}
			}
			
			/// <summary>
			/// Creates a new Label on each call, the same as LabelCreator.
			/// </summary>
			[global::System.Serializable]
			internal sealed class CaptionLabelCreator : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, global::Xamarin.Forms.Label>
			{
				[global::System.Diagnostics.DebuggerNonUserCode]
				internal CaptionLabelCreator() { }
				
				public override global::Xamarin.Forms.Label Invoke(Microsoft.FSharp.Core.Unit unitVar)
				{
					return new global::Xamarin.Forms.Label();
				}
			}
			
			/// <summary>
			/// Patches a Label through UpdateLabel, the same as LabelUpdater.
			/// </summary>
			[global::System.Serializable]
			internal sealed class CaptionLabelUpdater : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<Microsoft.FSharp.Core.FSharpValueOption<Fabulous.ViewElement>, Fabulous.ViewElement, global::Xamarin.Forms.Label, Microsoft.FSharp.Core.Unit>
			{
				[global::System.Diagnostics.DebuggerNonUserCode]
				internal CaptionLabelUpdater() { }
				
				public override Microsoft.FSharp.Core.Unit Invoke(Microsoft.FSharp.Core.FSharpValueOption<Fabulous.ViewElement> prev, Fabulous.ViewElement curr, global::Xamarin.Forms.Label target)
				{
					Fabulous.XamarinForms.ViewBuilders.UpdateLabel(prev, curr, target);
					return null;
				}
			}
			
			/// <summary>
			/// Attach function that ignores its arguments and returns Unit.
			/// </summary>
			[global::System.Serializable]
			internal sealed class CaptionLabelAttacher : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<int, Microsoft.FSharp.Core.FSharpValueOption<Fabulous.ViewElement>, Fabulous.ViewElement, object, Microsoft.FSharp.Core.Unit>
			{
				[global::System.Diagnostics.DebuggerNonUserCode]
				internal CaptionLabelAttacher() { }
				
				public override Microsoft.FSharp.Core.Unit Invoke(int key, Microsoft.FSharp.Core.FSharpValueOption<Fabulous.ViewElement> prev, Fabulous.ViewElement curr, object target)
				{
					return null;
				}
			}
			
			/// <summary>
			/// Holds a gesture-recognizer list so that it can be used later when Invoke runs.
			/// </summary>
			[global::System.Serializable]
			[global::System.Runtime.InteropServices.StructLayout(global::System.Runtime.InteropServices.LayoutKind.Auto, CharSet = global::System.Runtime.InteropServices.CharSet.Auto)]
			[global::System.Runtime.CompilerServices.SpecialName]
			[Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Closure)]
			internal sealed class ClickHandler
			{
				/// <summary>
				/// The list captured at construction and passed unchanged to ApplyCommandAttributes
				/// on each Invoke.
				/// </summary>
				public Microsoft.FSharp.Collections.FSharpList<Fabulous.ViewElement> gestureRecognizers;
				
				public ClickHandler(Microsoft.FSharp.Collections.FSharpList<Fabulous.ViewElement> gestureRecognizers)
				{
					this.gestureRecognizers = gestureRecognizers;
				}
				
				internal void Invoke()
				{
					// Passes the stored list with a null second argument; the outcome depends
					// entirely on ApplyCommandAttributes.
					CommunicationProfilePage.View.ApplyCommandAttributes(gestureRecognizers, null);
				}
			}
			
			/// <summary>
			/// Factory function that creates a fresh ClickEffectRouter on each call, with no
			/// commands set.
			/// </summary>
			[global::System.Serializable]
			internal sealed class ClickEffectRouterCreator : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, Messenger.Xamarin.Effects.ClickEffectRouter>
			{
				[global::System.Diagnostics.DebuggerNonUserCode]
				internal ClickEffectRouterCreator() { }
				
				public override Messenger.Xamarin.Effects.ClickEffectRouter Invoke(Microsoft.FSharp.Core.Unit unitVar0)
				{
					return new Messenger.Xamarin.Effects.ClickEffectRouter();
				}
			}
			
			/// <summary>
			/// Diffs seven click-effect attributes between the previous and current element and
			/// writes only the ones that changed onto the router. The same rule is applied to each
			/// attribute in turn. If both values exist and are equal, nothing is written. If the
			/// new value is missing but the old one existed, the property is reset to null.
			/// Otherwise the new value is assigned. For example, previous ClickCommand a with
			/// current ClickCommand b sets b; a with nothing sets null; nothing with nothing leaves
			/// the router untouched.
			/// </summary>
			[global::System.Serializable]
			internal sealed class ClickEffectRouterUpdater : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<Microsoft.FSharp.Core.FSharpValueOption<Fabulous.ViewElement>, Fabulous.ViewElement, Messenger.Xamarin.Effects.ClickEffectRouter, Microsoft.FSharp.Core.Unit>
			{
				[global::System.Diagnostics.DebuggerNonUserCode]
				internal ClickEffectRouterUpdater() { }
				
				public override Microsoft.FSharp.Core.Unit Invoke(Microsoft.FSharp.Core.FSharpValueOption<Fabulous.ViewElement> prevOpt, Fabulous.ViewElement source, Messenger.Xamarin.Effects.ClickEffectRouter target)
				{
					// Kept as null, which is F# None, so every DefaultArg call below yields its
					// fallback of null.
					Microsoft.FSharp.Core.FSharpOption<System.Action> fsharpOption = null;
					Microsoft.FSharp.Core.FSharpValueOption<System.Action> fsharpValueOption;
					// Tag 1 is ValueSome. On first render prevOpt is ValueNone, so every old value
					// counts as absent and any value present in source is assigned.
					if (prevOpt.Tag == 1)
					{
						fsharpValueOption = prevOpt.Item.TryGetAttributeKeyed<System.Action>(Fabulous.Messenger.Effects.ClickEffect.ClickEffectExtension.ClickCommand);
					}
					else
					{
						fsharpValueOption = Microsoft.FSharp.Core.FSharpValueOption<System.Action>.ValueNone;
					}
					Microsoft.FSharp.Core.FSharpValueOption<System.Action> fsharpValueOption0 = fsharpValueOption;
					// The value the router should now carry for the tap command, or ValueNone if
					// the new element omits it.
					Microsoft.FSharp.Core.FSharpValueOption<System.Action> fsharpValueOption1 = source.TryGetAttributeKeyed<System.Action>(Fabulous.Messenger.Effects.ClickEffect.ClickEffectExtension.ClickCommand);
					// Delegates are compared through F# generic equality. When the same action is
					// supplied again, the property is not rewritten.
					if (fsharpValueOption0.Tag == 1 && fsharpValueOption1.Tag == 1 && Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityIntrinsic<System.Action>(fsharpValueOption0.Item, fsharpValueOption1.Item))
					{
						
					}
					else if (fsharpValueOption1.Tag == 0)
					{
						// A reset happens only when the previous element had a value;
						// absent-to-absent causes no write.
						if (fsharpValueOption0.Tag != 0)
						{
							// Resets the tap command to null, because fsharpOption is None.
							target.ClickCommand = Microsoft.FSharp.Core.Operators.DefaultArg<System.Action>(fsharpOption, (System.Action)null);
						}
					}
					else
					{
						// New or changed tap command: the router takes the current element's
						// delegate.
						target.ClickCommand = fsharpValueOption1.Item;
					}
					// Repeats the same three-way diff for the long-press command.
					fsharpOption = null;
					Microsoft.FSharp.Core.FSharpValueOption<System.Action> fsharpValueOption2;
					if (prevOpt.Tag == 1)
					{
						// Old long-press command, or ValueNone when there is no previous element.
						fsharpValueOption2 = prevOpt.Item.TryGetAttributeKeyed<System.Action>(Fabulous.Messenger.Effects.ClickEffect.ClickEffectExtension.LongPressedCommand);
					}
					else
					{
						fsharpValueOption2 = Microsoft.FSharp.Core.FSharpValueOption<System.Action>.ValueNone;
					}
					fsharpValueOption0 = fsharpValueOption2;
					fsharpValueOption1 = source.TryGetAttributeKeyed<System.Action>(Fabulous.Messenger.Effects.ClickEffect.ClickEffectExtension.LongPressedCommand);
					// An identical long-press delegate on both sides leaves the router as it is.
					if (fsharpValueOption0.Tag == 1 && fsharpValueOption1.Tag == 1 && Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityIntrinsic<System.Action>(fsharpValueOption0.Item, fsharpValueOption1.Item))
					{
						
					}
					else if (fsharpValueOption1.Tag == 0)
					{
						if (fsharpValueOption0.Tag != 0)
						{
							// Long-press command removed from the element: the router's property
							// is cleared to null.
							target.LongPressedCommand = Microsoft.FSharp.Core.Operators.DefaultArg<System.Action>(fsharpOption, (System.Action)null);
						}
					}
					else
					{
						// New or changed long-press command is assigned.
						target.LongPressedCommand = fsharpValueOption1.Item;
					}
					fsharpOption = null;
					Microsoft.FSharp.Core.FSharpValueOption<System.Action> fsharpValueOption3;
					if (prevOpt.Tag == 1)
					{
						// Old press-started command, read the same way as the two before it.
						fsharpValueOption3 = prevOpt.Item.TryGetAttributeKeyed<System.Action>(Fabulous.Messenger.Effects.ClickEffect.ClickEffectExtension.PressStartedCommand);
					}
					else
					{
						fsharpValueOption3 = Microsoft.FSharp.Core.FSharpValueOption<System.Action>.ValueNone;
					}
					fsharpValueOption0 = fsharpValueOption3;
					fsharpValueOption1 = source.TryGetAttributeKeyed<System.Action>(Fabulous.Messenger.Effects.ClickEffect.ClickEffectExtension.PressStartedCommand);
					// Equal press-started delegates skip the write.
					if (fsharpValueOption0.Tag == 1 && fsharpValueOption1.Tag == 1 && Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityIntrinsic<System.Action>(fsharpValueOption0.Item, fsharpValueOption1.Item))
					{
						
					}
					else if (fsharpValueOption1.Tag == 0)
					{
						if (fsharpValueOption0.Tag != 0)
						{
							// Press-started command removed: cleared to null.
							target.PressStartedCommand = Microsoft.FSharp.Core.Operators.DefaultArg<System.Action>(fsharpOption, (System.Action)null);
						}
					}
					else
					{
						// New or changed press-started command is assigned.
						target.PressStartedCommand = fsharpValueOption1.Item;
					}
					fsharpOption = null;
					Microsoft.FSharp.Core.FSharpValueOption<System.Action> fsharpValueOption4;
					if (prevOpt.Tag == 1)
					{
						// Old press-released command from the previous element, if any.
						fsharpValueOption4 = prevOpt.Item.TryGetAttributeKeyed<System.Action>(Fabulous.Messenger.Effects.ClickEffect.ClickEffectExtension.PressReleasedCommand);
					}
					else
					{
						fsharpValueOption4 = Microsoft.FSharp.Core.FSharpValueOption<System.Action>.ValueNone;
					}
					fsharpValueOption0 = fsharpValueOption4;
					fsharpValueOption1 = source.TryGetAttributeKeyed<System.Action>(Fabulous.Messenger.Effects.ClickEffect.ClickEffectExtension.PressReleasedCommand);
					// Equal press-released delegates skip the write.
					if (fsharpValueOption0.Tag == 1 && fsharpValueOption1.Tag == 1 && Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityIntrinsic<System.Action>(fsharpValueOption0.Item, fsharpValueOption1.Item))
					{
						
					}
					else if (fsharpValueOption1.Tag == 0)
					{
						if (fsharpValueOption0.Tag != 0)
						{
							// Press-released command removed: cleared to null.
							target.PressReleasedCommand = Microsoft.FSharp.Core.Operators.DefaultArg<System.Action>(fsharpOption, (System.Action)null);
						}
					}
					else
					{
						// New or changed press-released command is assigned.
						target.PressReleasedCommand = fsharpValueOption1.Item;
					}
					fsharpOption = null;
					Microsoft.FSharp.Core.FSharpValueOption<System.Action> fsharpValueOption5;
					if (prevOpt.Tag == 1)
					{
						// Old swipe-up command from the previous element, if any.
						fsharpValueOption5 = prevOpt.Item.TryGetAttributeKeyed<System.Action>(Fabulous.Messenger.Effects.ClickEffect.ClickEffectExtension.SwipeUpCommand);
					}
					else
					{
						fsharpValueOption5 = Microsoft.FSharp.Core.FSharpValueOption<System.Action>.ValueNone;
					}
					fsharpValueOption0 = fsharpValueOption5;
					fsharpValueOption1 = source.TryGetAttributeKeyed<System.Action>(Fabulous.Messenger.Effects.ClickEffect.ClickEffectExtension.SwipeUpCommand);
					// Equal swipe-up delegates skip the write.
					if (fsharpValueOption0.Tag == 1 && fsharpValueOption1.Tag == 1 && Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityIntrinsic<System.Action>(fsharpValueOption0.Item, fsharpValueOption1.Item))
					{
						
					}
					else if (fsharpValueOption1.Tag == 0)
					{
						if (fsharpValueOption0.Tag != 0)
						{
							// Swipe-up command removed: cleared to null.
							target.SwipeUpCommand = Microsoft.FSharp.Core.Operators.DefaultArg<System.Action>(fsharpOption, (System.Action)null);
						}
					}
					else
					{
						// New or changed swipe-up command is assigned.
						target.SwipeUpCommand = fsharpValueOption1.Item;
					}
					fsharpOption = null;
					Microsoft.FSharp.Core.FSharpValueOption<System.Action> fsharpValueOption6;
					if (prevOpt.Tag == 1)
					{
						// Old swipe-left command from the previous element, if any.
						fsharpValueOption6 = prevOpt.Item.TryGetAttributeKeyed<System.Action>(Fabulous.Messenger.Effects.ClickEffect.ClickEffectExtension.SwipeLeftCommand);
					}
					else
					{
						fsharpValueOption6 = Microsoft.FSharp.Core.FSharpValueOption<System.Action>.ValueNone;
					}
					fsharpValueOption0 = fsharpValueOption6;
					fsharpValueOption1 = source.TryGetAttributeKeyed<System.Action>(Fabulous.Messenger.Effects.ClickEffect.ClickEffectExtension.SwipeLeftCommand);
					// Equal swipe-left delegates skip the write.
					if (fsharpValueOption0.Tag == 1 && fsharpValueOption1.Tag == 1 && Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityIntrinsic<System.Action>(fsharpValueOption0.Item, fsharpValueOption1.Item))
					{
						
					}
					else if (fsharpValueOption1.Tag == 0)
					{
						if (fsharpValueOption0.Tag != 0)
						{
							// Swipe-left command removed: cleared to null.
							target.SwipeLeftCommand = Microsoft.FSharp.Core.Operators.DefaultArg<System.Action>(fsharpOption, (System.Action)null);
						}
					}
					else
					{
						// New or changed swipe-left command is assigned.
						target.SwipeLeftCommand = fsharpValueOption1.Item;
					}
					// The duration attribute is itself an FSharpOption<double>, so this fallback
					// holder is an option of an option; being null, its fallback is a null inner
					// option, meaning None.
					Microsoft.FSharp.Core.FSharpOption<Microsoft.FSharp.Core.FSharpOption<double>> fsharpOption0 = null;
					Microsoft.FSharp.Core.FSharpValueOption<Microsoft.FSharp.Core.FSharpOption<double>> fsharpValueOption7;
					if (prevOpt.Tag == 1)
					{
						// Old iOS long-press minimum duration, or ValueNone when there is no
						// previous element.
						fsharpValueOption7 = prevOpt.Item.TryGetAttributeKeyed<Microsoft.FSharp.Core.FSharpOption<double>>(Fabulous.Messenger.Effects.ClickEffect.ClickEffectExtension.LongPressMinimumDurationiOS);
					}
					else
					{
						fsharpValueOption7 = Microsoft.FSharp.Core.FSharpValueOption<Microsoft.FSharp.Core.FSharpOption<double>>.ValueNone;
					}
					Microsoft.FSharp.Core.FSharpValueOption<Microsoft.FSharp.Core.FSharpOption<double>> fsharpValueOption8 = fsharpValueOption7;
					Microsoft.FSharp.Core.FSharpValueOption<Microsoft.FSharp.Core.FSharpOption<double>> fsharpValueOption9 = source.TryGetAttributeKeyed<Microsoft.FSharp.Core.FSharpOption<double>>(Fabulous.Messenger.Effects.ClickEffect.ClickEffectExtension.LongPressMinimumDurationiOS);
					// The duration is the last attribute diffed, so each branch from here on
					// returns instead of falling through. Equal options, for example Some 0.5 on
					// both sides, leave the router untouched.
					if (fsharpValueOption8.Tag == 1 && fsharpValueOption9.Tag == 1 && Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityIntrinsic<Microsoft.FSharp.Core.FSharpOption<double>>(fsharpValueOption8.Item, fsharpValueOption9.Item))
					{
						return null;
					}
					if (fsharpValueOption9.Tag == 0)
					{
						// The duration attribute was removed: LongPressMinimumDuration is reset to
						// None (null) only if it had been set before.
						if (fsharpValueOption8.Tag != 0)
						{
							target.LongPressMinimumDuration = Microsoft.FSharp.Core.Operators.DefaultArg<Microsoft.FSharp.Core.FSharpOption<double>>(fsharpOption0, (Microsoft.FSharp.Core.FSharpOption<double>)null);
						}
						return null;
					}
					// New or changed duration, including an explicit None carried by the
					// attribute, is copied onto the router.
					target.LongPressMinimumDuration = fsharpValueOption9.Item;
					return null;
				}
			}
			
			/// <summary>
			/// Factory function that creates a new, empty StackLayout on each call.
			/// </summary>
			[global::System.Serializable]
			internal sealed class StackLayoutCreator : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, global::Xamarin.Forms.StackLayout>
			{
				[global::System.Diagnostics.DebuggerNonUserCode]
				internal StackLayoutCreator() { }
				
				public override global::Xamarin.Forms.StackLayout Invoke(Microsoft.FSharp.Core.Unit unitVar)
				{
					return new global::Xamarin.Forms.StackLayout();
				}
			}
			
			/// <summary>
			/// Patches a StackLayout from the previous and current elements.
			/// </summary>
			[global::System.Serializable]
			internal sealed class StackLayoutUpdater : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<Microsoft.FSharp.Core.FSharpValueOption<Fabulous.ViewElement>, Fabulous.ViewElement, global::Xamarin.Forms.StackLayout, Microsoft.FSharp.Core.Unit>
			{
				[global::System.Diagnostics.DebuggerNonUserCode]
				internal StackLayoutUpdater() { }
				
				public override Microsoft.FSharp.Core.Unit Invoke(Microsoft.FSharp.Core.FSharpValueOption<Fabulous.ViewElement> prev, Fabulous.ViewElement curr, global::Xamarin.Forms.StackLayout target)
				{
					// All property diffing for the stack layout, including its children, is
					// delegated to Fabulous's UpdateStackLayout.
					Fabulous.XamarinForms.ViewBuilders.UpdateStackLayout(prev, curr, target);
					return null;
				}
			}
		}
	}
}

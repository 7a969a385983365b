/*
 * Supplies the F# closures that a Fabulous view tree for a channel-creation page uses to build and
 * refresh Xamarin.Forms controls. Factory closures return a new control on each call. Updater
 * closures receive the previous element (absent on first render), the current element and the live
 * control, and most hand the diff to the matching ViewBuilders method; keyed updaters do the same
 * for attached properties, and several of them do nothing. ImageUpdater adds four extended-image
 * attributes on top of the standard image update, StatusGestureSequence yields the loading overlay
 * while a channel is being created, and CopyToClipboardAction copies a link and shows a toast.
 */
using System;
using System.Collections.Generic;
using Fabulous;
using Fabulous.Messenger.ExtendedImage;
using Fabulous.XamarinForms;
using Messenger.Xamarin.ExtendedImage;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Core.CompilerServices;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace Messenger
{
	public static partial class CreateChannelPage
	{
		internal sealed partial class ImageUpdater : OptimizedClosures.FSharpFunc<FSharpValueOption<ViewElement>, ViewElement, ExtendedImageView, Unit>
		{
			/// <summary>
			/// Runs the standard image diff first, then syncs each extended attribute. Each call
			/// pairs an attribute key with its bindable property, the value to restore when the
			/// attribute disappears, and the equality used to skip unchanged values.
			/// </summary>
			public override Unit Invoke(FSharpValueOption<ViewElement> prev, ViewElement source, ExtendedImageView target)
			{
				ViewBuilders.UpdateImage(prev, source, target);
				// Transformation lists are compared structurally with F# generic equality, so an
				// equal but separately built list does not reset the control. Removing the
				// attribute sets an empty list.
				UpdateAttribute(prev, source, target,
					ExtendedImageExtensions.AttributeKeys.Transformations,
					ExtendedImageModule.Transformations,
					FSharpList<Transformation>.Empty,
					(previous, current) => previous.Equals(current, LanguagePrimitives.GenericEqualityComparer));
				// Removing FetchFullImage sets the property back to null.
				UpdateAttribute(prev, source, target,
					ExtendedImageExtensions.AttributeKeys.FetchFullImage,
					ExtendedImageModule.FetchFullImage,
					null,
					(previous, current) => LanguagePrimitives.HashCompare.GenericEqualityIntrinsic(previous, current));
				// Removing LocalFilePath sets an empty string, while removing Signature below sets
				// null.
				UpdateAttribute(prev, source, target,
					ExtendedImageExtensions.AttributeKeys.LocalFilePath,
					ExtendedImageModule.LocalFilePath,
					string.Empty,
					(previous, current) => string.Equals(previous, current));
				UpdateAttribute(prev, source, target,
					ExtendedImageExtensions.AttributeKeys.Signature,
					ExtendedImageModule.Signature,
					null,
					(previous, current) => string.Equals(previous, current));
				// A null return is how F# unit is represented.
				return null;
			}

			/// <summary>
			/// Diffs one attribute. Both present and equal: nothing is set. Only current present:
			/// its value is set. Only previous present: defaultValue is set. Neither present: the
			/// control keeps whatever value it already has. For example, previous LocalFilePath "a"
			/// and current LocalFilePath absent gives SetValue(LocalFilePath, "").
			/// </summary>
			private static void UpdateAttribute<T>(FSharpValueOption<ViewElement> prev, ViewElement source, BindableObject target, AttributeKey<T> key, BindableProperty property, T defaultValue, Func<T, T, bool> equal)
			{
				// With no previous element, as on first render, the previous value counts as
				// absent, so any current value is always written.
				FSharpValueOption<T> previous = prev.IsSome ? prev.Value.TryGetAttributeKeyed<T>(key) : FSharpValueOption<T>.ValueNone;
				FSharpValueOption<T> current = source.TryGetAttributeKeyed<T>(key);
				// The equal delegate only ever receives two present values.
				if (previous.IsSome && current.IsSome && equal(previous.Value, current.Value))
				{
					return;
				}
				if (current.IsSome)
				{
					target.SetValue(property, current.Value);
				}
				else if (previous.IsSome)
				{
					target.SetValue(property, defaultValue);
				}
			}
		}

		/// <summary>
		/// Keyed updater that ignores its key, elements and target.
		/// </summary>
		[Serializable]
		internal sealed class NoOpKeyedUpdater<T> : OptimizedClosures.FSharpFunc<int, FSharpValueOption<ViewElement>, ViewElement, T, Unit>
		{
			internal NoOpKeyedUpdater()
			{
			}

			public override Unit Invoke(int key, FSharpValueOption<ViewElement> prev, ViewElement curr, T target)
			{
				return null;
			}
		}

		/// <summary>
		/// Has the same behaviour as GridCreator below.
		/// </summary>
		[Serializable]
		internal sealed class GridFactory2 : FSharpFunc<Unit, Grid>
		{
			internal GridFactory2()
			{
			}

			public override Grid Invoke(Unit unitVar)
			{
				return new Grid();
			}
		}

		[Serializable]
		internal sealed class GridUpdater2 : OptimizedClosures.FSharpFunc<FSharpValueOption<ViewElement>, ViewElement, Grid, Unit>
		{
			internal GridUpdater2()
			{
			}

			public override Unit Invoke(FSharpValueOption<ViewElement> prev, ViewElement curr, Grid target)
			{
				ViewBuilders.UpdateGrid(prev, curr, target);
				return null;
			}
		}

		/// <summary>
		/// Passes the key through unchanged so ViewBuilders can update the attached properties for
		/// that child.
		/// </summary>
		[Serializable]
		internal sealed class GridAttachedUpdater : OptimizedClosures.FSharpFunc<int, FSharpValueOption<ViewElement>, ViewElement, object, Unit>
		{
			internal GridAttachedUpdater()
			{
			}

			public override Unit Invoke(int key, FSharpValueOption<ViewElement> prev, ViewElement curr, object target)
			{
				ViewBuilders.UpdateGridAttachedProperties(key, prev, curr, target);
				return null;
			}
		}

		[Serializable]
		internal sealed class GridCreator : FSharpFunc<Unit, Grid>
		{
			internal GridCreator()
			{
			}

			public override Grid Invoke(Unit unitVar)
			{
				return new Grid();
			}
		}

		[Serializable]
		internal sealed class GridUpdateHandler : OptimizedClosures.FSharpFunc<FSharpValueOption<ViewElement>, ViewElement, Grid, Unit>
		{
			internal GridUpdateHandler()
			{
			}

			public override Unit Invoke(FSharpValueOption<ViewElement> prev, ViewElement curr, Grid target)
			{
				ViewBuilders.UpdateGrid(prev, curr, target);
				return null;
			}
		}

		[Serializable]
		internal sealed class GridAttachedPropertiesUpdater2 : OptimizedClosures.FSharpFunc<int, FSharpValueOption<ViewElement>, ViewElement, object, Unit>
		{
			internal GridAttachedPropertiesUpdater2()
			{
			}

			public override Unit Invoke(int key, FSharpValueOption<ViewElement> prev, ViewElement curr, object target)
			{
				ViewBuilders.UpdateGridAttachedProperties(key, prev, curr, target);
				return null;
			}
		}

		/// <summary>
		/// Lets a StackLayout-typed callback be stored where an object-typed one is expected. The
		/// cast throws InvalidCastException if the target is not a StackLayout.
		/// </summary>
		[Serializable]
		internal sealed class StackLayoutTargetAdapter : FSharpFunc<object, Unit>
		{
			public FSharpFunc<StackLayout, Unit> createdFunc;

			internal StackLayoutTargetAdapter(FSharpFunc<StackLayout, Unit> createdFunc)
			{
				this.createdFunc = createdFunc;
			}

			public override Unit Invoke(object target)
			{
				return createdFunc.Invoke((StackLayout)target);
			}
		}

		/// <summary>
		/// Adapts an F# function to the (sender, args) event-handler shape. The sender is dropped,
		/// so the handler only sees the FocusEventArgs.
		/// </summary>
		[Serializable]
		internal sealed class FocusEventForwarder
		{
			public FSharpFunc<FocusEventArgs, Unit> Handler;

			public FocusEventForwarder(FSharpFunc<FocusEventArgs, Unit> handler)
			{
				Handler = handler;
			}

			internal void Invoke(object sender, FocusEventArgs args)
			{
				Handler.Invoke(args);
			}
		}

		[Serializable]
		internal sealed class FocusEventRelay
		{
			public FSharpFunc<FocusEventArgs, Unit> Handler;

			public FocusEventRelay(FSharpFunc<FocusEventArgs, Unit> handler)
			{
				Handler = handler;
			}

			internal void Invoke(object sender, FocusEventArgs args)
			{
				Handler.Invoke(args);
			}
		}

		[Serializable]
		internal sealed class StackLayoutFactory4 : FSharpFunc<Unit, StackLayout>
		{
			internal StackLayoutFactory4()
			{
			}

			public override StackLayout Invoke(Unit unitVar)
			{
				return new StackLayout();
			}
		}

		[Serializable]
		internal sealed class StackLayoutUpdater4 : OptimizedClosures.FSharpFunc<FSharpValueOption<ViewElement>, ViewElement, StackLayout, Unit>
		{
			internal StackLayoutUpdater4()
			{
			}

			public override Unit Invoke(FSharpValueOption<ViewElement> prev, ViewElement curr, StackLayout target)
			{
				ViewBuilders.UpdateStackLayout(prev, curr, target);
				return null;
			}
		}

		[Serializable]
		internal sealed class NoOpStackLayoutKeyedUpdater : OptimizedClosures.FSharpFunc<int, FSharpValueOption<ViewElement>, ViewElement, object, Unit>
		{
			internal NoOpStackLayoutKeyedUpdater()
			{
			}

			public override Unit Invoke(int key, FSharpValueOption<ViewElement> prev, ViewElement curr, object target)
			{
				return null;
			}
		}

		/// <summary>
		/// State machine for an F# sequence expression. StateCounter 0 means not started, 1 means
		/// the overlay was handed out, and 2 means finished. The model is held so that each
		/// enumeration reads its current state.
		/// </summary>
		[Serializable]
		internal sealed class StatusGestureSequence : GeneratedSequenceBase<ViewElement>
		{
			public Model model;

			public int StateCounter;

			public ViewElement current;

			public StatusGestureSequence(Model model, int stateCounter, ViewElement current)
			{
				this.model = model;
				StateCounter = stateCounter;
				this.current = current;
			}

			/// <summary>
			/// Follows the FSharp.Core convention, where 2 means next holds a sequence to splice in
			/// and 0 means the end. With CreatingChannel true, the first call moves to state 1 and
			/// yields the overlay elements, and the next call moves to state 2 and ends. With
			/// CreatingChannel false, the sequence is empty.
			/// </summary>
			public override int GenerateNext(ref IEnumerable<ViewElement> next)
			{
				if (StateCounter == 0 && model.State.CreatingChannel)
				{
					StateCounter = 1;
					next = LoadingOverlayElements(model, null);
					return 2;
				}
				StateCounter = 2;
				// Clears the last generated element once the sequence is finished.
				current = null;
				return 0;
			}

			/// <summary>
			/// Closing jumps straight to the finished state, so later GenerateNext calls end at
			/// once.
			/// </summary>
			public override void Close()
			{
				StateCounter = 2;
			}

			public override bool CheckClose => false;

			public override ViewElement LastGenerated => current;

			/// <summary>
			/// Each new enumeration starts over at state 0 with the same model, so CreatingChannel
			/// is checked again.
			/// </summary>
			public override IEnumerator<ViewElement> GetFreshEnumerator()
			{
				return new StatusGestureSequence(model, 0, null);
			}
		}

		[Serializable]
		internal sealed class CreateLabel2 : FSharpFunc<Unit, Label>
		{
			internal CreateLabel2()
			{
			}

			public override Label Invoke(Unit unitVar)
			{
				return new Label();
			}
		}

		[Serializable]
		internal sealed class LabelUpdater4 : OptimizedClosures.FSharpFunc<FSharpValueOption<ViewElement>, ViewElement, Label, Unit>
		{
			internal LabelUpdater4()
			{
			}

			public override Unit Invoke(FSharpValueOption<ViewElement> prev, ViewElement curr, Label target)
			{
				ViewBuilders.UpdateLabel(prev, curr, target);
				return null;
			}
		}

		/// <summary>
		/// Ignores all arguments and returns unit, like the other keyed no-ops.
		/// </summary>
		[Serializable]
		internal sealed class LabelAttributeUpdater : OptimizedClosures.FSharpFunc<int, FSharpValueOption<ViewElement>, ViewElement, object, Unit>
		{
			internal LabelAttributeUpdater()
			{
			}

			public override Unit Invoke(int key, FSharpValueOption<ViewElement> prev, ViewElement curr, object target)
			{
				return null;
			}
		}

		[Serializable]
		internal sealed class CopyToClipboardAction : FSharpFunc<Unit, Unit>
		{
			public Link link;

			internal CopyToClipboardAction(Link link)
			{
				this.link = link;
			}

			/// <summary>
			/// Starts the clipboard write without awaiting it, so the toast appears right away
			/// whether or not the write has finished.
			/// </summary>
			public override Unit Invoke(Unit unitVar)
			{
				FSharpAsync<Unit> copy = FSharpAsync.AwaitTask(Clipboard.SetTextAsync(link.Url));
				// A null cancellation token means F# None, so the default token is used.
				FSharpAsync.Start(copy, null);
				UI.Toast.showToast(global::Localization.Resources.CreateChannelPage_CopiedToClipboard, UI.Toast.TypeToast.Short);
				return null;
			}
		}

		[Serializable]
		internal sealed class CreateTapRecognizer : FSharpFunc<Unit, TapGestureRecognizer>
		{
			internal CreateTapRecognizer()
			{
			}

			public override TapGestureRecognizer Invoke(Unit unitVar)
			{
				return new TapGestureRecognizer();
			}
		}

		[Serializable]
		internal sealed class TapGestureRecognizerUpdater : OptimizedClosures.FSharpFunc<FSharpValueOption<ViewElement>, ViewElement, TapGestureRecognizer, Unit>
		{
			internal TapGestureRecognizerUpdater()
			{
			}

			public override Unit Invoke(FSharpValueOption<ViewElement> prev, ViewElement curr, TapGestureRecognizer target)
			{
				ViewBuilders.UpdateTapGestureRecognizer(prev, curr, target);
				return null;
			}
		}

		[Serializable]
		internal sealed class NoOpTapGestureKeyedUpdater : OptimizedClosures.FSharpFunc<int, FSharpValueOption<ViewElement>, ViewElement, object, Unit>
		{
			internal NoOpTapGestureKeyedUpdater()
			{
			}

			public override Unit Invoke(int key, FSharpValueOption<ViewElement> prev, ViewElement curr, object target)
			{
				return null;
			}
		}

		/// <summary>
		/// Stores the given transformation list in the attribute builder under the same key that
		/// ImageUpdater later reads and applies to the control.
		/// </summary>
		[Serializable]
		internal sealed class LargeImageTransformations : FSharpFunc<FSharpList<Transformation>, Unit>
		{
			public AttributesBuilder attribBuilder;

			internal LargeImageTransformations(AttributesBuilder attribBuilder)
			{
				this.attribBuilder = attribBuilder;
			}

			public override Unit Invoke(FSharpList<Transformation> value)
			{
				attribBuilder.Add<FSharpList<Transformation>>(ExtendedImageExtensions.AttributeKeys.Transformations, value);
				return null;
			}
		}

		[Serializable]
		internal sealed class ExtendedImageFactory : FSharpFunc<Unit, ExtendedImageView>
		{
			internal ExtendedImageFactory()
			{
			}

			public override ExtendedImageView Invoke(Unit unitVar)
			{
				return new ExtendedImageView();
			}
		}

		[Serializable]
		internal sealed partial class ExtendedImageUpdater : OptimizedClosures.FSharpFunc<FSharpValueOption<ViewElement>, ViewElement, ExtendedImageView, Unit>
		{
			/// <summary>
			/// Only the constructor is declared in this part.
			/// </summary>
			internal ExtendedImageUpdater()
			{
			}
		}
	}
}

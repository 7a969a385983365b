/*
 * Supplies the function objects that a Fabulous view description uses to create and refresh
 * extended image views and activity indicators. The factory classes build a new native control
 * from a unit argument. The updater classes take the previous view element (ValueNone on first
 * render), the current element and the live control, and push only the attributes that changed
 * onto the control. The two extended-image updaters first pass base image attributes to
 * ViewBuilders.UpdateImage. They then compare four extended keys (transformations, full-image
 * fetch function, local file path and signature), such as the transformation list that
 * TransformationsAttributeSetter records in an AttributesBuilder. The updaters with an int first
 * parameter return unit without touching their target.
 */
using System;
using System.Runtime.CompilerServices;
using Fabulous;
using Fabulous.Messenger.ExtendedImage;
using Fabulous.XamarinForms;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using Messenger.Xamarin.ExtendedImage;
using Xamarin.Forms;

namespace Messenger.ChatPage {
	public static partial class VideoView {
		internal sealed partial class ExtendedImageViewUpdater : OptimizedClosures.FSharpFunc<FSharpValueOption<ViewElement>, ViewElement, ExtendedImageView, Microsoft.FSharp.Core.Unit> {
			/// <summary>
			/// Applies the difference between the previous and current element to an
			/// ExtendedImageView. With no previous element, every key present in the current
			/// element is written and absent keys are left alone. Returns null, which is how F#
			/// unit is represented.
			/// </summary>
			[CompilerGenerated]
			public override Microsoft.FSharp.Core.Unit Invoke(FSharpValueOption<ViewElement> prev, ViewElement source, ExtendedImageView target) {
				// Base Image attributes go through the shared builder first, so within one call
				// they are applied before the four extended keys below.
				ViewBuilders.UpdateImage(prev, source, target);

				FSharpList<Transformation> emptyTransformations = FSharpList<Transformation>.Empty;
				// This is the value written when the key disappears. Because it is wrapped in
				// Some, DefaultArg below returns the empty list and never its null fallback. For
				// example, if the previous element had a one-item list and the current element has
				// no key, the target gets an empty list.
				FSharpOption<FSharpList<Transformation>> transformationsDefault = FSharpOption<FSharpList<Transformation>>.Some(emptyTransformations);
				FSharpValueOption<FSharpList<Transformation>> prevTransformations;
				// Tag 1 is ValueSome. Without a previous element, each previous lookup is treated
				// as absent.
				if (prev.Tag == 1) {
					prevTransformations = prev.Item.TryGetAttributeKeyed<FSharpList<Transformation>>(ExtendedImageExtensions.AttributeKeys.Transformations);
				}
				else {
					prevTransformations = FSharpValueOption<FSharpList<Transformation>>.ValueNone;
				}
				FSharpValueOption<FSharpList<Transformation>> currTransformations = source.TryGetAttributeKeyed<FSharpList<Transformation>>(ExtendedImageExtensions.AttributeKeys.Transformations);
				// Counts as unchanged only when both elements carry the key and the lists are
				// equal item by item under F# generic equality. Two separately built lists with
				// equal items therefore cause no write.
				bool sameTransformations = prevTransformations.Tag == 1 && currTransformations.Tag == 1
					&& prevTransformations.Item.Equals(currTransformations.Item, LanguagePrimitives.GenericEqualityComparer);
				// There are three outcomes. A removed key resets the control to the default, a new
				// or changed value is written, and a key absent both times is skipped.
				if (!sameTransformations) {
					if (currTransformations.Tag == 0) {
						// When the key is absent in both elements, the control property is not
						// touched at all.
						if (prevTransformations.Tag != 0) {
							target.SetValue(ExtendedImageModule.Transformations, Operators.DefaultArg<FSharpList<Transformation>>(transformationsDefault, null));
						}
					}
					else {
						target.SetValue(ExtendedImageModule.Transformations, currTransformations.Item);
					}
				}

				// The default for a removed fetch function is a null delegate, so removing the
				// attribute clears the control's value rather than leaving the old delegate in
				// place.
				FSharpOption<Func<int, FSharpAsync<FSharpOption<string>>>> fetchDefault = FSharpOption<Func<int, FSharpAsync<FSharpOption<string>>>>.Some((Func<int, FSharpAsync<FSharpOption<string>>>)null);
				FSharpValueOption<Func<int, FSharpAsync<FSharpOption<string>>>> prevFetch;
				if (prev.Tag == 1) {
					prevFetch = prev.Item.TryGetAttributeKeyed<Func<int, FSharpAsync<FSharpOption<string>>>>(ExtendedImageExtensions.AttributeKeys.FetchFullImage);
				}
				else {
					prevFetch = FSharpValueOption<Func<int, FSharpAsync<FSharpOption<string>>>>.ValueNone;
				}
				FSharpValueOption<Func<int, FSharpAsync<FSharpOption<string>>>> currFetch = source.TryGetAttributeKeyed<Func<int, FSharpAsync<FSharpOption<string>>>>(ExtendedImageExtensions.AttributeKeys.FetchFullImage);
				// Delegates fall back to Object.Equals, which for delegates compares both method
				// and target. A delegate wrapping a different target object counts as changed and
				// is written again, even when the code it runs is the same.
				bool sameFetch = prevFetch.Tag == 1 && currFetch.Tag == 1
					&& LanguagePrimitives.HashCompare.GenericEqualityIntrinsic<Func<int, FSharpAsync<FSharpOption<string>>>>(prevFetch.Item, currFetch.Item);
				if (!sameFetch) {
					if (currFetch.Tag == 0) {
						if (prevFetch.Tag != 0) {
							target.SetValue(ExtendedImageModule.FetchFullImage, Operators.DefaultArg<Func<int, FSharpAsync<FSharpOption<string>>>>(fetchDefault, null));
						}
					}
					else {
						target.SetValue(ExtendedImageModule.FetchFullImage, currFetch.Item);
					}
				}

				// A removed local path resets the control to the empty string, not to null.
				FSharpOption<string> localPathDefault = FSharpOption<string>.Some(string.Empty);
				FSharpValueOption<string> prevLocalPath;
				if (prev.Tag == 1) {
					prevLocalPath = prev.Item.TryGetAttributeKeyed<string>(ExtendedImageExtensions.AttributeKeys.LocalFilePath);
				}
				else {
					prevLocalPath = FSharpValueOption<string>.ValueNone;
				}
				FSharpValueOption<string> currLocalPath = source.TryGetAttributeKeyed<string>(ExtendedImageExtensions.AttributeKeys.LocalFilePath);
				// The static string.Equals is an ordinal comparison and treats two nulls as equal.
				// A null path present on both sides therefore counts as unchanged.
				bool sameLocalPath = prevLocalPath.Tag == 1 && currLocalPath.Tag == 1 && string.Equals(prevLocalPath.Item, currLocalPath.Item);
				if (!sameLocalPath) {
					if (currLocalPath.Tag == 0) {
						if (prevLocalPath.Tag != 0) {
							target.SetValue(ExtendedImageModule.LocalFilePath, Operators.DefaultArg<string>(localPathDefault, null));
						}
					}
					else {
						target.SetValue(ExtendedImageModule.LocalFilePath, currLocalPath.Item);
					}
				}

				// A removed signature resets the control to null.
				FSharpOption<string> signatureDefault = FSharpOption<string>.Some((string)null);
				FSharpValueOption<string> prevSignature;
				if (prev.Tag == 1) {
					prevSignature = prev.Item.TryGetAttributeKeyed<string>(ExtendedImageExtensions.AttributeKeys.Signature);
				}
				else {
					prevSignature = FSharpValueOption<string>.ValueNone;
				}
				FSharpValueOption<string> currSignature = source.TryGetAttributeKeyed<string>(ExtendedImageExtensions.AttributeKeys.Signature);
				// This is the last key, so each outcome returns at once instead of falling
				// through. The branch logic is otherwise the same as for the three keys above.
				if (prevSignature.Tag == 1 && currSignature.Tag == 1 && string.Equals(prevSignature.Item, currSignature.Item)) {
					return null;
				}
				if (currSignature.Tag == 0) {
					if (prevSignature.Tag == 0) {
						return null;
					}
					target.SetValue(ExtendedImageModule.Signature, Operators.DefaultArg<string>(signatureDefault, null));
					return null;
				}
				target.SetValue(ExtendedImageModule.Signature, currSignature.Item);
				return null;
			}
		}

		/// <summary>
		/// Creates a new ActivityIndicator on every call. The unit argument carries no data.
		/// </summary>
		[global::System.Serializable]
		internal sealed class ActivityIndicatorFactory : FSharpFunc<Microsoft.FSharp.Core.Unit, global::Xamarin.Forms.ActivityIndicator> {
			[global::System.Diagnostics.DebuggerNonUserCode]
			internal ActivityIndicatorFactory() {
			}

			[CompilerGenerated]
			public override global::Xamarin.Forms.ActivityIndicator Invoke(Microsoft.FSharp.Core.Unit unitVar) {
				return new global::Xamarin.Forms.ActivityIndicator();
			}
		}

		/// <summary>
		/// Adds no logic of its own and passes the previous element, current element and target
		/// straight to ViewBuilders.UpdateActivityIndicator.
		/// </summary>
		[global::System.Serializable]
		internal sealed class ActivityIndicatorUpdater : OptimizedClosures.FSharpFunc<FSharpValueOption<ViewElement>, ViewElement, global::Xamarin.Forms.ActivityIndicator, Microsoft.FSharp.Core.Unit> {
			[global::System.Diagnostics.DebuggerNonUserCode]
			internal ActivityIndicatorUpdater() {
			}

			[CompilerGenerated]
			public override Microsoft.FSharp.Core.Unit Invoke(FSharpValueOption<ViewElement> prev, ViewElement curr, global::Xamarin.Forms.ActivityIndicator target) {
				ViewBuilders.UpdateActivityIndicator(prev, curr, target);
				return null;
			}
		}

		/// <summary>
		/// Has the keyed updater shape (int key, previous element, current element, untyped target)
		/// but reads none of its arguments and leaves the target unchanged.
		/// </summary>
		[global::System.Serializable]
		internal sealed class KeyedNoOpUpdater : OptimizedClosures.FSharpFunc<int, FSharpValueOption<ViewElement>, ViewElement, object, Microsoft.FSharp.Core.Unit> {
			[global::System.Diagnostics.DebuggerNonUserCode]
			internal KeyedNoOpUpdater() {
			}

			[CompilerGenerated]
			public override Microsoft.FSharp.Core.Unit Invoke(int key, FSharpValueOption<ViewElement> prev, ViewElement curr, object target) {
				return null;
			}
		}

		/// <summary>
		/// Same keyed shape as KeyedNoOpUpdater but typed to TTarget. It returns unit without
		/// reading its arguments or changing the target.
		/// </summary>
		[global::System.Serializable]
		internal sealed class ObjectNoOpUpdater<TTarget> : OptimizedClosures.FSharpFunc<int, FSharpValueOption<ViewElement>, ViewElement, TTarget, Microsoft.FSharp.Core.Unit> {
			[global::System.Diagnostics.DebuggerNonUserCode]
			internal ObjectNoOpUpdater() {
			}

			[CompilerGenerated]
			public override Microsoft.FSharp.Core.Unit Invoke(int key, FSharpValueOption<ViewElement> prev, ViewElement curr, TTarget target) {
				return null;
			}
		}

		/// <summary>
		/// Generic keyed updater whose body ignores every argument, so the TTarget instance is
		/// never modified.
		/// </summary>
		[global::System.Serializable]
		internal sealed class ValueNoOpUpdater<TTarget> : OptimizedClosures.FSharpFunc<int, FSharpValueOption<ViewElement>, ViewElement, TTarget, Microsoft.FSharp.Core.Unit> {
			[global::System.Diagnostics.DebuggerNonUserCode]
			internal ValueNoOpUpdater() {
			}

			[CompilerGenerated]
			public override Microsoft.FSharp.Core.Unit Invoke(int key, FSharpValueOption<ViewElement> prev, ViewElement curr, TTarget target) {
				return null;
			}
		}

		/// <summary>
		/// Keyed updater with a TTarget parameter that returns unit immediately. Passing it means
		/// the key is diffed by nobody.
		/// </summary>
		[global::System.Serializable]
		internal sealed class ReferenceNoOpUpdater<TTarget> : OptimizedClosures.FSharpFunc<int, FSharpValueOption<ViewElement>, ViewElement, TTarget, Microsoft.FSharp.Core.Unit> {
			[global::System.Diagnostics.DebuggerNonUserCode]
			internal ReferenceNoOpUpdater() {
			}

			[CompilerGenerated]
			public override Microsoft.FSharp.Core.Unit Invoke(int key, FSharpValueOption<ViewElement> prev, ViewElement curr, TTarget target) {
				return null;
			}
		}

		/// <summary>
		/// Closure over an AttributesBuilder that records a transformation list under the
		/// Transformations key. The extended-image updaters later read that same key back with
		/// TryGetAttributeKeyed and compare it against the previous element.
		/// </summary>
		[global::System.Serializable]
		internal sealed class TransformationsAttributeSetter : FSharpFunc<FSharpList<Transformation>, Microsoft.FSharp.Core.Unit> {
			/// <summary>
			/// The captured builder. Every Invoke adds into this instance, so it must be the
			/// builder of the element being described.
			/// </summary>
			[global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
			public AttributesBuilder attribBuilder;
			[CompilerGenerated]
			[global::System.Diagnostics.DebuggerNonUserCode]
			internal TransformationsAttributeSetter(AttributesBuilder attribBuilder) {
				this.attribBuilder = attribBuilder;
			}

			[CompilerGenerated]
			public override Microsoft.FSharp.Core.Unit Invoke(FSharpList<Transformation> value) {
				// An empty list is still recorded as present. The updaters then write it as a
				// value instead of treating the key as removed, though both paths end with an
				// empty list on the control.
				attribBuilder.Add<FSharpList<Transformation>>(ExtendedImageExtensions.AttributeKeys.Transformations, value);
				return null;
			}
		}

		/// <summary>
		/// Builds a new ExtendedImageView on every call. It serves as the target that the
		/// extended-image updaters later modify.
		/// </summary>
		[global::System.Serializable]
		internal sealed class ExtendedImageFactory : FSharpFunc<Microsoft.FSharp.Core.Unit, ExtendedImageView> {
			[global::System.Diagnostics.DebuggerNonUserCode]
			internal ExtendedImageFactory() {
			}

			[CompilerGenerated]
			public override ExtendedImageView Invoke(Microsoft.FSharp.Core.Unit unitVar0) {
				return new ExtendedImageView();
			}
		}

		[global::System.Serializable]
		internal sealed class ExtendedImageAttributeUpdater : OptimizedClosures.FSharpFunc<FSharpValueOption<ViewElement>, ViewElement, ExtendedImageView, Microsoft.FSharp.Core.Unit> {
			[global::System.Diagnostics.DebuggerNonUserCode]
			internal ExtendedImageAttributeUpdater() {
			}

			/// <summary>
			/// Follows the same steps as ExtendedImageViewUpdater. It updates the base image first,
			/// then for each extended key compares the previous and current values, resets the
			/// control to a default on removal and writes the new value when the key is added or
			/// changed.
			/// </summary>
			[CompilerGenerated]
			public override Microsoft.FSharp.Core.Unit Invoke(FSharpValueOption<ViewElement> prev, ViewElement source, ExtendedImageView target) {
				ViewBuilders.UpdateImage(prev, source, target);

				FSharpList<Transformation> emptyTransformations = FSharpList<Transformation>.Empty;
				// The empty-list default applies only when the previous element had
				// transformations and the current one has none.
				FSharpOption<FSharpList<Transformation>> transformationsDefault = FSharpOption<FSharpList<Transformation>>.Some(emptyTransformations);
				FSharpValueOption<FSharpList<Transformation>> prevTransformations;
				if (prev.Tag == 1) {
					prevTransformations = prev.Item.TryGetAttributeKeyed<FSharpList<Transformation>>(ExtendedImageExtensions.AttributeKeys.Transformations);
				}
				else {
					prevTransformations = FSharpValueOption<FSharpList<Transformation>>.ValueNone;
				}
				FSharpValueOption<FSharpList<Transformation>> currTransformations = source.TryGetAttributeKeyed<FSharpList<Transformation>>(ExtendedImageExtensions.AttributeKeys.Transformations);
				bool sameTransformations = prevTransformations.Tag == 1 && currTransformations.Tag == 1
					&& prevTransformations.Item.Equals(currTransformations.Item, LanguagePrimitives.GenericEqualityComparer);
				if (!sameTransformations) {
					if (currTransformations.Tag == 0) {
						if (prevTransformations.Tag != 0) {
							target.SetValue(ExtendedImageModule.Transformations, Operators.DefaultArg<FSharpList<Transformation>>(transformationsDefault, null));
						}
					}
					else {
						target.SetValue(ExtendedImageModule.Transformations, currTransformations.Item);
					}
				}

				FSharpOption<Func<int, FSharpAsync<FSharpOption<string>>>> fetchDefault = FSharpOption<Func<int, FSharpAsync<FSharpOption<string>>>>.Some((Func<int, FSharpAsync<FSharpOption<string>>>)null);
				FSharpValueOption<Func<int, FSharpAsync<FSharpOption<string>>>> prevFetch;
				// With no previous element, the fetch function counts as absent, so a present
				// current value is always written.
				if (prev.Tag == 1) {
					prevFetch = prev.Item.TryGetAttributeKeyed<Func<int, FSharpAsync<FSharpOption<string>>>>(ExtendedImageExtensions.AttributeKeys.FetchFullImage);
				}
				else {
					prevFetch = FSharpValueOption<Func<int, FSharpAsync<FSharpOption<string>>>>.ValueNone;
				}
				FSharpValueOption<Func<int, FSharpAsync<FSharpOption<string>>>> currFetch = source.TryGetAttributeKeyed<Func<int, FSharpAsync<FSharpOption<string>>>>(ExtendedImageExtensions.AttributeKeys.FetchFullImage);
				// Equality here is delegate equality (same method and target), not a comparison of
				// what the function would fetch.
				bool sameFetch = prevFetch.Tag == 1 && currFetch.Tag == 1
					&& LanguagePrimitives.HashCompare.GenericEqualityIntrinsic<Func<int, FSharpAsync<FSharpOption<string>>>>(prevFetch.Item, currFetch.Item);
				if (!sameFetch) {
					if (currFetch.Tag == 0) {
						if (prevFetch.Tag != 0) {
							target.SetValue(ExtendedImageModule.FetchFullImage, Operators.DefaultArg<Func<int, FSharpAsync<FSharpOption<string>>>>(fetchDefault, null));
						}
					}
					else {
						target.SetValue(ExtendedImageModule.FetchFullImage, currFetch.Item);
					}
				}

				FSharpOption<string> localPathDefault = FSharpOption<string>.Some(string.Empty);
				FSharpValueOption<string> prevLocalPath;
				if (prev.Tag == 1) {
					prevLocalPath = prev.Item.TryGetAttributeKeyed<string>(ExtendedImageExtensions.AttributeKeys.LocalFilePath);
				}
				else {
					prevLocalPath = FSharpValueOption<string>.ValueNone;
				}
				FSharpValueOption<string> currLocalPath = source.TryGetAttributeKeyed<string>(ExtendedImageExtensions.AttributeKeys.LocalFilePath);
				// Ordinal, null-tolerant string comparison decides whether the local path changed.
				bool sameLocalPath = prevLocalPath.Tag == 1 && currLocalPath.Tag == 1 && string.Equals(prevLocalPath.Item, currLocalPath.Item);
				if (!sameLocalPath) {
					if (currLocalPath.Tag == 0) {
						if (prevLocalPath.Tag != 0) {
							target.SetValue(ExtendedImageModule.LocalFilePath, Operators.DefaultArg<string>(localPathDefault, null));
						}
					}
					else {
						target.SetValue(ExtendedImageModule.LocalFilePath, currLocalPath.Item);
					}
				}

				FSharpOption<string> signatureDefault = FSharpOption<string>.Some((string)null);
				FSharpValueOption<string> prevSignature;
				if (prev.Tag == 1) {
					prevSignature = prev.Item.TryGetAttributeKeyed<string>(ExtendedImageExtensions.AttributeKeys.Signature);
				}
				else {
					prevSignature = FSharpValueOption<string>.ValueNone;
				}
				FSharpValueOption<string> currSignature = source.TryGetAttributeKeyed<string>(ExtendedImageExtensions.AttributeKeys.Signature);
				// Returning early here skips the write entirely when both signatures are present
				// and equal.
				if (prevSignature.Tag == 1 && currSignature.Tag == 1 && string.Equals(prevSignature.Item, currSignature.Item)) {
					return null;
				}
				if (currSignature.Tag == 0) {
					// The signature is absent in both elements, so nothing is written.
					if (prevSignature.Tag == 0) {
						return null;
					}
					// The default is a null signature, so removing the key clears it on the
					// control.
					target.SetValue(ExtendedImageModule.Signature, Operators.DefaultArg<string>(signatureDefault, null));
					return null;
				}
				target.SetValue(ExtendedImageModule.Signature, currSignature.Item);
				return null;
			}
		}

		/// <summary>
		/// Keyed updater generic over TTarget whose body returns unit at once, leaving the target
		/// and both elements unread.
		/// </summary>
		[global::System.Serializable]
		internal sealed class GenericNoOpUpdater<TTarget> : OptimizedClosures.FSharpFunc<int, FSharpValueOption<ViewElement>, ViewElement, TTarget, Microsoft.FSharp.Core.Unit> {
			[global::System.Diagnostics.DebuggerNonUserCode]
			internal GenericNoOpUpdater() {
			}

			[CompilerGenerated]
			public override Microsoft.FSharp.Core.Unit Invoke(int key, FSharpValueOption<ViewElement> prev, ViewElement curr, TTarget target) {
				return null;
			}
		}
	}
}

/*
 * Supplies the Fabulous callbacks that build and update the create-group page's search bar, peer
 * list and Next button. Factory closures create Xamarin.Forms controls. Updater closures compare
 * the previous ViewElement with the current one and apply the differences to the control.
 * Dispatcher closures send page messages. PeerViewsChooser, PeerIdViewChooser and
 * PeerItemViewMapper turn an array of peer ids into user views. ContactListElements is a
 * hand-built sequence state machine that yields either those contact views or a placeholder,
 * followed by the Next button.
 */
using System;
using System.Collections.Generic;
using Fabulous;
using Fabulous.Messenger.ExtendedSearchBar;
using Fabulous.XamarinForms;
using Messenger.SharedControls;
using Messenger.Xamarin.ExtendedSearchBar;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Core.CompilerServices;
using Xamarin.Forms;

namespace Messenger
{
	public static partial class CreateGroupPage
	{
		internal sealed partial class SearchBarCornerUpdater : OptimizedClosures.FSharpFunc<FSharpValueOption<ViewElement>, ViewElement, SearchBarMessage, Unit>
		{
			/// <summary>
			/// Runs the standard search-bar update first, then compares the corner radius and
			/// corner color attributes, which that update does not handle.
			/// </summary>
			public override Unit Invoke(FSharpValueOption<ViewElement> prev, ViewElement source, SearchBarMessage target)
			{
				ViewBuilders.UpdateSearchBar(prev, source, target);

				// prev is ValueNone when the control is first created, so any current value counts
				// as a change and is written.
				FSharpValueOption<double> prevRadius = prev.IsSome
					? prev.Item.TryGetAttributeKeyed(SearchBarExtensions.CornerRadiusAttribKey)
					: FSharpValueOption<double>.ValueNone;
				FSharpValueOption<double> currRadius = source.TryGetAttributeKeyed(SearchBarExtensions.CornerRadiusAttribKey);
				// Worked cases: prev 6 and curr 6 skip the write; prev none and curr 13 set 13;
				// prev 6 and curr none reset the property to 0.
				if (!(prevRadius.IsSome && currRadius.IsSome && prevRadius.Item == currRadius.Item))
				{
					if (currRadius.IsSome)
					{
						target.SetValue(ExtendedSearchBarModule.CornerRadiusProperty, currRadius.Item);
					}
					else if (prevRadius.IsSome)
					{
						target.SetValue(ExtendedSearchBarModule.CornerRadiusProperty, 0d);
					}
				}

				FSharpValueOption<Color> prevColor = prev.IsSome
					? prev.Item.TryGetAttributeKeyed(SearchBarExtensions.CornerColorAttribKey)
					: FSharpValueOption<Color>.ValueNone;
				FSharpValueOption<Color> currColor = source.TryGetAttributeKeyed(SearchBarExtensions.CornerColorAttribKey);
				// Color uses the same diff, but a removed color falls back to default(Color).
				if (prevColor.IsSome && currColor.IsSome && prevColor.Item.Equals(currColor.Item))
				{
					// null is the F# unit value, so returning here only ends the update early.
					return null;
				}
				if (currColor.IsSome)
				{
					target.SetValue(ExtendedSearchBarModule.CornerColorProperty, currColor.Item);
				}
				else if (prevColor.IsSome)
				{
					target.SetValue(ExtendedSearchBarModule.CornerColorProperty, default(Color));
				}
				return null;
			}
		}

		[Serializable]
		internal sealed class SearchDisabledDispatcher : FSharpFunc<Unit, Unit>
		{
			/// <summary>
			/// The page's message dispatcher, captured so the closure can raise the message when it
			/// is invoked.
			/// </summary>
			public FSharpFunc<Message, Unit> dispatch;

			internal SearchDisabledDispatcher(FSharpFunc<Message, Unit> dispatch)
			{
				this.dispatch = dispatch;
			}

			public override Unit Invoke(Unit unused)
			{
				return dispatch.Invoke(Message.NewUpdateSearchStatus(Models.ChatsInfoPage.SearchStatus.Disabled));
			}
		}

		[Serializable]
		internal sealed class TapGestureFactory : FSharpFunc<Unit, TapGestureRecognizer>
		{
			public override TapGestureRecognizer Invoke(Unit unitVar)
			{
				return new TapGestureRecognizer();
			}
		}

		[Serializable]
		internal sealed class TapGestureUpdater : OptimizedClosures.FSharpFunc<FSharpValueOption<ViewElement>, ViewElement, TapGestureRecognizer, Unit>
		{
			public override Unit Invoke(FSharpValueOption<ViewElement> prev, ViewElement curr, TapGestureRecognizer target)
			{
				ViewBuilders.UpdateTapGestureRecognizer(prev, curr, target);
				return null;
			}
		}

		[Serializable]
		internal sealed class NoOpTapGestureAttachedUpdater : OptimizedClosures.FSharpFunc<int, FSharpValueOption<ViewElement>, ViewElement, object, Unit>
		{
			/// <summary>
			/// Tap gestures have no attached properties, so this callback does nothing. It fills
			/// the attached-property slot that ViewElement.Create requires.
			/// </summary>
			public override Unit Invoke(int key, FSharpValueOption<ViewElement> prev, ViewElement curr, object target)
			{
				return null;
			}
		}

		[Serializable]
		internal sealed class LabelFactory : FSharpFunc<Unit, Label>
		{
			public override Label Invoke(Unit unitVar)
			{
				return new Label();
			}
		}

		[Serializable]
		internal sealed class LabelUpdater : OptimizedClosures.FSharpFunc<FSharpValueOption<ViewElement>, ViewElement, Label, Unit>
		{
			public override Unit Invoke(FSharpValueOption<ViewElement> prev, ViewElement curr, Label target)
			{
				ViewBuilders.UpdateLabel(prev, curr, target);
				return null;
			}
		}

		[Serializable]
		internal sealed class NoOpLabelAttachedUpdater : OptimizedClosures.FSharpFunc<int, FSharpValueOption<ViewElement>, ViewElement, object, Unit>
		{
			public override Unit Invoke(int key, FSharpValueOption<ViewElement> prev, ViewElement curr, object target)
			{
				return null;
			}
		}

		[Serializable]
		internal sealed class PlatformCornerRadius : FSharpFunc<Unit, double>
		{
			public override double Invoke(Unit unused)
			{
				// The choice is made from Runtime.isiOS on every call: iOS gets 6 and every other
				// platform gets 13.
				if (Runtime.isiOS)
				{
					return 6d;
				}
				return 13d;
			}
		}

		[Serializable]
		internal sealed class GridFactory2 : FSharpFunc<Unit, Grid>
		{
			public override Grid Invoke(Unit unitVar)
			{
				return new Grid();
			}
		}

		[Serializable]
		internal sealed class GridUpdater2 : OptimizedClosures.FSharpFunc<FSharpValueOption<ViewElement>, ViewElement, Grid, Unit>
		{
			public override Unit Invoke(FSharpValueOption<ViewElement> prev, ViewElement curr, Grid target)
			{
				ViewBuilders.UpdateGrid(prev, curr, target);
				return null;
			}
		}

		[Serializable]
		internal sealed class GridAttachedPropertiesUpdater2 : OptimizedClosures.FSharpFunc<int, FSharpValueOption<ViewElement>, ViewElement, object, Unit>
		{
			public override Unit Invoke(int key, FSharpValueOption<ViewElement> prev, ViewElement curr, object target)
			{
				// key identifies the child slot, so grid row and column values can be applied to
				// the matching child.
				ViewBuilders.UpdateGridAttachedProperties(key, prev, curr, target);
				return null;
			}
		}

		[Serializable]
		internal sealed class PeerItemViewMapper : FSharpFunc<CreateGroupUserItem, ViewElement>
		{
			public Model model;
			public FSharpFunc<Message, Unit> dispatch;
			public long peerId;

			internal PeerItemViewMapper(Model model, FSharpFunc<Message, Unit> dispatch, long peerId)
			{
				this.model = model;
				this.dispatch = dispatch;
				this.peerId = peerId;
			}

			/// <summary>
			/// Whether the peer is selected depends on the captured peerId, not on a field of peer.
			/// The final true is passed to drawUser unchanged.
			/// </summary>
			public override ViewElement Invoke(CreateGroupUserItem peer)
			{
				// Marks the item as chosen when its id is in model.SelectedUserIds.
				return CreateGroupPage.drawUser(dispatch, peer, model.SelectedUserIds.Contains(peerId), true);
			}
		}

		[Serializable]
		internal sealed class PeerIdViewChooser : FSharpFunc<long, FSharpOption<ViewElement>>
		{
			public Model model;
			public FSharpFunc<Message, Unit> dispatch;

			internal PeerIdViewChooser(Model model, FSharpFunc<Message, Unit> dispatch)
			{
				this.model = model;
				this.dispatch = dispatch;
			}

			public override FSharpOption<ViewElement> Invoke(long peerId)
			{
				// An id with no entry in model.FilteredUsers yields None, and Choose drops it. No view is
				// produced for that id.
				return OptionModule.Map(new PeerItemViewMapper(model, dispatch, peerId), Dictionary.tryFind<long, CreateGroupUserItem>(peerId, model.FilteredUsers));
			}
		}

		[Serializable]
		internal sealed class PeerViewsChooser : FSharpFunc<long[], ViewElement[]>
		{
			public FSharpFunc<long, FSharpOption<ViewElement>> chooser;

			internal PeerViewsChooser(FSharpFunc<long, FSharpOption<ViewElement>> chooser)
			{
				this.chooser = chooser;
			}

			public override ViewElement[] Invoke(long[] array)
			{
				// Results keep the order of the input ids. The output can be shorter than the
				// input, and an empty id array gives an empty view array.
				return ArrayModule.Choose(chooser, array);
			}
		}

		[Serializable]
		internal sealed class CreateGroupStepDispatcher : FSharpFunc<Unit, Unit>
		{
			public FSharpFunc<Message, Unit> dispatch;

			internal CreateGroupStepDispatcher(FSharpFunc<Message, Unit> dispatch)
			{
				this.dispatch = dispatch;
			}

			public override Unit Invoke(Unit unused)
			{
				// Moves the page to the CreateGroup step. The Next button runs this as its
				// command.
				return dispatch.Invoke(Message.NewChangeStep(Steps.CreateGroup));
			}
		}

		[Serializable]
		internal sealed class ButtonFactory : FSharpFunc<Unit, Button>
		{
			public override Button Invoke(Unit unitVar)
			{
				return new Button();
			}
		}

		[Serializable]
		internal sealed class ButtonUpdater : OptimizedClosures.FSharpFunc<FSharpValueOption<ViewElement>, ViewElement, Button, Unit>
		{
			public override Unit Invoke(FSharpValueOption<ViewElement> prev, ViewElement curr, Button target)
			{
				ViewBuilders.UpdateButton(prev, curr, target);
				return null;
			}
		}

		[Serializable]
		internal sealed class NoOpButtonAttachedUpdater : OptimizedClosures.FSharpFunc<int, FSharpValueOption<ViewElement>, ViewElement, object, Unit>
		{
			public override Unit Invoke(int key, FSharpValueOption<ViewElement> prev, ViewElement curr, object target)
			{
				return null;
			}
		}

		[Serializable]
		internal sealed partial class ContactListElements : GeneratedSequenceBase<ViewElement>
		{
			/// <summary>
			/// Read only to check SearchStatus when choosing the placeholder.
			/// </summary>
			public Model model;
			public FSharpFunc<Message, Unit> dispatch;
			/// <summary>
			/// Only its length matters here: it decides whether the Next button is visible.
			/// </summary>
			public FSharpList<ViewElement> selectedUsers;
			public double buttonBottomPadding;
			public Thickness fastListPadding;
			/// <summary>
			/// Prebuilt peer views. If this array is empty, a placeholder is yielded in place of
			/// the contact list.
			/// </summary>
			public ViewElement[] views;
			/// <summary>
			/// Enumerator over the contact list while it is being yielded (states 1 and 2). It is
			/// null once disposed.
			/// </summary>
			public IEnumerator<ViewElement> @enum;
			/// <summary>
			/// State: 0 not started, 1 or 2 inside the contact list, 3 or 4 after the placeholder,
			/// 5 after the button, 6 finished.
			/// </summary>
			public int pc;
			public ViewElement current;

			public ContactListElements(Model model, FSharpFunc<Message, Unit> dispatch, FSharpList<ViewElement> selectedUsers, double buttonBottomPadding, Thickness fastListPadding, ViewElement[] views, IEnumerator<ViewElement> @enum, int pc, ViewElement current)
			{
				this.model = model;
				this.dispatch = dispatch;
				this.selectedUsers = selectedUsers;
				this.buttonBottomPadding = buttonBottomPadding;
				this.fastListPadding = fastListPadding;
				this.views = views;
				this.@enum = @enum;
				this.pc = pc;
				this.current = current;
			}

			/// <summary>
			/// Follows the GeneratedSequenceBase protocol: returning 1 means current holds the next
			/// element, and returning 0 means the sequence is finished.
			/// </summary>
			public override int GenerateNext(ref IEnumerable<ViewElement> next)
			{
				switch (pc)
				{
					case 1:
						// State 1 disposes the contact enumerator before moving straight on to the
						// button.
						DisposeContacts();
						return YieldNextButton();
					case 2:
						return YieldNextContact();
					case 3:
					case 4:
						return YieldNextButton();
					// The button is always the last element, so the call after it ends the
					// sequence.
					case 5:
						pc = 6;
						current = null;
						return 0;
					case 6:
						current = null;
						return 0;
					default:
						// With one or more views, the output is the contact-list elements and then
						// the button. With none, it is a placeholder and then the button.
						if (views.Length > 0)
						{
							// Enumerated lazily: each GenerateNext call advances this enumerator
							// by one element.
							IEnumerable<ViewElement> contacts = CreateGroupPage.contactList(fastListPadding, views, null);
							@enum = contacts.GetEnumerator();
							pc = 1;
							return YieldNextContact();
						}
						return YieldPlaceholder();
				}
			}

			private int YieldNextContact()
			{
				// When the contacts run out, the enumerator is disposed and the same call yields
				// the button, so the sequence never stalls between them.
				if (@enum.MoveNext())
				{
					pc = 2;
					current = @enum.Current;
					return 1;
				}
				DisposeContacts();
				return YieldNextButton();
			}

			private void DisposeContacts()
			{
				pc = 6;
				// pc is set to 6 before Dispose, so Close will not dispose the enumerator a second
				// time.
				LanguagePrimitives.IntrinsicFunctions.Dispose(@enum);
				@enum = null;
			}

			private int YieldPlaceholder()
			{
				ViewElement placeholder;
				// While search is active, a missing result shows nothing. Only when search is
				// disabled does the "no contacts" empty view appear.
				if (!model.SearchStatus.Equals(Models.ChatsInfoPage.SearchStatus.Disabled, LanguagePrimitives.GenericEqualityComparer))
				{
					pc = 3;
					placeholder = NotFoundView.nothing;
				}
				else
				{
					pc = 4;
					placeholder = NotFoundView.emptyView("no_contacts.png", "NoContacts", FSharpOption<string>.Some(Localization.Resources.ContactsPage_EmptyContacts), null);
				}
				// AbsoluteLayoutFlags.All with bounds (0, 0, 1, 1) makes the placeholder span the
				// whole absolute layout.
				current = placeholder
					.WithAttribute(ViewAttributes.LayoutFlagsAttribKey, AbsoluteLayoutFlags.All)
					.WithAttribute(ViewAttributes.LayoutBoundsAttribKey, new Rectangle(0d, 0d, 1d, 1d));
				return 1;
			}

			private int YieldNextButton()
			{
				// Setting pc to 5 first means the next GenerateNext call finishes the sequence.
				pc = 5;
				string text = Localization.Resources.CreateGroupPage_Next;
				FSharpFunc<Unit, Unit> command = new CreateGroupStepDispatcher(dispatch);
				var attributes = new AttributesBuilder(12);
				attributes.Add(ViewAttributes.BackgroundColorAttribKey, Colors.sendButton);
				attributes.Add(ViewAttributes.HeightRequestAttribKey, 50d);
				// The button is always yielded but stays hidden until at least one user is
				// selected.
				attributes.Add(ViewAttributes.IsVisibleAttribKey, selectedUsers.Length > 0);
				attributes.Add(ViewAttributes.HorizontalOptionsAttribKey, LayoutOptions.Fill);
				// The bottom margin comes from buttonBottomPadding, so the caller controls the gap
				// under the button.
				attributes.Add(ViewAttributes.MarginAttribKey, new Thickness(16d, 0d, 16d, buttonBottomPadding));
				attributes.Add(ViewAttributes.VerticalOptionsAttribKey, LayoutOptions.End);
				attributes.Add(ViewAttributes.CommandAttribKey, command);
				// ButtonCornerRadius takes an int, unlike the double used for the search-bar
				// radius.
				attributes.Add(ViewAttributes.ButtonCornerRadiusAttribKey, 10);
				attributes.Add(ViewAttributes.FontFamilyAttribKey, Fonts.mainSemibold);
				attributes.Add(ViewAttributes.FontSizeAttribKey, Buttons.accentButtonFontSize);
				attributes.Add(ViewAttributes.TextAttribKey, text);
				attributes.Add(ViewAttributes.TextColorAttribKey, Buttons.accentButtonTextColor);
				// The button is positioned proportionally with bounds (0, 1, 1, 1) under
				// AbsoluteLayoutFlags.All and uses vertical option End.
				current = ViewElement.Create<Button>(new ButtonFactory(), new ButtonUpdater(), new NoOpButtonAttachedUpdater(), attributes)
					.WithAttribute(ViewAttributes.LayoutFlagsAttribKey, AbsoluteLayoutFlags.All)
					.WithAttribute(ViewAttributes.LayoutBoundsAttribKey, new Rectangle(0d, 1d, 1d, 1d));
				return 1;
			}

			/// <summary>
			/// Ends enumeration early: if the contact enumerator is open (state 1 or 2) it is
			/// disposed, and the state is forced to 6.
			/// </summary>
			public override void Close()
			{
				Exception error = null;
				while (pc != 6)
				{
					try
					{
						if (pc == 1 || pc == 2)
						{
							// pc becomes 6 before Dispose, so even if Dispose throws, the loop
							// ends after a single pass.
							pc = 6;
							LanguagePrimitives.IntrinsicFunctions.Dispose(@enum);
						}
						pc = 6;
						current = null;
					}
					catch (Exception e)
					{
						error = e;
					}
				}
				// An exception caught during cleanup is thrown again only after the state has been
				// marked finished.
				if (error != null)
				{
					throw error;
				}
			}
		}
	}
}

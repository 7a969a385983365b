/*
 * Builds the Fabulous view elements for a chat-list tab: a list of chat rows when chats exist, and
 * an empty-state panel with an image, title and tappable button when they do not. BuildChatsView
 * maps each chat to a row element. It then passes the rows into one FastList element together with
 * insets, two strings from the "communications_%A_%A" format, the tab's list reference and its
 * saved scroll state. BuildEmptyChatsView nests a label inside a tappable frame and hands it to a
 * shared empty view. The nested creator, updater and key-handler classes are the triples that
 * ViewElement.Create takes to make and refresh native controls, and PeerAvatarSequence lazily
 * yields a centered avatar followed by a platform-specific avatar view.
 */
using System;
using System.Collections.Generic;
using Fabulous;
using Fabulous.XamarinForms;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Core.CompilerServices;
using Messenger.Models.ChatsInfoPage;
using Xamarin.Forms;

namespace Messenger
{
	public static partial class ChatsInfoPage
	{
		internal static partial class Views
		{
			/// <summary>
			/// Returns a curried function that fills "communications_%A_%A" with a communication
			/// type and then a search status, each printed with %A. A new format object is built on
			/// every call, and BuildChatsView calls this twice.
			/// </summary>
			private static FSharpFunc<global::Messenger.Models.ChatsInfoPage.CommunicationType, FSharpFunc<SearchStatus, string>> CommunicationsFormat()
			{
				return PrintfModule.PrintFormatToStringThen<FSharpFunc<global::Messenger.Models.ChatsInfoPage.CommunicationType, FSharpFunc<SearchStatus, string>>>(
					new PrintfFormat<FSharpFunc<global::Messenger.Models.ChatsInfoPage.CommunicationType, FSharpFunc<SearchStatus, string>>, Unit, string, string, Tuple<global::Messenger.Models.ChatsInfoPage.CommunicationType, SearchStatus>>("communications_%A_%A"));
			}

			internal static ViewElement BuildChatsView(Model model, global::Messenger.Models.ChatsInfoPage.CommunicationType communicationType, IEnumerable<ChatInfoModel> chats, FSharpFunc<Message, Unit> dispatch, ChatTabState currentTypeModel, Unit unitVar)
			{
				// The sequence is turned into an array once so that mapping runs over a fixed
				// collection. An empty sequence yields an empty items array and still produces a
				// FastList.
				ChatInfoModel[] chatArray = ArrayModule.OfSeq(chats);
				// buildItem captures model and dispatch and is wrapped by ChatItemMapper, so each
				// row element comes from one ChatInfoModel, in the array's order.
				FSharpFunc<ChatInfoModel, ViewElement> buildItem = new ChatItemBuilder(model, dispatch);
				ViewElement[] items = ArrayModule.OfSeq(SeqModule.Map<ChatInfoModel, ViewElement>(new ChatItemMapper(model, buildItem), chatArray));

				// This string and labelText use the same format with the same two inputs through
				// different wrapper classes, so both change whenever either the communication type
				// or the search status changes.
				FSharpOption<string> key = FSharpOption<string>.Some(
					FSharpFunc<global::Messenger.Models.ChatsInfoPage.CommunicationType, SearchStatus>.InvokeFast<string>(
						new CommunicationKeyFormatter(CommunicationsFormat()), communicationType, model.SearchStatus));
				FSharpOption<Thickness> zeroInset = FSharpOption<Thickness>.Some(new Thickness(0d));
				// Top padding depends on the platform: 10 on Android and 14 elsewhere. It is
				// applied only to the top edge, while the other inset is zero on every side.
				double top = Runtime.isAndroid ? 10d : 14d;
				FSharpOption<Thickness> topInset = FSharpOption<Thickness>.Some(new Thickness(0d, top, 0d, 0d));
				FSharpOption<string> labelText = FSharpOption<string>.Some(
					FSharpFunc<global::Messenger.Models.ChatsInfoPage.CommunicationType, SearchStatus>.InvokeFast<string>(
						new CommunicationLabelFormatter(CommunicationsFormat()), communicationType, model.SearchStatus));
				// Row height scales with the configured font size against a base of 12. At 12 it
				// is 64 + 8 = 72, and at 18 it is 64 × 1.5 + 8 = 104.
				FSharpOption<double> rowHeight = FSharpOption<double>.Some((48d + 16d) * (global::Messenger.Shared.Config.Current.FontSize / 12d) + 8d);

				// Arguments are positional, and each null stands for an F# None that leaves that
				// property unset, so shifting any argument changes which property it sets. ListRef
				// and ScrollState come from the current tab's state so the list keeps its
				// reference and scroll position across rebuilds.
				return global::Fabulous.Messenger.FastList.FastListExtensions.FastList(
					key, null, null, zeroInset, topInset,
					null, null, null, null, null, null, null, null, null, null,
					null, null, null, null, null, null, null, null, null, null,
					null, null, null, null, null, null, null, null, null, null,
					null, null, null, null, null, null, null, null, null, null,
					null, null, null, null, null, null,
					labelText,
					null, null, null, null,
					FSharpOption<ViewRef<global::Messenger.Xamarin.FastList.FastListView>>.Some(currentTypeModel.ListRef),
					null, null, null, null,
					FSharpOption<ViewElement[]>.Some(items),
					null, null,
					rowHeight,
					FSharpOption<FSharpOption<global::Messenger.Xamarin.FastList.FastListScrollState>>.Some(currentTypeModel.ScrollState));
			}

			internal static ViewElement BuildEmptyChatsView(Model model, FSharpFunc<Message, Unit> dispatch, Unit unitVar)
			{
				string image;
				string imageKey;
				string title;
				string buttonText;
				// Only Dialogs gets the chat wording and the no_chats image; any other
				// communication type falls into the group branch. The comparison uses F# generic
				// equality.
				if (model.CommunicationType.Equals((object)global::Messenger.Models.ChatsInfoPage.CommunicationType.Dialogs, LanguagePrimitives.GenericEqualityComparer))
				{
					image = "no_chats.png";
					imageKey = "NoChats";
					title = global::Localization.Resources.ChatsInfoPage_EmptyChats;
					buttonText = global::Localization.Resources.ChatsInfoPage_SendMessage;
				}
				else
				{
					image = "no_groups.png";
					imageKey = "NoGroups";
					title = global::Localization.Resources.ChatsInfoPage_EmptyGroups;
					buttonText = global::Localization.Resources.ChatsInfoPage_CreateGroup;
				}

				// Each builder's capacity equals the number of attributes added to it (5 here,
				// then 1 and 9 below), so adding an attribute means raising the count to match.
				var labelAttributes = new AttributesBuilder(5);
				labelAttributes.Add(ViewAttributes.HorizontalOptionsAttribKey, LayoutOptions.Center);
				labelAttributes.Add(ViewAttributes.VerticalOptionsAttribKey, LayoutOptions.Center);
				labelAttributes.Add(ViewAttributes.FontSizeAttribKey, Fonts.size(17d));
				labelAttributes.Add(ViewAttributes.TextAttribKey, buttonText);
				labelAttributes.Add(ViewAttributes.TextColorAttribKey, Color.Black);
				// The label is built first because it becomes the frame's Content.
				ViewElement buttonLabel = ViewElement.Create<Label>(new LabelCreator(), new LabelUpdater7(), new LabelKeyHandler(), labelAttributes);

				var tapAttributes = new AttributesBuilder(1);
				// The command is a unit function that TapDispatcher builds from dispatch. The
				// frame carries the gesture rather than the label, so a tap anywhere on the frame
				// triggers it.
				tapAttributes.Add<FSharpFunc<Unit, Unit>>(ViewAttributes.CommandAttribKey, new TapDispatcher(dispatch));
				ViewElement tapGesture = ViewElement.Create<TapGestureRecognizer>(new TapRecognizerCreator(), new TapRecognizerUpdater(), new TapRecognizerKeyHandler(), tapAttributes);

				var frameAttributes = new AttributesBuilder(9);
				frameAttributes.Add(ViewAttributes.BackgroundColorAttribKey, Color.FromHex("#FAE279"));
				frameAttributes.Add(ViewAttributes.GestureRecognizersAttribKey, new ViewElement[] { tapGesture });
				frameAttributes.Add(ViewAttributes.HorizontalOptionsAttribKey, LayoutOptions.Center);
				frameAttributes.Add(ViewAttributes.MarginAttribKey, new Thickness(12d));
				frameAttributes.Add(ViewAttributes.VerticalOptionsAttribKey, LayoutOptions.Center);
				frameAttributes.Add(ViewAttributes.PaddingAttribKey, new Thickness(28d, 12d));
				frameAttributes.Add(ViewAttributes.ContentAttribKey, buttonLabel);
				frameAttributes.Add(ViewAttributes.FrameCornerRadiusAttribKey, 12d);
				frameAttributes.Add(ViewAttributes.HasShadowAttribKey, false);
				// The frame serves as the button: corner radius 12, no shadow, 28 horizontal and
				// 12 vertical padding, and a 12 margin on every side.
				ViewElement button = ViewElement.Create<Frame>(new FrameCreator(), new FrameUpdater2(), new FrameKeyHandler(), frameAttributes);

				// The button goes in as a one-element F# list of extra content, next to the image,
				// its key and the title.
				return SharedControls.NotFoundView.emptyView(
					image,
					imageKey,
					FSharpOption<string>.Some(title),
					FSharpOption<FSharpList<ViewElement>>.Some(FSharpList<ViewElement>.Cons(button, FSharpList<ViewElement>.Empty)));
			}

			/// <summary>
			/// Makes a fresh empty ContentView each time Fabulous needs a new native instance.
			/// </summary>
			internal sealed class ContentViewCreator : FSharpFunc<Unit, ContentView>
			{
				internal ContentViewCreator()
				{
				}

				public override ContentView Invoke(Unit unitVar)
				{
					return new ContentView();
				}
			}

			/// <summary>
			/// Hands property diffing between the previous and current element to
			/// ViewBuilders.UpdateContentView. Returning null stands for F# unit.
			/// </summary>
			internal sealed class ContentViewUpdater : OptimizedClosures.FSharpFunc<FSharpValueOption<ViewElement>, ViewElement, ContentView, Unit>
			{
				internal ContentViewUpdater()
				{
				}

				public override Unit Invoke(FSharpValueOption<ViewElement> prev, ViewElement curr, ContentView target)
				{
					ViewBuilders.UpdateContentView(prev, curr, target);
					return null;
				}
			}

			/// <summary>
			/// Does nothing for keyed updates; the null return stands for unit.
			/// </summary>
			internal sealed class ContentViewKeyHandler : OptimizedClosures.FSharpFunc<int, FSharpValueOption<ViewElement>, ViewElement, object, Unit>
			{
				internal ContentViewKeyHandler()
				{
				}

				public override Unit Invoke(int key, FSharpValueOption<ViewElement> prev, ViewElement curr, object target)
				{
					return null;
				}
			}

			/// <summary>
			/// Lazy sequence run as a state machine on StateIndex: 0 builds the centered avatar, 1
			/// picks the platform view, and 2 to 4 end it. GenerateNext returns 1 after setting
			/// current to one element, 2 after setting next to a nested sequence to splice in, and
			/// 0 when finished.
			/// </summary>
			internal sealed class PeerAvatarSequence : GeneratedSequenceBase<ViewElement>
			{
				public global::Messenger.Shared.Storage.Types.PeerData peerData;
				public int StateIndex;
				public ViewElement current;

				public PeerAvatarSequence(global::Messenger.Shared.Storage.Types.PeerData peerData, int stateIndex, ViewElement current)
				{
					this.peerData = peerData;
					this.StateIndex = stateIndex;
					this.current = current;
				}

				public override int GenerateNext(ref IEnumerable<ViewElement> next)
				{
					switch (StateIndex)
					{
						case 1:
							if (Runtime.isiOS)
							{
								// On iOS the state becomes 2, otherwise 3. Both lead to the
								// finishing case on the next call, once the nested sequence is
								// exhausted.
								StateIndex = 2;
								next = Views.IosChatInfoAvatarView(peerData, null);
								return 2;
							}
							StateIndex = 3;
							next = Views.ChatInfoAvatarView(peerData, null);
							return 2;
						case 2:
						case 3:
						case 4:
							StateIndex = 4;
							// Clearing current releases the last element, and state 4 makes every
							// later call return 0 again.
							current = null;
							return 0;
						default:
							StateIndex = 1;
							// The state is set to 1 before returning so the next call moves on to
							// the platform branch. With FontSize 12 the avatar size is 64, and
							// with 15 it is 80; an Id of 42 gives "avatar_42" as the last
							// argument.
							ViewElement avatar = Avatars.drawAvatar(
								64d * (global::Messenger.Shared.Config.Current.FontSize / 12d),
								peerData.Id,
								peerData.PeerAvatar,
								PrintfModule.PrintFormatToStringThen<FSharpFunc<long, string>>(
									new PrintfFormat<FSharpFunc<long, string>, Unit, string, string, long>("avatar_%i")).Invoke(peerData.Id));
							var attributes = new AttributesBuilder(3);
							attributes.Add(ViewAttributes.HorizontalOptionsAttribKey, LayoutOptions.Center);
							attributes.Add(ViewAttributes.VerticalOptionsAttribKey, LayoutOptions.Center);
							attributes.Add(ViewAttributes.ContentAttribKey, avatar);
							current = ViewElement.Create<ContentView>(new ContentViewCreator(), new ContentViewUpdater(), new ContentViewKeyHandler(), attributes);
							return 1;
					}
				}

				public override void Close()
				{
					// Close jumps straight to the finished state without producing anything more.
					StateIndex = 4;
				}

				public override bool CheckClose => false;

				public override ViewElement LastGenerated => current;

				public override IEnumerator<ViewElement> GetFreshEnumerator()
				{
					// Each new enumeration starts from state 0 with no current element, so the
					// avatar is built again rather than shared with this instance.
					return new PeerAvatarSequence(peerData, 0, null);
				}
			}

			/// <summary>
			/// Same creator, updater and no-op key-handler pattern as the ContentView classes, with
			/// ViewBuilders.UpdateStackLayout doing the diffing.
			/// </summary>
			internal sealed class StackLayoutCreator : FSharpFunc<Unit, StackLayout>
			{
				internal StackLayoutCreator()
				{
				}

				public override StackLayout Invoke(Unit unitVar)
				{
					return new StackLayout();
				}
			}

			internal sealed class StackLayoutUpdater : OptimizedClosures.FSharpFunc<FSharpValueOption<ViewElement>, ViewElement, StackLayout, Unit>
			{
				internal StackLayoutUpdater()
				{
				}

				public override Unit Invoke(FSharpValueOption<ViewElement> prev, ViewElement curr, StackLayout target)
				{
					ViewBuilders.UpdateStackLayout(prev, curr, target);
					return null;
				}
			}

			internal sealed class StackLayoutKeyHandler : OptimizedClosures.FSharpFunc<int, FSharpValueOption<ViewElement>, ViewElement, object, Unit>
			{
				internal StackLayoutKeyHandler()
				{
				}

				public override Unit Invoke(int key, FSharpValueOption<ViewElement> prev, ViewElement curr, object target)
				{
					return null;
				}
			}

			/// <summary>
			/// This triple and the EmptyStateLabel triple behave the same way: each makes a new
			/// Label, diffs it with ViewBuilders.UpdateLabel and ignores keyed updates.
			/// </summary>
			internal sealed class PlainLabelCreator : FSharpFunc<Unit, Label>
			{
				internal PlainLabelCreator()
				{
				}

				public override Label Invoke(Unit unitVar)
				{
					return new Label();
				}
			}

			internal sealed class PlainLabelUpdater : OptimizedClosures.FSharpFunc<FSharpValueOption<ViewElement>, ViewElement, Label, Unit>
			{
				internal PlainLabelUpdater()
				{
				}

				public override Unit Invoke(FSharpValueOption<ViewElement> prev, ViewElement curr, Label target)
				{
					ViewBuilders.UpdateLabel(prev, curr, target);
					return null;
				}
			}

			internal sealed class PlainLabelKeyHandler : OptimizedClosures.FSharpFunc<int, FSharpValueOption<ViewElement>, ViewElement, object, Unit>
			{
				internal PlainLabelKeyHandler()
				{
				}

				public override Unit Invoke(int key, FSharpValueOption<ViewElement> prev, ViewElement curr, object target)
				{
					return null;
				}
			}

			internal sealed class EmptyStateLabelCreator : FSharpFunc<Unit, Label>
			{
				internal EmptyStateLabelCreator()
				{
				}

				public override Label Invoke(Unit unitVar)
				{
					return new Label();
				}
			}

			internal sealed class EmptyStateLabelUpdater : OptimizedClosures.FSharpFunc<FSharpValueOption<ViewElement>, ViewElement, Label, Unit>
			{
				internal EmptyStateLabelUpdater()
				{
				}

				public override Unit Invoke(FSharpValueOption<ViewElement> prev, ViewElement curr, Label target)
				{
					ViewBuilders.UpdateLabel(prev, curr, target);
					return null;
				}
			}

			internal sealed class EmptyStateLabelKeyHandler : OptimizedClosures.FSharpFunc<int, FSharpValueOption<ViewElement>, ViewElement, object, Unit>
			{
				internal EmptyStateLabelKeyHandler()
				{
				}

				public override Unit Invoke(int key, FSharpValueOption<ViewElement> prev, ViewElement curr, object target)
				{
					return null;
				}
			}

			/// <summary>
			/// Returns Colors.onlineCircle on each invocation, so the colour is read when called
			/// rather than stored in the instance.
			/// </summary>
			internal sealed class OnlineCircleColorProvider : FSharpFunc<Unit, Color>
			{
				internal OnlineCircleColorProvider()
				{
				}

				public override Color Invoke(Unit unitVar0)
				{
					return Colors.onlineCircle;
				}
			}
		}
	}
}

/*
 * Builds the calls list view by turning each call into a row element, attaching a scroll handler
 * and handing both to a FastList with a white background, the given margin, a fixed width and a
 * key per chat.
 */
using System.Collections.Generic;
using Fabulous;
using Messenger.Platform;
using Messenger.Shared.Storage.Types;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Xamarin.Forms;
using Color = Xamarin.Forms.Color;
using FastListX = Messenger.Xamarin.FastList;
namespace Messenger {
	public static partial class CallsPage {
		internal static ViewElement BuildView(Thickness getListMargin, IEnumerable<Call> calls, Model model, FSharpFunc<Message, Unit> dispatch) {
			// Both refs start at zero and go to the row sequence; heightCell also goes to the
			// scroll handler, so the two share one value.
			FSharpRef<int> heightCell = new FSharpRef<int>(0);
			FSharpRef<int> maxCharPerLine = new FSharpRef<int>(0);
			// ToArray runs the whole sequence now, so all rows exist before the list is built.
			ViewElement[] cells = SeqModule.ToArray<ViewElement>(new CallRowsSequence(calls, model, dispatch, heightCell, maxCharPerLine, null, null, null, 0, null));
			FSharpFunc<FastListX.FastListScrolledEventArgs, Unit> scrolledCell = new ScrollHandler(calls, model, dispatch, heightCell);
			FSharpOption<string> item = FSharpOption<string>.Some("CallListPage");
			FSharpOption<Thickness> item2 = FSharpOption<Thickness>.Some(getListMargin);
			FSharpOption<Color> item3 = FSharpOption<Color>.Some(Colors.white);
			Size landscapeIndependentScreenSize = DeviceModule.getLandscapeIndependentScreenSize();
			// Width is the landscape-independent screen width minus 8 on each side, so a 360-wide
			// screen gives 344; the key is "calls_for_" plus the chat id.
			ViewElement content = global::Fabulous.Messenger.FastList.FastListExtensions.FastList(
				item, null, null, item2, null, null, null, null, item3,
				null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null,
				FSharpOption<double>.Some(landscapeIndependentScreenSize.Width - 8.0 * 2.0),
				null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null,
				FSharpOption<string>.Some("calls_for_" + model.chatId.ToString()),
				null, null, null, null, null, null, null, null, null,
				FSharpOption<ViewElement[]>.Some(cells),
				null,
				FSharpOption<FSharpFunc<FastListX.FastListScrolledEventArgs, Unit>>.Some(scrolledCell),
				null, null);
			return content;
		}
	}
}

/*
 * Turns one of the sticker panel's page variants into a self-contained page model: a Fabulous view
 * loop for the page's own content, with a navigation panel laid out beneath it. createModel
 * chooses the model type, starting state and init/update/view functions from the page tag and
 * passes them to createView. createView wires a loop program, a dispatcher and a subscription list
 * into view, init and dispose closures. The loop and the subscription list sit in mutable ref
 * cells captured by those closures, so the init closure fills the list that the dispose closure
 * later disposes. Each page's update result is rewrapped so the navigation message it emits
 * arrives as a NavigationMessage, and the small sealed classes are F# function objects that
 * forward to the page modules' functions.
 */
using System;
using System.Collections.Generic;
using Fabulous;
using Xamarin.Forms;
using Fabulous.XamarinForms;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using StickerSetModel = Messenger.ChatPage.Stickers.StickerPage.StickerSetModel;
using StickerSetMessage = MtProto.Api.Scheme.Messages.StickerSet;
using Messenger.Models.Media;

namespace Messenger
{
    [RequireQualifiedAccess]
    public static class StickerPanelPage
    {
        /// <summary>
        /// Builds a string key per page variant; within this file it feeds only the logging tag
        /// built in createView. For a sticker set page it embeds the set's structural hash, so
        /// pages showing equal sticker sets produce the same key, and a hash collision would let
        /// two different sets share one.
        /// </summary>
        internal static string key(StickersPanelPage page)
        {
            switch (page.Tag)
            {
                case StickersPanelPage.Tags.StickerPage:
                    {
                        // A StickerPage tag means the value is the StickerPage case, so this cast
                        // succeeds.
                        var s = ((StickersPanelPage.StickerPage)page)._stickerSet;

                        // GenericEqualityERComparer hashes by structure rather than by reference,
                        // so the key depends on the sticker set's field values; its
                        // equivalence-relation semantics treat NaN as equal to itself, which keeps
                        // the hash consistent with equality.
                        return $"stickers_page__sticker_page_{s.GetHashCode(LanguagePrimitives.GenericEqualityERComparer)}";
                    }
                case StickersPanelPage.Tags.FavouriteStickers: return "favourite_page__stickers";
                case StickersPanelPage.Tags.RecentStickers: return "recent_page__stickers";
            }

            // Any tag not matched above, including the no-stickers page, falls through to this
            // key, mirroring the default branch of createModel.
            return "stickers_page__no_stickers";
        }

        // Returns a record containing the view, init and dispose functions of the page
        public static StickerPanelPageModel createView<T, TMessage>(StickersPanelPage page, T defaultValue, 
            FSharpFunc<FSharpFunc<TMessage, Unit>, Tuple<FSharpList<FSharpFunc<FSharpFunc<TMessage, Unit>, Unit>>, 
                FSharpList<IDisposable>>> init,
            FSharpFunc<TMessage, FSharpFunc<T, Tuple<T, FSharpList<FSharpFunc<FSharpFunc<TMessage, Unit>, Unit>>, StickersPanelPageNavigationMessage>>> update,
            FSharpFunc<T, FSharpFunc<FSharpFunc<TMessage, Unit>, ViewElement>> view)
        {
            // Each page gets its own navigation panel instance, built from the navigation module's
            // empty model and functions; its init, view and dispose are driven by the page's
            // initializer, view builder and disposer below.
            var navPanel = StickerPanelNavigationPanelModule.createView<Messenger.ChatPage.Stickers.StickersNavigationPanel.Model, Messenger.ChatPage.Stickers.StickersNavigationPanel.Messages>(
                Messenger.ChatPage.Stickers.StickersNavigationPanel.empty,
                new NavigationPanelInit(),
                new NavigationPanelUpdate(),
                new NavigationPanelView()
            );
            // Held in an FSharpRef so the initializer and disposer share one mutable slot: init
            // disposes whatever is there, refills it with the subscriptions the page's init
            // returns, and dispose later disposes them.
            var subs = new FSharpRef<List<IDisposable>>(new List<IDisposable>());


            // Logging tag, e.g. "StickerPanelPage/recent_page__stickers" for the recent stickers
            // page.
            var Tag = $"StickerPanelPage/{key(page)}";
            // Every page type names its loop program "StickerPanel". The update passed in is
            // wrapped by NavigationMessageMapper, so the loop sees a NavigationMessage as the
            // third result instead of the page's own StickersPanelPageNavigationMessage. The ref
            // cell lets the dispatcher, view builder and initializer all reach the same program.
            var loop = new FSharpRef<FabulousLoop.LoopProgram<T, TMessage>>(new FabulousLoop.LoopProgram<T, TMessage>
                (
                    "StickerPanel",
                    defaultValue,
                    new NavigationMessageMapper<T, TMessage>(update),
                    view
                )
            );
            // The dispatcher reads loop.contents on each message instead of capturing the program,
            // so it always targets whatever program the ref holds at dispatch time.
            FSharpFunc<TMessage, Unit> dispatch = new LoopDispatcher<TMessage, T>(loop);
            // The view builder and initializer share the same loop ref, and the initializer and
            // disposer share the same subs ref and tag; this sharing is what ties init, view and
            // dispose to one page instance.
            return new StickerPanelPageModel(
                new PageViewBuilder<T, TMessage>(navPanel, loop),
                new PageInitializer<T, TMessage>(init, navPanel, subs, Tag, loop, dispatch),
                page,
                new PageDisposer(navPanel, subs, Tag)
            );
        }

        // Creates a stickers panel page model from current stickers panel page
        public static StickerPanelPageModel createModel(StickersPanelPage page)
        {
            // Each branch supplies the page's model type, starting model and adapter functions;
            // tags not listed fall back to the no-stickers page.
            switch (page.Tag)
            {
                case StickersPanelPage.Tags.StickerPage:
                    {
                        var stickerSet = ((StickersPanelPage.StickerPage)page)._stickerSet;
                        // A sticker page starts with its set wrapped in a StickerSetModel, an
                        // empty string-to-MediaFile dictionary and a ref cell set to true.
                        // StickerPageInit also captures the same set, so the page's init can use
                        // it.
                        return createView<Messenger.ChatPage.Stickers.StickerPage.Model, Messenger.ChatPage.Stickers.StickerPage.Messages>(page, 
                            new Messenger.ChatPage.Stickers.StickerPage.Model(new StickerSetModel(stickerSet), new Dictionary<string, MediaFile>(), new FSharpRef<bool>(true)),
                            new StickerPageInit(stickerSet),
                            new StickerPageUpdate(),
                            new StickerPageView()
                        );
                    }
                case StickersPanelPage.Tags.FavouriteStickers:
                    // Favourite and recent pages start from their modules' empty models. Their
                    // update adapters return the model unchanged, so messages dispatched to these
                    // loops leave the model as it is.
                    return createView<Messenger.ChatPage.Stickers.FavouriteStickersPage.Model, Messenger.ChatPage.Stickers.FavouriteStickersPage.Messages>(page, 
                        Messenger.ChatPage.Stickers.FavouriteStickersPage.empty,
                        new FavouriteStickersInit(),
                        new FavouriteStickersUpdate(),
                        new FavouriteStickersView()
                    );
                case StickersPanelPage.Tags.RecentStickers:
                    return createView<Messenger.ChatPage.Stickers.RecentStickersPage.Model, Messenger.ChatPage.Stickers.RecentStickersPage.Messages>(page, 
                        Messenger.ChatPage.Stickers.RecentStickersPage.empty,
                        new RecentStickersInit(),
                        new RecentStickersUpdate(),
                        new RecentStickersView()
                    );
            }
            // Default case, reached for the no-stickers tag and for any tag not listed above.
            return createView<Messenger.ChatPage.Stickers.NoStickersPage.Model, Messenger.ChatPage.Stickers.NoStickersPage.Messages>(page,
                Messenger.ChatPage.Stickers.NoStickersPage.empty,
                new NoStickersInit(),
                new NoStickersUpdate(),
                new NoStickersView()
            );
        }

        /// <summary>
        /// Gives the navigation panel module's init the F# function shape the navigation panel
        /// builder expects: a dispatch function in, and a list of commands plus a list of
        /// subscriptions out.
        /// </summary>
        internal sealed class NavigationPanelInit : FSharpFunc<FSharpFunc<Messenger.ChatPage.Stickers.StickersNavigationPanel.Messages, Unit>, 
            Tuple<FSharpList<FSharpFunc<FSharpFunc<Messenger.ChatPage.Stickers.StickersNavigationPanel.Messages, Unit>, Unit>>, FSharpList<IDisposable>>>
        {
            public override Tuple<FSharpList<FSharpFunc<FSharpFunc<Messenger.ChatPage.Stickers.StickersNavigationPanel.Messages, Unit>, Unit>>, FSharpList<IDisposable>> 
                Invoke(FSharpFunc<Messenger.ChatPage.Stickers.StickersNavigationPanel.Messages, Unit> dispatch)
            {
                return Messenger.ChatPage.Stickers.StickersNavigationPanel.init(dispatch);
            }
        }

        /// <summary>
        /// Deriving from the two-argument OptimizedClosures.FSharpFunc lets callers pass message
        /// and model in one call while curried application still works.
        /// </summary>
        internal sealed class NavigationPanelUpdate : OptimizedClosures.FSharpFunc<Messenger.ChatPage.Stickers.StickersNavigationPanel.Messages, 
            Messenger.ChatPage.Stickers.StickersNavigationPanel.Model, 
            Tuple<Messenger.ChatPage.Stickers.StickersNavigationPanel.Model, FSharpList<FSharpFunc<FSharpFunc<Messenger.ChatPage.Stickers.StickersNavigationPanel.Messages, Unit>, Unit>>, StickersPanelPageNavigationMessage>>
        {
            public override Tuple<Messenger.ChatPage.Stickers.StickersNavigationPanel.Model, FSharpList<FSharpFunc<FSharpFunc<Messenger.ChatPage.Stickers.StickersNavigationPanel.Messages, Unit>, Unit>>, StickersPanelPageNavigationMessage> 
                Invoke(Messenger.ChatPage.Stickers.StickersNavigationPanel.Messages message, Messenger.ChatPage.Stickers.StickersNavigationPanel.Model model)
            {
                // Forwards to the navigation panel's update, whose third result is already a
                // StickersPanelPageNavigationMessage.
                return Messenger.ChatPage.Stickers.StickersNavigationPanel.update<Messenger.ChatPage.Stickers.StickersNavigationPanel.Messages>(message, model);
            }
        }

        /// <summary>
        /// Renders the navigation panel from its model and dispatch function.
        /// </summary>
        internal sealed class NavigationPanelView : OptimizedClosures.FSharpFunc<Messenger.ChatPage.Stickers.StickersNavigationPanel.Model, 
            FSharpFunc<Messenger.ChatPage.Stickers.StickersNavigationPanel.Messages, Unit>, ViewElement>
        {
            public override ViewElement Invoke(Messenger.ChatPage.Stickers.StickersNavigationPanel.Model model, FSharpFunc<Messenger.ChatPage.Stickers.StickersNavigationPanel.Messages, Unit> dispatch)
            {
                return Messenger.ChatPage.Stickers.StickersNavigationPanel.view(model, dispatch);
            }
        }

        /// <summary>
        /// Wraps a page's curried update so its result matches what the loop program requires.
        /// Model and commands pass through unchanged, and the third element, the page's
        /// StickersPanelPageNavigationMessage, is wrapped as the StickersPanelNavigation case of
        /// NavigationMessage.
        /// </summary>
        internal sealed class NavigationMessageMapper<T, TMessage> : OptimizedClosures.FSharpFunc<TMessage, T, 
            Tuple<T, FSharpList<FSharpFunc<FSharpFunc<TMessage, Unit>, Unit>>, NavigationMessage>>
        {
            /// <summary>
            /// The page's curried update: it takes the message, then the model, and returns the new
            /// model, the commands and a navigation message.
            /// </summary>
            private readonly FSharpFunc<TMessage, FSharpFunc<T, Tuple<T, FSharpList<FSharpFunc<FSharpFunc<TMessage, Unit>, Unit>>, StickersPanelPageNavigationMessage>>> update;

            internal NavigationMessageMapper(FSharpFunc<TMessage, FSharpFunc<T, Tuple<T, FSharpList<FSharpFunc<FSharpFunc<TMessage, Unit>, Unit>>, StickersPanelPageNavigationMessage>>> update)
            {
                this.update = update;
            }

            public override Tuple<T, FSharpList<FSharpFunc<FSharpFunc<TMessage, Unit>, Unit>>, NavigationMessage> Invoke(TMessage msg, T model)
            {
                // The update is curried, so it is applied to the message first and then to the
                // model, and the resulting tuple is deconstructed into model, commands and
                // navigation message.
                var (m, c, d) = update.Invoke(msg).Invoke(model);
                // For example, a page returning NoOp yields
                // NavigationMessage.StickersPanelNavigation(NoOp) here, so every page reports
                // navigation through the same NavigationMessage case.
                return Tuple.Create(m, c, 
                    NavigationMessage.NewStickersPanelNavigation(d));
            }
        }

        /// <summary>
        /// F# function that forwards each message to the loop program currently held in the shared
        /// ref; it returns null because Unit values are represented as null on the C# side.
        /// </summary>
        internal sealed class LoopDispatcher<TMessage, T> : FSharpFunc<TMessage, Unit>
        {
            private readonly FSharpRef<FabulousLoop.LoopProgram<T, TMessage>> loop;

            internal LoopDispatcher(FSharpRef<FabulousLoop.LoopProgram<T, TMessage>> loop)
            {
                this.loop = loop;
            }

            public override Unit Invoke(TMessage msg)
            {
                // Dereferencing at call time means the dispatcher still works if the ref's
                // contents are replaced after this object is built.
                loop.contents.dispatch(msg);
                return null;
            }
        }

        /// <summary>
        /// Factory handed to ViewElement.Create so Fabulous can construct the Grid control when it
        /// first materialises the element.
        /// </summary>
        internal sealed class GridFactory : FSharpFunc<Unit, Grid>
        {
            public override Grid Invoke(Unit unitVar)
            {
                return new Grid();
            }
        }

        /// <summary>
        /// Applies the attribute differences between the previous element (ValueNone on first
        /// creation) and the current one to an existing Grid, using Fabulous's stock grid updater.
        /// </summary>
        internal sealed class GridUpdater : OptimizedClosures.FSharpFunc<FSharpValueOption<ViewElement>, ViewElement, Grid, Unit>
        {
            public override Unit Invoke(FSharpValueOption<ViewElement> prev, ViewElement curr, Grid target)
            {
                ViewBuilders.UpdateGrid(prev, curr, target);
                return null;
            }
        }

        /// <summary>
        /// Updates the grid-attached properties, such as Row, of a child element identified by key,
        /// again through the stock Fabulous builder.
        /// </summary>
        internal sealed class GridAttachedPropertiesUpdater : OptimizedClosures.FSharpFunc<int, FSharpValueOption<ViewElement>, ViewElement, object, Unit>
        {
            public override Unit Invoke(int key, FSharpValueOption<ViewElement> prev, ViewElement curr, object target)
            {
                ViewBuilders.UpdateGridAttachedProperties(key, prev, curr, target);
                return null;
            }
        }

        /// <summary>
        /// Builds the page's view element: a Grid whose first row takes all remaining height for
        /// the page content and whose second row sizes to the navigation panel.
        /// </summary>
        internal sealed class PageViewBuilder<T, TMessage> : FSharpFunc<Unit, ViewElement>
        {
            private readonly StickerPanelNavigationPanel navPanel;
            private readonly FSharpRef<FabulousLoop.LoopProgram<T, TMessage>> loop;

            internal PageViewBuilder(StickerPanelNavigationPanel navPanel, FSharpRef<FabulousLoop.LoopProgram<T, TMessage>> loop)
            {
                this.navPanel = navPanel;
                this.loop = loop;
            }

            public override ViewElement Invoke(Unit _)
            {
                // The capacity of 4 matches the four attributes added below.
                var attribs = new AttributesBuilder(4);
                // Every page type uses the same fixed key, and Fabulous uses it to identify this
                // grid when it diffs views.
                attribs.Add(ViewElement.KeyAttribKey, "sticker_page");
                // The Star first row takes the remaining height for the content, the Auto second
                // row fits the navigation panel, and zero row spacing places them edge to edge.
                attribs.Add(ViewAttributes.RowDefinitionsAttribKey, new[] { InputTypes.Dimension.Star, InputTypes.Dimension.Auto });
                attribs.Add(ViewAttributes.RowSpacingAttribKey, 0.0);
                // The first child is the view currently stored in the loop's currentView ref. It
                // has no Row attribute, so it sits in row 0 by the Grid default, while the
                // navigation panel's view is assigned to row 1.
                attribs.Add(ViewAttributes.ChildrenAttribKey, new[] { loop.contents.currentView.contents, 
                    navPanel.view.Invoke(null).WithAttribute(ViewAttributes.RowAttribKey, 1) });
                return ViewElement.Create<Grid>(new GridFactory(), new GridUpdater(), new GridAttachedPropertiesUpdater(), attribs);
            }
        }

        /// <summary>
        /// Runs page initialization: it starts the navigation panel, replaces old subscriptions,
        /// marks the loop as running and executes the page's initial commands. Calling it again
        /// first disposes the subscriptions left by the previous call, so they are not duplicated.
        /// </summary>
        internal sealed class PageInitializer<T, TMessage> : FSharpFunc<Unit, Unit>
        {
            private readonly FSharpFunc<FSharpFunc<TMessage, Unit>, Tuple<FSharpList<FSharpFunc<FSharpFunc<TMessage, Unit>, Unit>>, FSharpList<IDisposable>>> init;
            private readonly StickerPanelNavigationPanel navPanel;
            private readonly FSharpRef<List<IDisposable>> subs;
            private readonly string Tag;
            private readonly FSharpRef<FabulousLoop.LoopProgram<T, TMessage>> loop;
            private readonly FSharpFunc<TMessage, Unit> dispatch;

            internal PageInitializer(FSharpFunc<FSharpFunc<TMessage, Unit>, Tuple<FSharpList<FSharpFunc<FSharpFunc<TMessage, Unit>, Unit>>, FSharpList<IDisposable>>> init, 
                StickerPanelNavigationPanel navPanel, FSharpRef<List<IDisposable>> subs, string Tag, 
                FSharpRef<FabulousLoop.LoopProgram<T, TMessage>> loop, FSharpFunc<TMessage, Unit> dispatch)
            {
                this.init = init;
                this.navPanel = navPanel;
                this.subs = subs;
                this.Tag = Tag;
                this.loop = loop;
                this.dispatch = dispatch;
            }

            public override Unit Invoke(Unit _)
            {
                Log.trace(Tag).Invoke("Init called...");
                // The navigation panel is initialised before the page's own content on every call.
                navPanel.init.Invoke(null);
                // Restores an empty list if the ref holds null, so the dispose loop and AddRange
                // below have a list to work on.
                if (subs.contents == null)
                {
                    subs.contents = new List<IDisposable>();
                }
                // Subscriptions from an earlier init are disposed and removed before new ones are
                // added, so repeated init does not leave two sets active.
                foreach (var d in subs.contents )
                {
                    d.Dispose();
                }
                subs.contents.Clear();
                // The loop is marked as not stopped before the page's init runs and before any
                // initial command can dispatch to it.
                loop.contents.stopped = false;
                // The page's init receives the loop dispatcher and returns a list of commands to
                // run now and a list of disposables to keep until dispose.
                var (cmds, x) = init.Invoke(dispatch);
                // Subscriptions are stored before any command runs, so they are already recorded
                // if a command throws.
                subs.contents.AddRange(x);
                
                var rest = cmds;
                // Walks the F# list node by node, and the empty list's TailOrNull is null, which
                // ends the loop. For example, a two-command list runs head 1, then head 2, then
                // reaches the empty node and stops. Each command receives the same dispatcher, in
                // list order.
                while (rest.TailOrNull != null)
                {
                    var hd = rest.HeadOrDefault;
                    hd.Invoke(dispatch);
                    rest = rest.TailOrNull;
                }
                
                Log.trace(Tag).Invoke("Init done...");
                return null;
            }
        }

        /// <summary>
        /// F# function wrapper around Dispose, used with SeqModule.Iterate by PageDisposer.
        /// </summary>
        internal sealed class DisposableDisposer : FSharpFunc<IDisposable, Unit>
        {
            public override Unit Invoke(IDisposable x)
            {
                x.Dispose();
                return null;
            }
        }

        /// <summary>
        /// Tears down a page: it disposes the navigation panel first, then every subscription in
        /// the shared list.
        /// </summary>
        internal sealed class PageDisposer : FSharpFunc<Unit, Unit>
        {
            private readonly StickerPanelNavigationPanel navPanel;
            private readonly FSharpRef<List<IDisposable>> subs;
            private readonly string Tag;

            internal PageDisposer(StickerPanelNavigationPanel navPanel, FSharpRef<List<IDisposable>> subs, string Tag)
            {
                this.navPanel = navPanel;
                this.subs = subs;
                this.Tag = Tag;
            }

            public override Unit Invoke(Unit _)
            {
                Log.trace(Tag).Invoke("Dispose called...");
                navPanel.dispose.Invoke(null);
                var l = subs.contents;
                // Iterates the shared list filled by the last init, disposing each entry in list
                // order.
                SeqModule.Iterate(new DisposableDisposer(), l);
                Log.trace(Tag).Invoke("Dispose done...");
                return null;
            }
        }

        /// <summary>
        /// Adapts the no-stickers module's generic init to the init signature createView takes,
        /// fixing its type parameters to this page's dispatch function and IDisposable.
        /// </summary>
        internal sealed class NoStickersInit : FSharpFunc<FSharpFunc<Messenger.ChatPage.Stickers.NoStickersPage.Messages, Unit>, 
            Tuple<FSharpList<FSharpFunc<FSharpFunc<Messenger.ChatPage.Stickers.NoStickersPage.Messages, Unit>, Unit>>, FSharpList<IDisposable>>>
        {
            public override Tuple<FSharpList<FSharpFunc<FSharpFunc<Messenger.ChatPage.Stickers.NoStickersPage.Messages, Unit>, Unit>>, FSharpList<IDisposable>> 
                Invoke(FSharpFunc<Messenger.ChatPage.Stickers.NoStickersPage.Messages, Unit> dispatch)
            {
                return Messenger.ChatPage.Stickers.NoStickersPage.init<FSharpFunc<Messenger.ChatPage.Stickers.NoStickersPage.Messages, Unit>, IDisposable>(dispatch);
            }
        }

        /// <summary>
        /// Forwards message and model to the no-stickers module's update, whose third result is the
        /// page's navigation message.
        /// </summary>
        internal sealed class NoStickersUpdate : OptimizedClosures.FSharpFunc<Messenger.ChatPage.Stickers.NoStickersPage.Messages, 
            Messenger.ChatPage.Stickers.NoStickersPage.Model, 
            Tuple<Messenger.ChatPage.Stickers.NoStickersPage.Model, FSharpList<FSharpFunc<FSharpFunc<Messenger.ChatPage.Stickers.NoStickersPage.Messages, Unit>, Unit>>, StickersPanelPageNavigationMessage>>
        {
            public override Tuple<Messenger.ChatPage.Stickers.NoStickersPage.Model, FSharpList<FSharpFunc<FSharpFunc<Messenger.ChatPage.Stickers.NoStickersPage.Messages, Unit>, Unit>>, StickersPanelPageNavigationMessage> 
                Invoke(Messenger.ChatPage.Stickers.NoStickersPage.Messages message, Messenger.ChatPage.Stickers.NoStickersPage.Model model)
            {
                return Messenger.ChatPage.Stickers.NoStickersPage.update<Messenger.ChatPage.Stickers.NoStickersPage.Messages>(message, model);
            }
        }

        /// <summary>
        /// Renders the no-stickers page from its model and dispatch function.
        /// </summary>
        internal sealed class NoStickersView : OptimizedClosures.FSharpFunc<Messenger.ChatPage.Stickers.NoStickersPage.Model, 
            FSharpFunc<Messenger.ChatPage.Stickers.NoStickersPage.Messages, Unit>, ViewElement>
        {
            public override ViewElement Invoke(Messenger.ChatPage.Stickers.NoStickersPage.Model model, FSharpFunc<Messenger.ChatPage.Stickers.NoStickersPage.Messages, Unit> dispatch)
            {
                return Messenger.ChatPage.Stickers.NoStickersPage.view(model, dispatch);
            }
        }

        /// <summary>
        /// Captures the sticker set chosen in createModel so the sticker page's init, which needs
        /// both the set and the dispatcher, fits the one-argument init signature.
        /// </summary>
        internal sealed class StickerPageInit : FSharpFunc<FSharpFunc<Messenger.ChatPage.Stickers.StickerPage.Messages, Unit>, 
            Tuple<FSharpList<FSharpFunc<FSharpFunc<Messenger.ChatPage.Stickers.StickerPage.Messages, Unit>, Unit>>, FSharpList<IDisposable>>>
        {
            private readonly StickerSetMessage stickerSet;

            internal StickerPageInit(StickerSetMessage stickerSet)
            {
                this.stickerSet = stickerSet;
            }

            public override Tuple<FSharpList<FSharpFunc<FSharpFunc<Messenger.ChatPage.Stickers.StickerPage.Messages, Unit>, Unit>>, FSharpList<IDisposable>> 
                Invoke(FSharpFunc<Messenger.ChatPage.Stickers.StickerPage.Messages, Unit> dispatch)
            {
                return Messenger.ChatPage.Stickers.StickerPage.init(stickerSet, dispatch);
            }
        }

        /// <summary>
        /// Forwards to the sticker page module's update; NavigationMessageMapper then wraps its
        /// navigation result, as it does for every page.
        /// </summary>
        internal sealed class StickerPageUpdate : OptimizedClosures.FSharpFunc<Messenger.ChatPage.Stickers.StickerPage.Messages, 
            Messenger.ChatPage.Stickers.StickerPage.Model, 
            Tuple<Messenger.ChatPage.Stickers.StickerPage.Model, FSharpList<FSharpFunc<FSharpFunc<Messenger.ChatPage.Stickers.StickerPage.Messages, Unit>, Unit>>, StickersPanelPageNavigationMessage>>
        {
            public override Tuple<Messenger.ChatPage.Stickers.StickerPage.Model, FSharpList<FSharpFunc<FSharpFunc<Messenger.ChatPage.Stickers.StickerPage.Messages, Unit>, Unit>>, StickersPanelPageNavigationMessage> 
                Invoke(Messenger.ChatPage.Stickers.StickerPage.Messages message, Messenger.ChatPage.Stickers.StickerPage.Model model)
            {
                return Messenger.ChatPage.Stickers.StickerPage.update<Messenger.ChatPage.Stickers.StickerPage.Messages>(message, model);
            }
        }

        /// <summary>
        /// Renders the sticker page from its model and dispatch function.
        /// </summary>
        internal sealed class StickerPageView : OptimizedClosures.FSharpFunc<Messenger.ChatPage.Stickers.StickerPage.Model, 
            FSharpFunc<Messenger.ChatPage.Stickers.StickerPage.Messages, Unit>, ViewElement>
        {
            public override ViewElement Invoke(Messenger.ChatPage.Stickers.StickerPage.Model model, FSharpFunc<Messenger.ChatPage.Stickers.StickerPage.Messages, Unit> dispatch)
            {
                return Messenger.ChatPage.Stickers.StickerPage.view(model, dispatch);
            }
        }

        /// <summary>
        /// Adapts the favourite stickers module's generic init, fixing its type parameters to this
        /// page's dispatch, message and IDisposable types.
        /// </summary>
        internal sealed class FavouriteStickersInit : FSharpFunc<FSharpFunc<Messenger.ChatPage.Stickers.FavouriteStickersPage.Messages, Unit>, 
            Tuple<FSharpList<FSharpFunc<FSharpFunc<Messenger.ChatPage.Stickers.FavouriteStickersPage.Messages, Unit>, Unit>>, FSharpList<IDisposable>>>
        {
            public override Tuple<FSharpList<FSharpFunc<FSharpFunc<Messenger.ChatPage.Stickers.FavouriteStickersPage.Messages, Unit>, Unit>>, FSharpList<IDisposable>> 
                Invoke(FSharpFunc<Messenger.ChatPage.Stickers.FavouriteStickersPage.Messages, Unit> dispatch)
            {
                return Messenger.ChatPage.Stickers.FavouriteStickersPage.init<FSharpFunc<Messenger.ChatPage.Stickers.FavouriteStickersPage.Messages, Unit>, 
                    Messenger.ChatPage.Stickers.FavouriteStickersPage.Messages, IDisposable>(dispatch);
            }
        }

        /// <summary>
        /// Ignores the message and returns the model unchanged, with no commands and a NoOp
        /// navigation message, so nothing dispatched to the favourite page's loop changes its state
        /// or navigates.
        /// </summary>
        internal sealed class FavouriteStickersUpdate : OptimizedClosures.FSharpFunc<Messenger.ChatPage.Stickers.FavouriteStickersPage.Messages, 
            Messenger.ChatPage.Stickers.FavouriteStickersPage.Model, 
            Tuple<Messenger.ChatPage.Stickers.FavouriteStickersPage.Model, FSharpList<FSharpFunc<FSharpFunc<Messenger.ChatPage.Stickers.FavouriteStickersPage.Messages, Unit>, Unit>>, StickersPanelPageNavigationMessage>>
        {
            public override Tuple<Messenger.ChatPage.Stickers.FavouriteStickersPage.Model, FSharpList<FSharpFunc<FSharpFunc<Messenger.ChatPage.Stickers.FavouriteStickersPage.Messages, Unit>, Unit>>, StickersPanelPageNavigationMessage> 
                Invoke(Messenger.ChatPage.Stickers.FavouriteStickersPage.Messages message, Messenger.ChatPage.Stickers.FavouriteStickersPage.Model model)
            {
                return Tuple.Create(model, FSharpList<FSharpFunc<
                    FSharpFunc<Messenger.ChatPage.Stickers.FavouriteStickersPage.Messages, Unit>, 
                    Unit>>.Empty, StickersPanelPageNavigationMessage.NoOp);
            }
        }

        /// <summary>
        /// Renders the favourite stickers page from its model and dispatch function.
        /// </summary>
        internal sealed class FavouriteStickersView : OptimizedClosures.FSharpFunc<Messenger.ChatPage.Stickers.FavouriteStickersPage.Model, 
            FSharpFunc<Messenger.ChatPage.Stickers.FavouriteStickersPage.Messages, Unit>, ViewElement>
        {
            public override ViewElement Invoke(Messenger.ChatPage.Stickers.FavouriteStickersPage.Model model, FSharpFunc<Messenger.ChatPage.Stickers.FavouriteStickersPage.Messages, Unit> dispatch)
            {
                return Messenger.ChatPage.Stickers.FavouriteStickersPage.view(model, dispatch);
            }
        }

        /// <summary>
        /// Adapts the recent stickers module's generic init, fixing its type parameters to this
        /// page's dispatch, message and IDisposable types.
        /// </summary>
        internal sealed class RecentStickersInit : FSharpFunc<FSharpFunc<Messenger.ChatPage.Stickers.RecentStickersPage.Messages, Unit>, 
            Tuple<FSharpList<FSharpFunc<FSharpFunc<Messenger.ChatPage.Stickers.RecentStickersPage.Messages, Unit>, Unit>>, FSharpList<IDisposable>>>
        {
            public override Tuple<FSharpList<FSharpFunc<FSharpFunc<Messenger.ChatPage.Stickers.RecentStickersPage.Messages, Unit>, Unit>>, FSharpList<IDisposable>> 
                Invoke(FSharpFunc<Messenger.ChatPage.Stickers.RecentStickersPage.Messages, Unit> dispatch)
            {
                return Messenger.ChatPage.Stickers.RecentStickersPage.init<FSharpFunc<Messenger.ChatPage.Stickers.RecentStickersPage.Messages, Unit>, 
                    Messenger.ChatPage.Stickers.RecentStickersPage.Messages, IDisposable>(dispatch);
            }
        }

        /// <summary>
        /// Like the favourite page's update, it returns the model unchanged with no commands and
        /// NoOp, whatever message arrives.
        /// </summary>
        internal sealed class RecentStickersUpdate : OptimizedClosures.FSharpFunc<Messenger.ChatPage.Stickers.RecentStickersPage.Messages, 
            Messenger.ChatPage.Stickers.RecentStickersPage.Model, 
            Tuple<Messenger.ChatPage.Stickers.RecentStickersPage.Model, FSharpList<FSharpFunc<FSharpFunc<Messenger.ChatPage.Stickers.RecentStickersPage.Messages, Unit>, Unit>>, StickersPanelPageNavigationMessage>>
        {
            public override Tuple<Messenger.ChatPage.Stickers.RecentStickersPage.Model, FSharpList<FSharpFunc<FSharpFunc<Messenger.ChatPage.Stickers.RecentStickersPage.Messages, Unit>, Unit>>, StickersPanelPageNavigationMessage> 
                Invoke(Messenger.ChatPage.Stickers.RecentStickersPage.Messages message, Messenger.ChatPage.Stickers.RecentStickersPage.Model model)
            {
                return Tuple.Create(model, FSharpList<FSharpFunc<
                    FSharpFunc<Messenger.ChatPage.Stickers.RecentStickersPage.Messages, Unit>, 
                    Unit>>.Empty, StickersPanelPageNavigationMessage.NoOp);
            }
        }

        /// <summary>
        /// Renders the recent stickers page from its model and dispatch function.
        /// </summary>
        internal sealed class RecentStickersView : OptimizedClosures.FSharpFunc<Messenger.ChatPage.Stickers.RecentStickersPage.Model, 
            FSharpFunc<Messenger.ChatPage.Stickers.RecentStickersPage.Messages, Unit>, ViewElement>
        {
            public override ViewElement Invoke(Messenger.ChatPage.Stickers.RecentStickersPage.Model model, FSharpFunc<Messenger.ChatPage.Stickers.RecentStickersPage.Messages, Unit> dispatch)
            {
                return Messenger.ChatPage.Stickers.RecentStickersPage.view(model, dispatch);
            }
        }
    }
}

/*
 * Builds an async send action and the view pieces for a page that sends a contact.
 * FormattedDraftState.Invoke reads SelectedContact and SelectedNumbers from the model and picks
 * one of three paths: a server contact is sent once as phone-number media, a local contact is sent
 * once per selected number, and anything else finishes with no message. The view helpers come in
 * sets: a factory that makes a fresh Xamarin.Forms control, an updater that passes the previous
 * and current ViewElement to a ViewBuilders update routine, and a per-key handler for attached
 * properties. ContactSelectionCommand and ClearSelectionCommand dispatch SelectContact with a
 * contact or with none, and ContactViewSequence carries the model, dispatch and contacts element
 * for a generated sequence of view elements.
 */
using Fabulous;
using Fabulous.XamarinForms;
using static Messenger.Shared.SystemTypes;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Core.CompilerServices;
using static Microsoft.FSharp.Core.OptimizedClosures;
using MtProto.Api.Scheme.Common;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using Xamarin.Forms;
using View = Xamarin.Forms.View;

namespace Messenger
{
  public static partial class SendContactPage
  {
    internal sealed partial class FormattedDraftState : FSharpFunc<Unit, FSharpAsync<FSharpOption<Message>>>
    {
      /// <summary>
      /// Produces the async that sends the selected contact, or that finishes with None when there
      /// is nothing to send; `formatted` is the draft step every send path runs through.
      /// </summary>
      public override FSharpAsync<FSharpOption<Message>> Invoke(Unit unitVar)
      {
        Model model = this.model;
        FSharpOption<Contact> fSharpOption = model.SelectedContact;
        HashSet<string> selectedNumbers = model.SelectedNumbers;
        // This first check covers a server contact and a local contact with no numbers chosen. A
        // local contact with at least one number falls through to the second check.
        if (fSharpOption != null)
        {
          FSharpOption<Contact> fSharpOption2 = fSharpOption;
          if (!(fSharpOption2.Value is Contact.Local))
          {
            // Any value that is not Local is cast to Server here, so this branch takes the server
            // user entry as its source.
            UserEntry user = ((Contact.Server)fSharpOption2.Value).item;
            // Absent name parts and phone become empty strings, so media is always built; for
            // example FirstName None and LastName Some "Lee" gives firstName "" and lastName
            // "Lee".
            string firstName = OptionModule.DefaultValue("", user.FirstName);
            string lastName = OptionModule.DefaultValue("", user.LastName);
            InputMediaContact media = new InputMediaContact(OptionModule.DefaultValue("", user.Phone), firstName, lastName, "");
            // The reply id is None when there is no draft, or when the selector yields None for
            // the draft it finds.
            FSharpOption<int> replyToMsgId = OptionModule.Bind<DraftMessageEntry, int>(new ReplyToMsgIdSelector(), model.DraftMessage);
            // The builder captures the model, the media and the reply id, and later receives the
            // draft option that `formatted` yields.
            FSharpFunc<FSharpOption<DraftMessageEntry>, FSharpAsync<FSharpOption<Message>>> sendContact = new ContactMediaBuilder(model, media, replyToMsgId);
            // Runs `formatted` and feeds its result into sendContact, so a server contact is sent
            // once, whatever SelectedNumbers holds.
            return AsyncPrimitives.MakeAsync<FSharpOption<Message>>(new BindFormattedDraft2(formatted, sendContact));
          }
          if (selectedNumbers.Count == 0)
          {
            // Local contact with an empty number set: finishes with null, which is how an F#
            // option represents None, and sends nothing.
            return AsyncPrimitives.MakeAsync<FSharpOption<Message>>(new ReturnMessageOption(null));
          }
        }
        if (fSharpOption != null)
        {
          FSharpOption<Contact> fSharpOption3 = fSharpOption;
          if (fSharpOption3.Value is Contact.Local)
          {
            LocalContact item = ((Contact.Local)fSharpOption3.Value).item;
            // Runs one ContactNumberStep for each number in the HashSet. Duplicates are already
            // collapsed, and the order follows the set's enumeration rather than the order of
            // selection.
            FSharpAsync<Unit> sendEach = ExtraTopLevelOperators.DefaultAsyncBuilder.For(selectedNumbers, new ContactNumberStep(model, formatted, item));
            // Delay defers building CloseMessageAsync's computation until this async is actually
            // run.
            FSharpAsync<FSharpOption<Message>> closeMessage = ExtraTopLevelOperators.DefaultAsyncBuilder.Delay(new CloseMessageAsync());
            FSharpFunc<Unit, FSharpAsync<FSharpOption<Message>>> binder = new StoredComputation(closeMessage);
            // closeMessage runs only after every number step has completed; if a step throws, the
            // async bind passes the exception on and the later steps are skipped.
            return AsyncPrimitives.MakeAsync<FSharpOption<Message>>(new BindContinuation(sendEach, binder));
          }
        }
        // No contact selected: finishes with None without touching the draft.
        return AsyncPrimitives.MakeAsync<FSharpOption<Message>>(new SuccessReturn(null));
      }
    }

    /// <summary>
    /// Holds no state, so each call returns a new blank Label and one instance can serve every
    /// header element.
    /// </summary>
    internal sealed class HeaderLabelFactory : FSharpFunc<Unit, Label>
    {
      [DebuggerNonUserCode]
      internal HeaderLabelFactory() { }

      public override Label Invoke(Unit unitVar)
      {
        return new Label();
      }
    }

    /// <summary>
    /// Hands the previous element (a value option, so it may be absent) and the current one to
    /// UpdateLabel, which applies the difference to target.
    /// </summary>
    internal sealed class HeaderLabelUpdater : FSharpFunc<FSharpValueOption<ViewElement>, ViewElement, Label, Unit>
    {
      [DebuggerNonUserCode]
      internal HeaderLabelUpdater() { }

      public override Unit Invoke(FSharpValueOption<ViewElement> prev, ViewElement curr, Label target)
      {
        ViewBuilders.UpdateLabel(prev, curr, target);
        // Unit is represented by null, so returning null is the unit result.
        return null;
      }
    }

    /// <summary>
    /// Ignores the key and all elements, so no attached properties are applied through this
    /// handler.
    /// </summary>
    internal sealed class HeaderKeyedNoOp : FSharpFunc<int, FSharpValueOption<ViewElement>, ViewElement, object, Unit>
    {
      [DebuggerNonUserCode]
      internal HeaderKeyedNoOp() { }

      public override Unit Invoke(int key, FSharpValueOption<ViewElement> prev, ViewElement curr, object target)
      {
        return null;
      }
    }

    /// <summary>
    /// Stateless; each call yields a new Label for a title element.
    /// </summary>
    internal sealed class TitleLabelFactory : FSharpFunc<Unit, Label>
    {
      [DebuggerNonUserCode]
      internal TitleLabelFactory() { }

      public override Label Invoke(Unit unitVar)
      {
        return new Label();
      }
    }

    internal sealed class TitleLabelUpdater : FSharpFunc<FSharpValueOption<ViewElement>, ViewElement, Label, Unit>
    {
      [DebuggerNonUserCode]
      internal TitleLabelUpdater() { }

      /// <summary>
      /// Delegates diffing of the title label to UpdateLabel.
      /// </summary>
      public override Unit Invoke(FSharpValueOption<ViewElement> prev, ViewElement curr, Label target)
      {
        ViewBuilders.UpdateLabel(prev, curr, target);
        return null;
      }
    }

    /// <summary>
    /// Does nothing with any argument and returns unit.
    /// </summary>
    internal sealed class TitleKeyedNoOp : FSharpFunc<int, FSharpValueOption<ViewElement>, ViewElement, object, Unit>
    {
      [DebuggerNonUserCode]
      internal TitleKeyedNoOp() { }

      public override Unit Invoke(int key, FSharpValueOption<ViewElement> prev, ViewElement curr, object target)
      {
        return null;
      }
    }

    /// <summary>
    /// Binds one contact to dispatch, so each contact row can carry its own command.
    /// </summary>
    internal sealed class ContactSelectionCommand : FSharpFunc<Unit, Unit>
    {
      public FSharpFunc<Message, Unit> dispatch;

      public Contact contact;

      [DebuggerNonUserCode]
      internal ContactSelectionCommand(FSharpFunc<Message, Unit> dispatch, Contact contact)
      {
        this.dispatch = dispatch;
        this.contact = contact;
      }

      public override Unit Invoke(Unit _arg1)
      {
        // Wraps the contact in Some, so the update logic sees a selection rather than a clear.
        return dispatch.Invoke(Message.NewSelectContact(FSharpOption<Contact>.Some(contact)));
      }
    }

    internal sealed class TapRecognizerFactory : FSharpFunc<Unit, TapGestureRecognizer>
    {
      [DebuggerNonUserCode]
      internal TapRecognizerFactory() { }

      /// <summary>
      /// Each call gives a new recognizer; its command and settings are applied by the updater.
      /// </summary>
      public override TapGestureRecognizer Invoke(Unit unitVar)
      {
        return new TapGestureRecognizer();
      }
    }

    internal sealed class TapRecognizerUpdater : FSharpFunc<FSharpValueOption<ViewElement>, ViewElement, TapGestureRecognizer, Unit>
    {
      [DebuggerNonUserCode]
      internal TapRecognizerUpdater() { }

      /// <summary>
      /// UpdateTapGestureRecognizer compares prev and curr and writes only the changed values onto
      /// target.
      /// </summary>
      public override Unit Invoke(FSharpValueOption<ViewElement> prev, ViewElement curr, TapGestureRecognizer target)
      {
        ViewBuilders.UpdateTapGestureRecognizer(prev, curr, target);
        return null;
      }
    }

    /// <summary>
    /// Returns unit without acting on its arguments.
    /// </summary>
    internal sealed class TapKeyedNoOp : FSharpFunc<int, FSharpValueOption<ViewElement>, ViewElement, object, Unit>
    {
      [DebuggerNonUserCode]
      internal TapKeyedNoOp() { }

      public override Unit Invoke(int key, FSharpValueOption<ViewElement> prev, ViewElement curr, object target)
      {
        return null;
      }
    }

    /// <summary>
    /// Stateless; returns a new Grid each time.
    /// </summary>
    internal sealed class GridFactory : FSharpFunc<Unit, Grid>
    {
      [DebuggerNonUserCode]
      internal GridFactory() { }

      public override Grid Invoke(Unit unitVar)
      {
        return new Grid();
      }
    }

    internal sealed class GridUpdater : FSharpFunc<FSharpValueOption<ViewElement>, ViewElement, Grid, Unit>
    {
      [DebuggerNonUserCode]
      internal GridUpdater() { }

      public override Unit Invoke(FSharpValueOption<ViewElement> prev, ViewElement curr, Grid target)
      {
        // Grid properties are diffed by UpdateGrid.
        ViewBuilders.UpdateGrid(prev, curr, target);
        return null;
      }
    }

    internal sealed class GridAttachedUpdater : FSharpFunc<int, FSharpValueOption<ViewElement>, ViewElement, object, Unit>
    {
      [DebuggerNonUserCode]
      internal GridAttachedUpdater() { }

      /// <summary>
      /// Passes the key through with both elements, so UpdateGridAttachedProperties can set that
      /// child's grid attached values.
      /// </summary>
      public override Unit Invoke(int key, FSharpValueOption<ViewElement> prev, ViewElement curr, object target)
      {
        ViewBuilders.UpdateGridAttachedProperties(key, prev, curr, target);
        return null;
      }
    }

    /// <summary>
    /// Stateless; returns a new Label for a subtitle element.
    /// </summary>
    internal sealed class SubtitleLabelFactory : FSharpFunc<Unit, Label>
    {
      [DebuggerNonUserCode]
      internal SubtitleLabelFactory() { }

      public override Label Invoke(Unit unitVar)
      {
        return new Label();
      }
    }

    internal sealed class SubtitleLabelUpdater : FSharpFunc<FSharpValueOption<ViewElement>, ViewElement, Label, Unit>
    {
      [DebuggerNonUserCode]
      internal SubtitleLabelUpdater() { }

      /// <summary>
      /// Subtitle changes are applied by UpdateLabel.
      /// </summary>
      public override Unit Invoke(FSharpValueOption<ViewElement> prev, ViewElement curr, Label target)
      {
        ViewBuilders.UpdateLabel(prev, curr, target);
        return null;
      }
    }

    /// <summary>
    /// Ignores its arguments and returns unit.
    /// </summary>
    internal sealed class SubtitleKeyedNoOp : FSharpFunc<int, FSharpValueOption<ViewElement>, ViewElement, object, Unit>
    {
      [DebuggerNonUserCode]
      internal SubtitleKeyedNoOp() { }

      public override Unit Invoke(int key, FSharpValueOption<ViewElement> prev, ViewElement curr, object target)
      {
        return null;
      }
    }

    /// <summary>
    /// Keeps dispatch so that every view built by drawContact can send messages; it is invoked once
    /// per contact it is applied to.
    /// </summary>
    internal sealed class ContactViewBuilder : FSharpFunc<Contact, ViewElement>
    {
      public FSharpFunc<Message, Unit> dispatch;

      [DebuggerNonUserCode]
      internal ContactViewBuilder(FSharpFunc<Message, Unit> dispatch)
      {
        this.dispatch = dispatch;
      }

      public override ViewElement Invoke(Contact contact)
      {
        return drawContact(dispatch, contact);
      }
    }

    internal sealed class CollectionViewFactory : FSharpFunc<Unit, CollectionView>
    {
      [DebuggerNonUserCode]
      internal CollectionViewFactory() { }

      public override CollectionView Invoke(Unit unitVar)
      {
        // Returns a CustomCollectionView typed as CollectionView, so the updater below accepts it
        // as its target.
        return new CustomCollectionView();
      }
    }

    internal sealed class CollectionViewUpdater : FSharpFunc<FSharpValueOption<ViewElement>, ViewElement, CollectionView, Unit>
    {
      [DebuggerNonUserCode]
      internal CollectionViewUpdater() { }

      public override Unit Invoke(FSharpValueOption<ViewElement> prev, ViewElement curr, CollectionView target)
      {
        // CollectionView derives from GroupableItemsView in Xamarin.Forms, so the groupable items
        // updater applies to it.
        ViewBuilders.UpdateGroupableItemsView(prev, curr, target);
        return null;
      }
    }

    internal sealed class CollectionKeyedNoOp : FSharpFunc<int, FSharpValueOption<ViewElement>, ViewElement, object, Unit>
    {
      [DebuggerNonUserCode]
      internal CollectionKeyedNoOp() { }

      /// <summary>
      /// Returns unit without acting on its arguments.
      /// </summary>
      public override Unit Invoke(int key, FSharpValueOption<ViewElement> prev, ViewElement curr, object target)
      {
        return null;
      }
    }

    internal sealed class ListGridFactory : FSharpFunc<Unit, Grid>
    {
      [DebuggerNonUserCode]
      internal ListGridFactory() { }

      /// <summary>
      /// Stateless; returns a new Grid for the list area.
      /// </summary>
      public override Grid Invoke(Unit unitVar)
      {
        return new Grid();
      }
    }

    internal sealed class ListGridUpdater : FSharpFunc<FSharpValueOption<ViewElement>, ViewElement, Grid, Unit>
    {
      [DebuggerNonUserCode]
      internal ListGridUpdater() { }

      public override Unit Invoke(FSharpValueOption<ViewElement> prev, ViewElement curr, Grid target)
      {
        // The list grid is diffed with the same UpdateGrid routine as the other grid.
        ViewBuilders.UpdateGrid(prev, curr, target);
        return null;
      }
    }

    internal sealed class ListGridAttachedUpdater : FSharpFunc<int, FSharpValueOption<ViewElement>, ViewElement, object, Unit>
    {
      [DebuggerNonUserCode]
      internal ListGridAttachedUpdater() { }

      /// <summary>
      /// Forwards the key so grid attached values are set on the matching child.
      /// </summary>
      public override Unit Invoke(int key, FSharpValueOption<ViewElement> prev, ViewElement curr, object target)
      {
        ViewBuilders.UpdateGridAttachedProperties(key, prev, curr, target);
        return null;
      }
    }

    /// <summary>
    /// Needs only dispatch, because it always sends the same message.
    /// </summary>
    internal sealed class ClearSelectionCommand : FSharpFunc<Unit, Unit>
    {
      public FSharpFunc<Message, Unit> dispatch;

      [DebuggerNonUserCode]
      internal ClearSelectionCommand(FSharpFunc<Message, Unit> dispatch)
      {
        this.dispatch = dispatch;
      }

      public override Unit Invoke(Unit unitVar0)
      {
        // null is None for an F# option, so this dispatch clears the selected contact.
        return dispatch.Invoke(Message.NewSelectContact(null));
      }
    }

    internal sealed class ClearTapRecognizerFactory : FSharpFunc<Unit, TapGestureRecognizer>
    {
      [DebuggerNonUserCode]
      internal ClearTapRecognizerFactory() { }

      /// <summary>
      /// Each call yields a new recognizer for the clear action.
      /// </summary>
      public override TapGestureRecognizer Invoke(Unit unitVar)
      {
        return new TapGestureRecognizer();
      }
    }

    internal sealed class ClearTapRecognizerUpdater : FSharpFunc<FSharpValueOption<ViewElement>, ViewElement, TapGestureRecognizer, Unit>
    {
      [DebuggerNonUserCode]
      internal ClearTapRecognizerUpdater() { }

      public override Unit Invoke(FSharpValueOption<ViewElement> prev, ViewElement curr, TapGestureRecognizer target)
      {
        // Diffs this recognizer with UpdateTapGestureRecognizer, like the contact tap recognizer.
        ViewBuilders.UpdateTapGestureRecognizer(prev, curr, target);
        return null;
      }
    }

    internal sealed class ClearTapKeyedNoOp : FSharpFunc<int, FSharpValueOption<ViewElement>, ViewElement, object, Unit>
    {
      [DebuggerNonUserCode]
      internal ClearTapKeyedNoOp() { }

      /// <summary>
      /// Returns unit without acting on its arguments.
      /// </summary>
      public override Unit Invoke(int key, FSharpValueOption<ViewElement> prev, ViewElement curr, object target)
      {
        return null;
      }
    }

    internal sealed class AbsoluteLayoutFactory : FSharpFunc<Unit, AbsoluteLayout>
    {
      [DebuggerNonUserCode]
      internal AbsoluteLayoutFactory() { }

      /// <summary>
      /// Stateless; returns a new AbsoluteLayout.
      /// </summary>
      public override AbsoluteLayout Invoke(Unit unitVar)
      {
        return new AbsoluteLayout();
      }
    }

    internal sealed class AbsoluteLayoutUpdater : FSharpFunc<FSharpValueOption<ViewElement>, ViewElement, AbsoluteLayout, Unit>
    {
      [DebuggerNonUserCode]
      internal AbsoluteLayoutUpdater() { }

      public override Unit Invoke(FSharpValueOption<ViewElement> prev, ViewElement curr, AbsoluteLayout target)
      {
        // View is aliased to Xamarin.Forms.View, so the layout's children are updated as
        // Xamarin.Forms views.
        ViewBuilders.UpdateLayoutOfT<View>(prev, curr, target);
        return null;
      }
    }

    internal sealed class AbsoluteLayoutAttachedUpdater : FSharpFunc<int, FSharpValueOption<ViewElement>, ViewElement, object, Unit>
    {
      [DebuggerNonUserCode]
      internal AbsoluteLayoutAttachedUpdater() { }

      public override Unit Invoke(int key, FSharpValueOption<ViewElement> prev, ViewElement curr, object target)
      {
        // Forwards the key so absolute-layout attached values are applied to the matching child.
        ViewBuilders.UpdateAbsoluteLayoutAttachedProperties(key, prev, curr, target);
        return null;
      }
    }

    [Serializable]
    [CompilationMapping(SourceConstructFlags.Closure)]
    internal sealed partial class ContactViewSequence : GeneratedSequenceBase<ViewElement>
    {
      /// <summary>
      /// Model, dispatch and contacts are the values the sequence needs while it yields elements.
      /// </summary>
      public Model model;

      public FSharpFunc<Message, Unit> dispatch;

      /// <summary>
      /// An already built ViewElement that the sequence can yield.
      /// </summary>
      public ViewElement contacts;

      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public int StepCounter;

      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public ViewElement current;

      /// <summary>
      /// Copies every argument into a field unchanged; pc becomes StepCounter.
      /// </summary>
      public ContactViewSequence(Model model, FSharpFunc<Message, Unit> dispatch, ViewElement contacts, int pc, ViewElement current)
      {
        this.model = model;
        this.dispatch = dispatch;
        this.contacts = contacts;
        this.StepCounter = pc;
        this.current = current;
      }
    }
  }
}

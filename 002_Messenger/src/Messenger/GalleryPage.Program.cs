using System;
using System.Collections.Generic;
using System.Linq;
using Fabulous;
using Fabulous.XamarinForms;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Xamarin.Forms;
using MediaPath = UI.MediaPath;

namespace Messenger
{
  /// <summary>
  /// The gallery of the attach sheet: the pictures and videos of the picker's folder in a
  /// three-column grid; a tap on the tick selects an item, a tap on the picture opens it, and
  /// send publishes the selected items (MediaPicker.imageStream) for the chat to send.
  /// </summary>
  public static partial class GalleryPage
  {
    public sealed class Model
    {
      public Model(FSharpList<MediaPath> items, FSharpSet<MediaPath> selectedItems)
      {
        this.items = items;
        this.selectedItems = selectedItems;
      }

      public readonly FSharpList<MediaPath> items;
      public readonly FSharpSet<MediaPath> selectedItems;
    }

    public abstract class Message
    {
      public sealed class OpenMedia : Message
      {
        public OpenMedia(MediaPath path, int index) { Path = path; Index = index; }
        public MediaPath Path { get; }
        public int Index { get; }
      }
      public sealed class Select : Message { public Select(MediaPath path) { Path = path; } public MediaPath Path { get; } }
      public sealed class Loaded : Message { public Loaded(FSharpList<MediaPath> items) { Items = items; } public FSharpList<MediaPath> Items { get; } }
      public sealed class Send : Message { }

      public static Message NewOpenMedia(MediaPath path, int index) => new OpenMedia(path, index);
      public static Message NewSelect(MediaPath path) => new Select(path);
      public static Message NewLoaded(FSharpList<MediaPath> items) => new Loaded(items);
      public static Message SendSelected { get; } = new Send();
    }

    public static Model init(FSharpList<MediaPath> items) => new Model(items, SetModule.Empty<MediaPath>());

    public static Model update(Message message, Model model)
    {
      switch (message)
      {
        case Message.Select s:
          return new Model(model.items, model.selectedItems.Contains(s.Path) ? model.selectedItems.Remove(s.Path) : model.selectedItems.Add(s.Path));
        case Message.Loaded l:
          return new Model(l.Items, model.selectedItems);
        case Message.OpenMedia o:
          // Opening a single item sends it as the selection.
          MediaPicker.imageStream.Pub(o.Path);
          return model;
        default:
          foreach (MediaPath path in model.items.Where(model.selectedItems.Contains))
            MediaPicker.imageStream.Pub(path);
          return new Model(model.items, SetModule.Empty<MediaPath>());
      }
    }

    public static ViewElement view(Model model, FSharpFunc<Message, Unit> dispatch)
    {
      ViewElement[] cells = model.items.Select((item, i) => new ItemCellBuilder(dispatch, model).Invoke(i, item)).ToArray();
      // Three cells a row (the cell size is computed for three columns).
      ViewElement grid = Fabulous.XamarinForms.View.StackLayout(children: cells.Select((c, i) => (c, i)).GroupBy(x => x.i / 3)
        .Select(row => Fabulous.XamarinForms.View.StackLayout(orientation: StackOrientation.Horizontal, children: row.Select(x => x.c).ToArray())).ToArray());
      return Fabulous.XamarinForms.View.StackLayout(children: new[]
      {
        Fabulous.XamarinForms.View.ScrollView(content: grid, verticalOptions: LayoutOptions.FillAndExpand),
        Commands.send(dispatch),
      });
    }

    internal sealed class CustomCollectionView : CollectionView { }

    internal static readonly Lazy<double> cellSize = new Lazy<double>(() => global::App.Layout.GalleryPageLayout.LazyDefaultSize.Value);

    internal static FSharpFunc<int, FSharpFunc<FSharpValueOption<ViewElement>, FSharpFunc<ViewElement, FSharpFunc<T, Unit>>>> noAttachedPropertiesUpdater<T>() =>
      new GenericNoOpUpdater<T>();

    /// <summary>One cell: the picture, its selection tick and (videos) the duration; a tap on the picture opens it.</summary>
    internal static ViewElement drawImage(FSharpFunc<Message, Unit> dispatch, int index, MediaPath path, bool isSelected, Thickness margin)
    {
      var attribs = new AttributesBuilder(3);
      attribs.Add(ViewAttributes.MarginAttribKey, margin);
      attribs.Add(ViewAttributes.GestureRecognizersAttribKey, new[] { Fabulous.XamarinForms.View.TapGestureRecognizer(new OpenMediaHandler(dispatch, index, path)) });
      attribs.Add(ViewAttributes.ChildrenAttribKey, new ImageCellSequence(dispatch, path, isSelected, 0, null).ToArray());
      return ViewElement.Create<Grid>(new GridFactory(), new GridUpdater(), new GridAttachedPropertiesUpdater(), attribs);
    }

    /// <summary>The tick in the cell's corner; a tap selects or unselects the item.</summary>
    internal static ViewElement selection(bool isSelected, MediaPath path, FSharpFunc<Message, Unit> dispatch) =>
      Fabulous.XamarinForms.View.Label(text: isSelected ? "✓" : "○", textColor: isSelected ? Color.DodgerBlue : Color.White, fontSize: Fonts.size(18d),
        horizontalOptions: LayoutOptions.End, verticalOptions: LayoutOptions.Start, margin: new Thickness(6d),
        gestureRecognizers: new[] { Fabulous.XamarinForms.View.TapGestureRecognizer(FuncConvert.FromAction(() => dispatch.Invoke(Message.NewSelect(path)))) });

    /// <summary>The length of a video in the cell's bottom corner (m:ss).</summary>
    internal static ViewElement duration(double seconds) =>
      Fabulous.XamarinForms.View.Label(text: TimeSpan.FromSeconds(seconds).ToString(seconds >= 3600 ? @"h\:mm\:ss" : @"m\:ss"), textColor: Color.White,
        fontSize: Fonts.size(12d), horizontalOptions: LayoutOptions.End, verticalOptions: LayoutOptions.End, margin: new Thickness(6d));

    /// <summary>The grid scrolled or changed size: nothing is kept per event.</summary>
    internal static void handleCollectionViewEvent(Model model, Unit unitVar) { }

    internal sealed partial class TransformationsSetter
    {
      public AttributesBuilder attribBuilder;
      internal TransformationsSetter(AttributesBuilder attribBuilder) { this.attribBuilder = attribBuilder; }
    }

    public static partial class Commands
    {
      internal sealed partial class SendCommandHandler
      {
        public override Unit Invoke(Unit unitVar) => dispatch.Invoke(Message.SendSelected);
      }
    }
  }
}

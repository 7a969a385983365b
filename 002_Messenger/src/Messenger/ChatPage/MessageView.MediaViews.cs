/*
 * Builds the Fabulous view elements for a chat message's media attachment: photos, stickers,
 * videos, generic attachments, contacts, web pages and geo points, plus a placeholder label for
 * anything else. createMediaView is the entry point; it reads the message from the shared ref,
 * checks the media's tag and the SystemTypes lookups in a fixed order, and hands off to the
 * matching builder. Geo points go through MapPreviewView on iOS and GeoMapView elsewhere, and both
 * wrap their map in ChatBubbleView. Each element is built the same way: an AttributesBuilder is
 * filled with attribute keys, then passed to ViewElement.Create with a creator and an updater.
 */
using System;
using System.Collections.Generic;
using Fabulous;
using Fabulous.XamarinForms;
using Localization;
using Messenger.ChatPage.Model;
using Messenger.Models.ChatPage;
using Messenger.Models.Media;
using Messenger.Storage;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using MtProto.Api.Scheme.Common;
using Xamarin.Forms;
using Xamarin.Forms.Maps;
using Color = Xamarin.Forms.Color;
using Label = Xamarin.Forms.Label;
using LayoutOptions = Xamarin.Forms.LayoutOptions;
using Message = Messenger.ChatPage.Model.Message;
using Size = Xamarin.Forms.Size;
using String = System.String;
using TextAlignment = Xamarin.Forms.TextAlignment;
using Thickness = Xamarin.Forms.Thickness;

namespace Messenger.ChatPage
{
    public static partial class MessageView
    {
        /// <summary>
        /// Fallback for media kinds that createMediaView does not handle: a left-aligned label with
        /// the localized text, font size 16 and a maximum of four lines. The parameter only gives
        /// the method a unit argument and is not read.
        /// </summary>
        internal static ViewElement NotImplementedView(Unit unitVar)
        {
            var notImplLabel = Resources.MessageViews_NotImpl;
            var fontSize = Fonts.size(16.0);
            var scopedDotNetArg0 = Color.FromHex("393939");
            // The capacity of 6 matches the six attributes added below.
            var builder = new AttributesBuilder(6);
            builder.Add(ViewAttributes.FontFamilyAttribKey, Fonts.mainRegular);
            builder.Add(ViewAttributes.FontSizeAttribKey, fontSize);
            builder.Add(ViewAttributes.HorizontalTextAlignmentAttribKey, TextAlignment.Start);
            builder.Add(ViewAttributes.MaxLinesAttribKey, 4);
            builder.Add(ViewAttributes.TextAttribKey, notImplLabel);
            builder.Add(ViewAttributes.TextColorAttribKey, scopedDotNetArg0);
            var attribs = builder;

            return
                ViewElement.Create(
                    new CreateLabel2(),
                    new LabelUpdater(),
                    new IgnoreChildUpdate(),
                    attribs);
        }

        /// <summary>
        /// Builds a non-interactive map centred on the geo point, with one pin at that point, and
        /// places it in a chat bubble.
        /// </summary>
        internal static ViewElement GeoMapView(
            FSharpFunc<Message, Unit> dispatch,
            ChatMessageCommon model,
            GeoPointEntry geo,
            Unit unitVar)
        {
            var position = new Position(geo.Lat, (double) geo.Long);
            // The arguments are ignored; the pin list is built from the captured position alone.
            // It always has exactly one pin labelled with the localized resource.
            Func<FSharpFunc<Message, Unit>, ChatMessageCommon, GeoPointEntry, IEnumerable<ViewElement>> getViewPins =
                (_dispatch, _model, _geo) =>
                {
                    var pinLabel = Resources.MessageViews_Me;
                    var pinBuilder = new AttributesBuilder(3);
                    pinBuilder.Add(Fabulous.XamarinForms.Maps.ViewAttributes.LabelAttribKey, pinLabel);
                    pinBuilder.Add(Fabulous.XamarinForms.Maps.ViewAttributes.PinPositionAttribKey, position);
                    pinBuilder.Add(
                        Fabulous.XamarinForms.Maps.ViewAttributes.PinTypeAttribKey,
                        PinType.Place);
                    var attribs = pinBuilder;

                    return FSharpList<ViewElement>.Cons(
                        ViewElement.Create(
                            new PinCreator(),
                            new PinUpdater(),
                            new PinAttributes(),
                            attribs),
                        FSharpList<ViewElement>.Empty);
                };

            // Requests a region of 250 m radius around the point so the map opens already zoomed
            // in.
            var value = MapSpan.FromCenterAndRadius(position, Distance.FromMeters(250));
            FSharpOption<FSharpFunc<MapClickedEventArgs, Unit>> setClickHandler = null;
            // The map is square with a side of screen width minus 142. For example, a
            // 360-unit-wide screen gives 218 × 218. The same formula sizes MapPreviewView and the
            // layout inside ChatBubbleView, so the map fills the bubble.
            var scopedDotNetArg0 = MediaCommon.screenWidth.Value - (54.0 + 8.0 + 80.0);
            var scopedDotNetArg1 = MediaCommon.screenWidth.Value - (54.0 + 8.0 + 80.0);
            var builder = new AttributesBuilder(8);
            builder.Add(ViewAttributes.HeightRequestAttribKey, scopedDotNetArg0);
            // Input transparency, together with scrolling, zoom buttons and user location all
            // switched off, makes the map a static picture. Taps fall through to the bubble's
            // click effect.
            builder.Add(ViewAttributes.InputTransparentAttribKey, true);
            builder.Add(ViewAttributes.WidthRequestAttribKey, scopedDotNetArg1);
            builder.Add(
                Fabulous.Messenger.ExtendedMap.MapsExtension.MapPinsAttribKey,
                getViewPins(dispatch, model, geo));
            builder.Add(Fabulous.Messenger.ExtendedMap.MapsExtension.MapHasScrollEnabledAttribKey, false);
            builder.Add(Fabulous.Messenger.ExtendedMap.MapsExtension.MapIsShowingUserAttribKey, false);
            builder.Add(Fabulous.Messenger.ExtendedMap.MapsExtension.MapRequestingRegionAttribKey, value);
            builder.Add(Fabulous.Messenger.ExtendedMap.MapsExtension.MapZoomButtonsEnabledAttribKey, false);

            OptionModule.Iterate(new MapClickHandler(builder), setClickHandler);

            var scopedDotNetArg2 = new MapViewUpdater();

            return ChatBubbleView(dispatch, model, geo,
                ViewElement.Create(
                    new CreateMapControl(),
                    scopedDotNetArg2,
                    CreateFooterUpdater<object>(),
                    builder));
        }

        /// <summary>
        /// iOS path for geo points: a static map preview at the given coordinates, using the same
        /// square size as GeoMapView. The margin comes from createMediaView and depends on the
        /// caption and the message direction.
        /// </summary>
        internal static ViewElement MapPreviewView(
            FSharpFunc<Message, Unit> dispatch,
            ChatMessageCommon model,
            GeoPointEntry geo,
            Thickness margin,
            Unit unitVar)
        {
            var latitude = geo.Lat;
            var longitude = (double) geo.Long;
            // The zoom is always Some(10), so both Iterate calls below run their handlers.
            var zoom = FSharpOption<double>.Some(10);
            var scopedDotNetArg0 = MediaCommon.screenWidth.Value - (54.0 + 8.0 + 80.0);
            var scopedDotNetArg1 = MediaCommon.screenWidth.Value - (54.0 + 8.0 + 80.0);

            // Starts at 2 and is passed by reference to the zoom setter. The builder's capacity is
            // read from it only after the Iterate call, so the call must come first.
            var scopedDotNetArg4 = new FSharpRef<int>(2);
            OptionModule.Iterate(new MapPreviewZoomSetter(scopedDotNetArg4), zoom);

            var builder = new AttributesBuilder(scopedDotNetArg4.contents + 3);
            builder.Add(ViewAttributes.HeightRequestAttribKey, scopedDotNetArg0);
            builder.Add(ViewAttributes.WidthRequestAttribKey, scopedDotNetArg1);
            builder.Add(ViewAttributes.MarginAttribKey, margin);
            builder.Add(Fabulous.Messenger.MapPreview.MapPreviewExtensions.MapPreviewLat, latitude);
            builder.Add(Fabulous.Messenger.MapPreview.MapPreviewExtensions.MapPreviewLon, longitude);

            OptionModule.Iterate(new MapPreviewZoomApplier(builder), zoom);

            var scopedDotNetArg2 = new MapPreviewUpdater();

            return ChatBubbleView(dispatch, model, geo,
                ViewElement.Create(
                    new MapPreviewCreator(),
                    scopedDotNetArg2,
                    CreateTimeUpdater<object>(),
                    builder));
        }

        /// <summary>
        /// Wraps a media view in a bubble frame. The bubble is aligned right for outgoing messages
        /// and left for incoming ones, fills the vertical space, and carries a click effect that
        /// dispatches with the geo point.
        /// </summary>
        internal static ViewElement ChatBubbleView(
            FSharpFunc<Message, Unit> dispatch,
            ChatMessageCommon model,
            GeoPointEntry geo,
            ViewElement view)
        {

            FSharpOption<bool> tailsIsLeft;
            // A tail is chosen only when the caption is blank: Some(false) for outgoing and
            // Some(true) for incoming. A caption gives None.
            if (String.IsNullOrWhiteSpace(model.Text))
            {
                if (model.IsOut)
                {
                    tailsIsLeft = FSharpOption<bool>.Some(false);
                }
                else
                {
                    tailsIsLeft = FSharpOption<bool>.Some(true);
                }
            }
            else
            {
                tailsIsLeft = null;
            }
            
            // Wrapping in Some means Iterate always calls the shadow applier below, and the
            // applier receives the inner option even when that option is None.
            var tails = FSharpOption<FSharpOption<bool>>.Some(tailsIsLeft);

            // The child list is built from the message and the given view and goes into an
            // absolute layout. That layout has the same square size as the map.
            var children = SeqModule.ToList(new ChildViewsSequence(model, view, 0, null));
            var scopedDotNetArg0 = MediaCommon.screenWidth.Value - (54.0 + 8.0 + 80.0);
            var scopedDotNetArg1 = MediaCommon.screenWidth.Value - (54.0 + 8.0 + 80.0);

            var layoutBuilder = new AttributesBuilder(3);
            layoutBuilder.Add(ViewAttributes.HeightRequestAttribKey, scopedDotNetArg0);
            layoutBuilder.Add(ViewAttributes.WidthRequestAttribKey, scopedDotNetArg1);
            layoutBuilder.Add(ViewAttributes.ChildrenAttribKey, ArrayModule.OfList(children));

            var content = ViewElement.Create(
                new AbsoluteLayoutCreator(),
                new AbsoluteLayoutUpdater(),
                new AbsoluteLayoutAttributes(),
                layoutBuilder);

            var clickBuilder = new AttributesBuilder(1);
            clickBuilder.Add(
                Fabulous.Messenger.Effects.ClickEffect.ClickEffectExtension.ClickCommand,
                new Action(new ClickActionInvoker(dispatch, geo).Invoke));

            var mediaView = FSharpList<ViewElement>.Cons(
                ViewElement.Create(
                    new ClickEffectRouterCreator(),
                    new ClickEffectRouterUpdater(),
                    CreateReplyUpdater<object>(),
                    clickBuilder),
                FSharpList<ViewElement>.Empty);

            var horizontalAlign = model.IsOut ? LayoutOptions.End : LayoutOptions.Start;

            var builder = new AttributesBuilder(5);
            builder.Add(ViewAttributes.EffectsAttribKey, ArrayModule.OfList(mediaView));
            builder.Add(ViewAttributes.HorizontalOptionsAttribKey, horizontalAlign);
            builder.Add(ViewAttributes.VerticalOptionsAttribKey, LayoutOptions.FillAndExpand);
            builder.Add(ViewAttributes.ContentAttribKey, content);

            OptionModule.Iterate(new BubbleFrameShadowApplier(builder), tails);
            
            return ViewElement.Create(
                new BubbleFrameCreator(),
                new BubbleFrameUpdater(),
                CreateNameUpdater<object>(),
                builder);
        }

        /// <summary>
        /// Entry point that picks a view for a message's media. The order is: tag 1 (photo); tag 5
        /// (sticker, then document, then generic attachment); a geo point from any other tag; tag 3
        /// (contact); tag 6 (web page). Anything left over gets NotImplementedView.
        /// </summary>
        public static ViewElement createMediaView(
            FSharpFunc<Message, Unit> dispatch,
            FSharpRef<ChatMessageCommon> refMsg,
            MessageMedia media,
            MediaFile file,
            double additionalOffset,
            bool placeLeft)
        {
            // The message is read from the ref once here. The ref itself is still passed on to the
            // child views.
            var _msg = refMsg.contents;
            var scopedDotNetArg0 = _msg.Id;

            // This deferred factory is only passed to CreateMediaAttachmentView in the tag 5
            // fallback. No other branch uses it.
            FSharpFunc<Unit, FSharpOption<ViewElement>> mediaAfterViewBlock =
                new DeferredMediaFactory(dispatch, refMsg, _msg);
            
            Log.kprintf("MessageViews",
                new PrintfFormat<FSharpFunc<MessageMedia, Unit>, Unit, string, Unit, MessageMedia>("media: %A"),
                Log.LogType.Debug).Invoke(media);
            
            switch (media.Tag)
            {
                case 1: // MessageMediaPhoto
                {
                    var photoOpt = ((MessageMedia.MessageMediaPhoto) media).Item;
                    return CreatePhotoView(
                        dispatch,
                        refMsg,
                        media,
                        file,
                        scopedDotNetArg0,
                        photoOpt,
                        null);
                }
                // Every path in this case returns, so tag 5 media never reach the geo-point check
                // below.
                case 5:
                {
                    var tupleOpt = Messenger.Shared.SystemTypes.TryGetSticker(media);
                    
                    if (tupleOpt != null)
                    {
                        var attrsticker = tupleOpt.Value.Item2;
                        var attrImageSize = tupleOpt.Value.Item3;
                        var hasPrivateThumb = tupleOpt.Value.Item4;
                    
                        // Clamps to 160 × 160 only when both sides are at least 160. For example,
                        // 512 × 512 becomes 160 × 160, but 512 × 100 stays 512 × 100 because its
                        // height is below 160.
                        var maxSize = attrImageSize.W >= 160 && attrImageSize.H >= 160
                            ? new Size(160, 160)
                            : new Size(attrImageSize.W, attrImageSize.H);
                    
                        return ImageView.stickerView(
                            new StickerTapHandler(dispatch, attrsticker),
                            hasPrivateThumb,
                            String.Format("sticker{0}", scopedDotNetArg0),
                            file,
                            maxSize,
                            _msg.IsOut);
                    }

                    var docOpt = Messenger.Shared.SystemTypes.TryGetDocument(media);
                    if (docOpt != null)
                    {
                        var value1 = docOpt.Value;
                        Log.kprintf("MessageViews",
                            new PrintfFormat<FSharpFunc<DocumentEntry, Unit>, Unit, string, Unit, DocumentEntry>("Video: %A"),
                            Log.LogType.Debug).Invoke(value1);

                        // Any document that is not a sticker is shown as a video. Its key is "pic"
                        // followed by the message id, for example "pic42" for id 42.
                        return VideoView.view(
                            refMsg,
                            new VideoSourceFactory(media, scopedDotNetArg0, value1),
                            CreateMediaClickHandler<Unit>(dispatch, refMsg, media, _msg),
                            PrintfModule.PrintFormatToStringThen(
                                new PrintfFormat<FSharpFunc<long, string>, Unit, string, string, long>("pic%i"))
                                .Invoke(scopedDotNetArg0));
                    }

                    return CreateMediaAttachmentView(
                        dispatch,
                        refMsg,
                        media,
                        file,
                        additionalOffset,
                        placeLeft,
                        _msg,
                        scopedDotNetArg0,
                        mediaAfterViewBlock,
                        null);
                }
            }

            // Only tags other than 1 and 5 reach this check. It runs before the contact and web
            // page cases, so a media value that yields a geo point is shown as a map.
            var value = Messenger.Shared.SystemTypes.TryGetGeoPoint(media);
            
            if (value != null)
            {
                GeoPointEntry geoOpt;
                Thickness textAreaMargin;

                geoOpt = value.Value;
                
                // With a caption, the map gets a 12-unit margin on the right for outgoing messages
                // and on the left for incoming ones. Without a caption the margin is zero.
                if (!String.IsNullOrWhiteSpace(_msg.Text))
                {
                    if (_msg.IsOut)
                    {
                        textAreaMargin = new Thickness(0.0, 0.0, 12, 0.0);
                    }
                    else
                    {
                        textAreaMargin = new Thickness(12, 0.0, 0.0, 0.0);
                    }
                }
                else
                {
                    textAreaMargin = new Thickness();
                }
                
                // Only the iOS preview uses textAreaMargin. GeoMapView receives no margin.
                if (Runtime.isiOS)
                {
                    return MapPreviewView(dispatch, _msg, geoOpt, textAreaMargin, null);
                }
                else
                {
                    return GeoMapView(dispatch, _msg, geoOpt, null);
                }
            }

            switch (media.Tag)
            {
                case 3: // MessageMediaContact
                {
                    var contactOpt = ((MessageMedia.MessageMediaContact) media).Item;
                    return ContactView.view(contactOpt);
                }
                case 6: // MessageMediaWebPage
                {
                    var webpage = ((MessageMedia.MessageMediaWebPage) media).Item;
                    return WebPageView.view(webpage, CreateWebPageAfterView(dispatch, refMsg, _msg, null));
                }
            }

            // Reached for every tag that is not matched above and has no geo point.
            return NotImplementedView(null);
        }
    }
}

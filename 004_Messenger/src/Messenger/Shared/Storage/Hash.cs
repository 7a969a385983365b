/*
 * Builds string keys that look like file names for media objects from the MtProto scheme, such as
 * file locations, documents, photos, avatars and video previews. Each public function takes the
 * identifying numbers of an object and fills them into an F# printf format, so that equal inputs
 * always give the same string. fileLocation picks a format by the union tag of its input. The
 * document functions combine the document key with data taken from the document's attribute array.
 * The nested FSharpFunc classes are the selector lambdas that those functions pass to TryPick and
 * Option.Map. No state is kept between calls.
 */
using System;
using System.IO;

namespace Messenger.Shared.Storage
{
    /// <summary>
    /// These two attributes make the class an F# module that requires qualified access, so F#
    /// callers must write Hash.location and not a bare location.
    /// </summary>
    [Microsoft.FSharp.Core.RequireQualifiedAccess]
    [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Module)]
    public static class Hash
    {
        /// <summary>
        /// Takes the wrapped legacy location from loc.Item and formats its VolumeId and LocalId in
        /// decimal: a VolumeId of 123 and a LocalId of 45 give "fl_123_45.jpg".
        /// </summary>
        public static string location(MtProto.Api.Scheme.Common.FileLocation loc)
        {
            MtProto.Api.Scheme.Common.FileLocationToBeDeprecated loc2 = loc.Item;
            // PrintFormatToStringThen returns a curried function, and each Invoke supplies one
            // argument in the order of the placeholders. Changing the order of the Invoke calls or
            // of the format would change every key that is produced.
            return Microsoft.FSharp.Core.PrintfModule.PrintFormatToStringThen<Microsoft.FSharp.Core.FSharpFunc<long, Microsoft.FSharp.Core.FSharpFunc<int, string>>>(new Microsoft.FSharp.Core.PrintfFormat<Microsoft.FSharp.Core.FSharpFunc<long, Microsoft.FSharp.Core.FSharpFunc<int, string>>, Microsoft.FSharp.Core.Unit, string, string, Tuple<long, int>>("fl_%i_%i.jpg")).Invoke(loc2.VolumeId).Invoke(loc2.LocalId);
        }

        /// <summary>
        /// Formats a peer photo location as VolumeId, LocalId, the Big flag as "true" or "false",
        /// and the peer's id as a long from SystemTypes.Peer.fromInputPeer. For example, 1, 2, true
        /// and 99 give "fl_1_2_true_99.jpg", so the big and small variants of the same photo get
        /// different keys.
        /// </summary>
        public static string avatarLocation(MtProto.Api.Scheme.Common.InputPeerPhotoFileLocation loc)
        {
            return Microsoft.FSharp.Core.PrintfModule.PrintFormatToStringThen<Microsoft.FSharp.Core.FSharpFunc<long, Microsoft.FSharp.Core.FSharpFunc<int, Microsoft.FSharp.Core.FSharpFunc<bool, Microsoft.FSharp.Core.FSharpFunc<long, string>>>>>(new Microsoft.FSharp.Core.PrintfFormat<Microsoft.FSharp.Core.FSharpFunc<long, Microsoft.FSharp.Core.FSharpFunc<int, Microsoft.FSharp.Core.FSharpFunc<bool, Microsoft.FSharp.Core.FSharpFunc<long, string>>>>, Microsoft.FSharp.Core.Unit, string, string, Tuple<long, int, bool, long>>("fl_%i_%i_%b_%i.jpg")).Invoke(loc.VolumeId).Invoke(loc.LocalId).Invoke(loc.Big).Invoke(SystemTypes.Peer.fromInputPeer(loc.Peer));
        }

        /// <summary>
        /// Dispatches on the union Tag and casts loc to the case class that matches it. Each case
        /// uses its own prefix (fl_fl_, fl_enc_, fl_doc_, fl_sec_, fl_takeout, fl_photo_,
        /// fl_sticker_), so keys from different kinds of location cannot match each other even when
        /// their numbers do.
        /// </summary>
        public static string fileLocation(MtProto.Api.Scheme.Common.InputFileLocation loc)
        {
            switch (loc.Tag)
            {
                // A plain file location also includes its Secret between the volume and the local
                // id, and unlike most keys here it gets no ".jpg" suffix.
                case 0:
                    {
                        MtProto.Api.Scheme.Common.InputFileLocation.InputFileLocationEntry loc2 = (MtProto.Api.Scheme.Common.InputFileLocation.InputFileLocationEntry)loc;
                        MtProto.Api.Scheme.Common.InputFileLocationEntry entry = loc2.Item;
                        return Microsoft.FSharp.Core.PrintfModule.PrintFormatToStringThen<Microsoft.FSharp.Core.FSharpFunc<long, Microsoft.FSharp.Core.FSharpFunc<long, Microsoft.FSharp.Core.FSharpFunc<int, string>>>>(new Microsoft.FSharp.Core.PrintfFormat<Microsoft.FSharp.Core.FSharpFunc<long, Microsoft.FSharp.Core.FSharpFunc<long, Microsoft.FSharp.Core.FSharpFunc<int, string>>>, Microsoft.FSharp.Core.Unit, string, string, Tuple<long, long, int>>("fl_fl_%i_%i_%i")).Invoke(entry.VolumeId).Invoke(entry.Secret).Invoke(entry.LocalId);
                    }

                // A secure file location is keyed only by its Id.
                case 3:
                    {
                        MtProto.Api.Scheme.Common.InputFileLocation.InputSecureFileLocation loc2 = (MtProto.Api.Scheme.Common.InputFileLocation.InputSecureFileLocation)loc;
                        MtProto.Api.Scheme.Common.InputSecureFileLocation loc3 = loc2.Item;
                        return Microsoft.FSharp.Core.PrintfModule.PrintFormatToStringThen<Microsoft.FSharp.Core.FSharpFunc<long, string>>(new Microsoft.FSharp.Core.PrintfFormat<Microsoft.FSharp.Core.FSharpFunc<long, string>, Microsoft.FSharp.Core.Unit, string, string, long>("fl_sec_%i")).Invoke(loc3.Id);
                    }

                // A document location is keyed only by its Id, so any other fields of the location
                // do not change the key.
                case 2:
                    {
                        MtProto.Api.Scheme.Common.InputFileLocation.InputDocumentFileLocation loc2 = (MtProto.Api.Scheme.Common.InputFileLocation.InputDocumentFileLocation)loc;
                        MtProto.Api.Scheme.Common.InputDocumentFileLocation do_ = loc2.Item;
                        return Microsoft.FSharp.Core.PrintfModule.PrintFormatToStringThen<Microsoft.FSharp.Core.FSharpFunc<long, string>>(new Microsoft.FSharp.Core.PrintfFormat<Microsoft.FSharp.Core.FSharpFunc<long, string>, Microsoft.FSharp.Core.Unit, string, string, long>("fl_doc_%i")).Invoke(do_.Id);
                    }

                // An encrypted file location is keyed only by its Id.
                case 1:
                    {
                        MtProto.Api.Scheme.Common.InputFileLocation.InputEncryptedFileLocation loc2 = (MtProto.Api.Scheme.Common.InputFileLocation.InputEncryptedFileLocation)loc;
                        MtProto.Api.Scheme.Common.InputEncryptedFileLocation eo = loc2.Item;
                        return Microsoft.FSharp.Core.PrintfModule.PrintFormatToStringThen<Microsoft.FSharp.Core.FSharpFunc<long, string>>(new Microsoft.FSharp.Core.PrintfFormat<Microsoft.FSharp.Core.FSharpFunc<long, string>, Microsoft.FSharp.Core.Unit, string, string, long>("fl_enc_%i")).Invoke(eo.Id);
                    }

                // The takeout case has no fields to format, so every location of this kind maps to
                // the single constant key "fl_takeout".
                case 4:
                    return Microsoft.FSharp.Core.PrintfModule.PrintFormatToStringThen<string>(new Microsoft.FSharp.Core.PrintfFormat<string, Microsoft.FSharp.Core.Unit, string, string, Microsoft.FSharp.Core.Unit>("fl_takeout"));
                // A photo location uses only photo.Id and ends in ".jpg".
                case 5:
                    {
                        MtProto.Api.Scheme.Common.InputFileLocation.InputPhotoFileLocation loc2 = (MtProto.Api.Scheme.Common.InputFileLocation.InputPhotoFileLocation)loc;
                        MtProto.Api.Scheme.Common.InputPhotoFileLocation photo = loc2.Item;
                        return Microsoft.FSharp.Core.PrintfModule.PrintFormatToStringThen<Microsoft.FSharp.Core.FSharpFunc<long, string>>(new Microsoft.FSharp.Core.PrintfFormat<Microsoft.FSharp.Core.FSharpFunc<long, string>, Microsoft.FSharp.Core.Unit, string, string, long>("fl_photo_%i.jpg")).Invoke(photo.Id);
                    }

                // Tag 6, and any tag that is not listed here, goes through the peer-photo cast and
                // is delegated to avatarLocation, so these keys match the ones that avatarLocation
                // builds directly.
                case 6:
                default:
                    {
                        MtProto.Api.Scheme.Common.InputFileLocation.InputPeerPhotoFileLocation loc2 = (MtProto.Api.Scheme.Common.InputFileLocation.InputPeerPhotoFileLocation)loc;
                        MtProto.Api.Scheme.Common.InputPeerPhotoFileLocation photo = loc2.Item;
                        return avatarLocation(photo);
                    }

                // Case 7 is placed after the default label but is still chosen by its own tag. A
                // sticker set thumb is keyed by VolumeId and LocalId with no extension.
                case 7:
                    {
                        MtProto.Api.Scheme.Common.InputFileLocation.InputStickerSetThumb loc2 = (MtProto.Api.Scheme.Common.InputFileLocation.InputStickerSetThumb)loc;
                        MtProto.Api.Scheme.Common.InputStickerSetThumb sticker = loc2.Item;
                        return Microsoft.FSharp.Core.PrintfModule.PrintFormatToStringThen<Microsoft.FSharp.Core.FSharpFunc<long, Microsoft.FSharp.Core.FSharpFunc<int, string>>>(new Microsoft.FSharp.Core.PrintfFormat<Microsoft.FSharp.Core.FSharpFunc<long, Microsoft.FSharp.Core.FSharpFunc<int, string>>, Microsoft.FSharp.Core.Unit, string, string, Tuple<long, int>>("fl_sticker_%i_%i")).Invoke(sticker.VolumeId).Invoke(sticker.LocalId);
                    }

            }
        }
        
        /// <summary>
        /// Keys a document by Id, DcId and AccessHash with no extension: 10, 2 and 555 give
        /// "di_10_2_555". A negative long prints with a leading minus sign.
        /// </summary>
        public static string document(MtProto.Api.Scheme.Common.DocumentEntry item)
        {
            return Microsoft.FSharp.Core.PrintfModule.PrintFormatToStringThen<Microsoft.FSharp.Core.FSharpFunc<long, Microsoft.FSharp.Core.FSharpFunc<int, Microsoft.FSharp.Core.FSharpFunc<long, string>>>>(new Microsoft.FSharp.Core.PrintfFormat<Microsoft.FSharp.Core.FSharpFunc<long, Microsoft.FSharp.Core.FSharpFunc<int, Microsoft.FSharp.Core.FSharpFunc<long, string>>>, Microsoft.FSharp.Core.Unit, string, string, Tuple<long, int, long>>("di_%i_%i_%i")).Invoke(item.Id).Invoke(item.DcId).Invoke(item.AccessHash);
        }

        /// <summary>
        /// Keys a photo by Id and AccessHash with a ".jpg" suffix: 7 and 8 give "fi_7_8.jpg".
        /// </summary>
        public static string PhotoEntry(MtProto.Api.Scheme.Common.PhotoEntry item)
        {
            return Microsoft.FSharp.Core.PrintfModule.PrintFormatToStringThen<Microsoft.FSharp.Core.FSharpFunc<long, Microsoft.FSharp.Core.FSharpFunc<long, string>>>(new Microsoft.FSharp.Core.PrintfFormat<Microsoft.FSharp.Core.FSharpFunc<long, Microsoft.FSharp.Core.FSharpFunc<long, string>>, Microsoft.FSharp.Core.Unit, string, string, Tuple<long, long>>("fi_%i_%i.jpg")).Invoke(item.Id).Invoke(item.AccessHash);
        }

        /// <summary>
        /// Returns the raw file name of the first filename attribute, not a formatted key. TryPick
        /// stops at the first attribute for which the selector gives Some, and the result is None
        /// when no attribute matches.
        /// </summary>
        public static Microsoft.FSharp.Core.FSharpOption<string> documentByFileName(MtProto.Api.Scheme.Common.DocumentEntry item)
        {
            MtProto.Api.Scheme.Common.DocumentAttribute[] attributes = item.Attributes;
            return Microsoft.FSharp.Collections.SeqModule.TryPick<MtProto.Api.Scheme.Common.DocumentAttribute, string>(new Hash.FileNameAttributeSelector(), attributes);
        }
        /// <summary>
        /// The selector for documentByFileName: it gives Some of the file name for a filename
        /// attribute and None for any other attribute.
        /// </summary>
        [Serializable]
        internal sealed class FileNameAttributeSelector : Microsoft.FSharp.Core.FSharpFunc<MtProto.Api.Scheme.Common.DocumentAttribute, Microsoft.FSharp.Core.FSharpOption<string>>
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            internal FileNameAttributeSelector()
            {
            }

            public override Microsoft.FSharp.Core.FSharpOption<string> Invoke(MtProto.Api.Scheme.Common.DocumentAttribute x)
            {
                if (x.Tag == MtProto.Api.Scheme.Common.DocumentAttribute.Tags.DocumentAttributeFilename)
                {
                    MtProto.Api.Scheme.Common.DocumentAttribute.DocumentAttributeFilename custom = (MtProto.Api.Scheme.Common.DocumentAttribute.DocumentAttributeFilename)x;
                    MtProto.Api.Scheme.Common.DocumentAttributeFilename fileNameAttribute = custom.Item;
                    return Microsoft.FSharp.Core.FSharpOption<string>.Some(fileNameAttribute.FileName);
                }

                // In F#, None is represented as null, so returning null here tells TryPick to move
                // on to the next attribute.
                return null;
            }
        }

        /// <summary>
        /// Appends the extension of the first filename attribute to the document key: "di_10_2_555"
        /// plus ".mp4" gives "di_10_2_555.mp4". With no filename attribute, Map yields None,
        /// DefaultValue turns it into an empty string, and the plain document key is returned.
        /// </summary>
        public static string documentWithExtension(MtProto.Api.Scheme.Common.DocumentEntry item)
        {
            string return_ = document(item);
            string ext;
            ext = Microsoft.FSharp.Core.OptionModule.DefaultValue<string>(string.Empty, Microsoft.FSharp.Core.OptionModule.Map<MtProto.Api.Scheme.Common.DocumentAttributeFilename, string>(new Hash.FileExtensionExtractor(), Microsoft.FSharp.Collections.SeqModule.TryPick<MtProto.Api.Scheme.Common.DocumentAttribute, MtProto.Api.Scheme.Common.DocumentAttributeFilename>(new Hash.FileNameAttributeOptionSelector(), item.Attributes)));
            return return_ + ext;
        }
        /// <summary>
        /// Maps a filename attribute to its extension, for use by documentWithExtension.
        /// </summary>
        [Serializable]
        internal sealed class FileExtensionExtractor : Microsoft.FSharp.Core.FSharpFunc<MtProto.Api.Scheme.Common.DocumentAttributeFilename, string>
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            internal FileExtensionExtractor()
            {
            }

            public override string Invoke(MtProto.Api.Scheme.Common.DocumentAttributeFilename @file)
            {
                // Path.GetExtension keeps the leading dot and returns an empty string for a name
                // without a dot. Trim then removes surrounding whitespace, so "clip.MP4 " becomes
                // ".MP4", and the letter case is kept.
                return Path.GetExtension(@file.FileName).Trim();
            }
        }
        /// <summary>
        /// Works like FileNameAttributeSelector but returns the whole attribute record, so that
        /// Option.Map can extract the extension from it afterwards.
        /// </summary>
        [Serializable]
        internal sealed class FileNameAttributeOptionSelector : Microsoft.FSharp.Core.FSharpFunc<MtProto.Api.Scheme.Common.DocumentAttribute, Microsoft.FSharp.Core.FSharpOption<MtProto.Api.Scheme.Common.DocumentAttributeFilename>>
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            internal FileNameAttributeOptionSelector()
            {
            }

            public override Microsoft.FSharp.Core.FSharpOption<MtProto.Api.Scheme.Common.DocumentAttributeFilename> Invoke(MtProto.Api.Scheme.Common.DocumentAttribute x)
            {
                if (x.Tag == MtProto.Api.Scheme.Common.DocumentAttribute.Tags.DocumentAttributeFilename)
                {
                    MtProto.Api.Scheme.Common.DocumentAttribute.DocumentAttributeFilename t = (MtProto.Api.Scheme.Common.DocumentAttribute.DocumentAttributeFilename)x;
                    return Microsoft.FSharp.Core.FSharpOption<MtProto.Api.Scheme.Common.DocumentAttributeFilename>.Some(t.Item);
                }

                return null;
            }
        }

        /// <summary>
        /// Builds a preview key only from attributes, without any document id: the first file name,
        /// then the width, height and duration of the first video attribute. For example, "a.mp4"
        /// at 640 by 360 and 12 gives "di_a.mp4_640_360_12.jpg". The name is inserted as it stands,
        /// dots and spaces included.
        /// </summary>
        public static string videoPreview(MtProto.Api.Scheme.Common.DocumentAttribute[] attr)
        {
            string fileName;
            // With no filename attribute the name part is an empty string, which gives a key that
            // starts with "di__".
            fileName = Microsoft.FSharp.Core.OptionModule.DefaultValue<string>(string.Empty, Microsoft.FSharp.Collections.ArrayModule.TryPick<MtProto.Api.Scheme.Common.DocumentAttribute, string>(new Hash.FileNameOptionSelector(), attr));
            Tuple<int, int, int> tuple;
            // With no video attribute the dimensions default to zero, so an array with neither
            // attribute gives "di__0_0_0.jpg".
            tuple = Microsoft.FSharp.Core.OptionModule.DefaultValue<Tuple<int, int, int>>(new Tuple<int, int, int>(0, 0, 0), Microsoft.FSharp.Collections.ArrayModule.TryPick<MtProto.Api.Scheme.Common.DocumentAttribute, Tuple<int, int, int>>(new Hash.VideoDimensionsSelector(), attr));
            int width = tuple.Item1;
            int height = tuple.Item2;
            int duration = tuple.Item3;
            return Microsoft.FSharp.Core.PrintfModule.PrintFormatToStringThen<Microsoft.FSharp.Core.FSharpFunc<string, Microsoft.FSharp.Core.FSharpFunc<int, Microsoft.FSharp.Core.FSharpFunc<int, Microsoft.FSharp.Core.FSharpFunc<int, string>>>>>(new Microsoft.FSharp.Core.PrintfFormat<Microsoft.FSharp.Core.FSharpFunc<string, Microsoft.FSharp.Core.FSharpFunc<int, Microsoft.FSharp.Core.FSharpFunc<int, Microsoft.FSharp.Core.FSharpFunc<int, string>>>>, Microsoft.FSharp.Core.Unit, string, string, Tuple<string, int, int, int>>("di_%s_%i_%i_%i.jpg")).Invoke(fileName).Invoke(width).Invoke(height).Invoke(duration);
        }
        /// <summary>
        /// Has the same logic as FileNameAttributeSelector. It is the selector for Array.tryPick in
        /// videoPreview.
        /// </summary>
        [Serializable]
        internal sealed class FileNameOptionSelector : Microsoft.FSharp.Core.FSharpFunc<MtProto.Api.Scheme.Common.DocumentAttribute, Microsoft.FSharp.Core.FSharpOption<string>>
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            internal FileNameOptionSelector()
            {
            }

            public override Microsoft.FSharp.Core.FSharpOption<string> Invoke(MtProto.Api.Scheme.Common.DocumentAttribute x)
            {
                if (x.Tag == MtProto.Api.Scheme.Common.DocumentAttribute.Tags.DocumentAttributeFilename)
                {
                    MtProto.Api.Scheme.Common.DocumentAttribute.DocumentAttributeFilename custom = (MtProto.Api.Scheme.Common.DocumentAttribute.DocumentAttributeFilename)x;
                    MtProto.Api.Scheme.Common.DocumentAttributeFilename fileNameAttribute = custom.Item;
                    return Microsoft.FSharp.Core.FSharpOption<string>.Some(fileNameAttribute.FileName);
                }

                return null;
            }
        }
        /// <summary>
        /// Gives Some(W, H, Duration) in that order for a video attribute, which matches the way
        /// videoPreview reads Item1, Item2 and Item3. It gives None for any other attribute.
        /// </summary>
        [Serializable]
        internal sealed class VideoDimensionsSelector : Microsoft.FSharp.Core.FSharpFunc<MtProto.Api.Scheme.Common.DocumentAttribute, Microsoft.FSharp.Core.FSharpOption<Tuple<int, int, int>>>
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            internal VideoDimensionsSelector()
            {
            }

            public override Microsoft.FSharp.Core.FSharpOption<Tuple<int, int, int>> Invoke(MtProto.Api.Scheme.Common.DocumentAttribute x)
            {
                if (x.Tag == MtProto.Api.Scheme.Common.DocumentAttribute.Tags.DocumentAttributeVideo)
                {
                    MtProto.Api.Scheme.Common.DocumentAttribute.DocumentAttributeVideo custom = (MtProto.Api.Scheme.Common.DocumentAttribute.DocumentAttributeVideo)x;
                    MtProto.Api.Scheme.Common.DocumentAttributeVideo video = custom.Item;
                    return Microsoft.FSharp.Core.FSharpOption<Tuple<int, int, int>>.Some(new Tuple<int, int, int>(video.W, video.H, video.Duration));
                }

                return null;
            }
        }
    }
}

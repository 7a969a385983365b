using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Android.Content;
using Android.OS;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using AndroidUri = Android.Net.Uri;

namespace Messenger.Android
{
    /// <summary>
    /// The app MainActivity loads when another app shares into this one (a SEND or SEND_MULTIPLE
    /// intent): the share page with the shared text and files.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.Module)]
    public static class ShareActivity
    {
        public static global::Xamarin.Forms.Application app(ContentResolver contentResolver, Intent intent)
        {
            var text = intent.GetStringExtra(Intent.ExtraText);
            var texts = text == null ? FSharpList<ShareText>.Empty : FSharpList<ShareText>.Cons(ShareText.NewShareText(text), FSharpList<ShareText>.Empty);
            IEnumerable<IParcelable> streams = string.Equals(intent.Action, Intent.ActionSendMultiple)
                ? intent.GetParcelableArrayListExtra(Intent.ExtraStream) ?? new List<IParcelable>()
                : new[] { intent.GetParcelableExtra(Intent.ExtraStream) as IParcelable }.Where(s => s != null);
            // The files are read off the UI thread; the share page waits for them.
            var content = Task.Run(() => Tuple.Create(texts, ListModule.OfSeq(streams.OfType<AndroidUri>().Select(uri => file(contentResolver, intent.Type, uri)).ToList())));
            return new ShareExtensionApp(content);
        }

        /// <summary>A file path holding the uri's content: a file: uri's own, any other copied to the cache folder.</summary>
        internal static string localPath(ContentResolver contentResolver, AndroidUri uri)
        {
            if (uri.Scheme == "file")
                return uri.Path;
            var path = Path.Combine(global::Android.App.Application.Context.CacheDir.AbsolutePath, Path.GetFileName(uri.Path));
            using var input = contentResolver.OpenInputStream(uri);
            using var output = File.Create(path);
            input.CopyTo(output);
            return path;
        }

        /// <summary>
        /// A shared stream's MIME type and a file path holding it. None when it can't be read.
        /// </summary>
        static FSharpOption<Tuple<ShareMimeType, ShareFilePath>> file(ContentResolver contentResolver, string intentType, AndroidUri uri)
        {
            try
            {
                var path = localPath(contentResolver, uri);
                var mimeType = contentResolver.GetType(uri) ?? intentType;
                return FSharpOption<Tuple<ShareMimeType, ShareFilePath>>.Some(Tuple.Create(ShareMimeType.NewShareMimeType(mimeType), ShareFilePath.NewShareFilePath(path)));
            }
            catch (Exception e)
            {
                global::Log.error("Messenger/Android/ShareActivity").Invoke("Can't read shared " + uri + ": " + e.Message);
                return null;
            }
        }
    }
}

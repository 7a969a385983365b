using System;
using System.IO;
using Android.App;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using AndroidIntent = Android.Content.Intent;

namespace Messenger.Android
{
    /// <summary>
    /// The chat page's document picker: asks another app for a file (GET_CONTENT) and hands the
    /// picked one to the chat page's file stream.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.Module)]
    public static class FilePickerAndroid
    {
        public const int RequestCode = 7301;

        public static FSharpAsync<Unit> pickFile() =>
            ExtraTopLevelOperators.DefaultAsyncBuilder.Delay(FSharpFunc<Unit, FSharpAsync<Unit>>.FromConverter(_ =>
            {
                var intent = new AndroidIntent(AndroidIntent.ActionGetContent).SetType("*/*");
                Static.CurrentActivity.Value.StartActivityForResult(intent, RequestCode);
                return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
            }));

        /// <summary>MainActivity's activity result: a picked file goes to FilePicker.fileStream; a cancel does nothing.</summary>
        internal static void onActivityResult(int requestCode, Result resultCode, AndroidIntent data)
        {
            if (requestCode != RequestCode || resultCode != Result.Ok || data?.Data == null)
                return;
            var path = ShareActivity.localPath(Application.Context.ContentResolver, data.Data);
            Messenger.ChatPage.FilePicker.fileStream.Pub(new[] { new UI.FilePickerArgs(Path.GetFileName(path), path) });
        }
    }

    public partial class MainActivity : BaseActivity
    {
        protected override void OnActivityResult(int requestCode, Result resultCode, AndroidIntent data)
        {
            base.OnActivityResult(requestCode, resultCode, data);
            FilePickerAndroid.onActivityResult(requestCode, resultCode, data);
        }
    }
}

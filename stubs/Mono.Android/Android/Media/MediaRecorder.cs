// Android host stand-in: android.media.MediaRecorder. The host has no microphone: a recording is silence, written to the output
// file on Stop as an Ogg/Opus file of the recorded length (MediaRecorder.Ogg.cs).
using System;
using System.IO;
using Android.Runtime;

namespace Android.Media
{
	public enum AudioSource { Default = 0, Mic = 1 }
	public enum OutputFormat { Default = 0, ThreeGpp = 1, Mpeg4 = 2, Ogg = 11 }
	public enum AudioEncoder { Default = 0, Aac = 3, Opus = 7 }

	[Register ("android/media/MediaRecorder", DoNotGenerateAcw = true)]
	public partial class MediaRecorder : Java.Lang.Object
	{
		string outputFile;
		DateTime started;
		public MediaRecorder () : base (Java.Interop.HandleTable.NewHandle (), JniHandleOwnership.TransferLocalRef) { }
		public void SetAudioSource (AudioSource source) { }
		public void SetOutputFormat (OutputFormat format) { }
		public void SetAudioEncoder (AudioEncoder encoder) { }
		public void SetOutputFile (string path) => outputFile = path;
		public void Prepare () { if (outputFile == null) throw new Java.Lang.IllegalStateException ("No output file"); }
		public void Start () => started = DateTime.UtcNow;
		public void Stop () => File.WriteAllBytes (outputFile, OggOpus (DateTime.UtcNow - started));
		public void Release () { }
	}
}

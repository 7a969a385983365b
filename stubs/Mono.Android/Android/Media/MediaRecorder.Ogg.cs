// Android host stand-in: the file android.media.MediaRecorder writes for OutputFormat.Ogg / AudioEncoder.Opus: a real Ogg Opus
// stream (RFC 7845: OpusHead, OpusTags, then 20 ms mono packets with their granule positions). The host has no microphone and no
// Opus encoder, so every packet is an empty CELT frame (RFC 6716: a zero-length frame, decoded as silence).
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace Android.Media
{
	public partial class MediaRecorder
	{
		const int SamplesPerPacket = 960; // 20 ms at 48 kHz

		static byte [] OggOpus (TimeSpan length)
		{
			var packets = Math.Max (1, (int) Math.Ceiling (length.TotalMilliseconds / 20));
			var head = new MemoryStream ();
			var w = new BinaryWriter (head);
			w.Write (Encoding.ASCII.GetBytes ("OpusHead"));
			w.Write ((byte) 1); w.Write ((byte) 1); w.Write ((ushort) 0); w.Write (48000u); w.Write ((short) 0); w.Write ((byte) 0);
			var tags = new MemoryStream ();
			w = new BinaryWriter (tags);
			var vendor = Encoding.ASCII.GetBytes ("host stand-in");
			w.Write (Encoding.ASCII.GetBytes ("OpusTags")); w.Write (vendor.Length); w.Write (vendor); w.Write (0);
			var file = new MemoryStream ();
			uint sequence = 0;
			Page (file, 0x02, 0, sequence++, new [] { head.ToArray () });
			Page (file, 0, 0, sequence++, new [] { tags.ToArray () });
			// CELT-only, fullband, 20 ms, mono, one frame (TOC 0xF8) with nothing after it.
			for (int done = 0; done < packets;) {
				var page = new List<byte []> ();
				for (; done < packets && page.Count < 50; done++)
					page.Add (new byte [] { 0xF8 });
				Page (file, done == packets ? 0x04 : 0, (long) done * SamplesPerPacket, sequence++, page);
			}
			return file.ToArray ();
		}

		static void Page (System.IO.Stream file, int type, long granule, uint sequence, IList<byte []> packets)
		{
			var page = new MemoryStream ();
			var w = new BinaryWriter (page);
			w.Write (Encoding.ASCII.GetBytes ("OggS")); w.Write ((byte) 0); w.Write ((byte) type); w.Write (granule); w.Write (0x566F6963u); w.Write (sequence); w.Write (0u);
			var lacing = new List<byte> ();
			foreach (var p in packets) {
				for (int n = p.Length; ; n -= 255) { lacing.Add ((byte) Math.Min (n, 255)); if (n < 255) break; }
			}
			w.Write ((byte) lacing.Count); w.Write (lacing.ToArray ());
			foreach (var p in packets)
				w.Write (p);
			var bytes = page.ToArray ();
			uint crc = 0;
			foreach (var b in bytes) {
				crc ^= (uint) b << 24;
				for (int i = 0; i < 8; i++)
					crc = (crc & 0x80000000) != 0 ? (crc << 1) ^ 0x04C11DB7 : crc << 1;
			}
			BitConverter.GetBytes (crc).CopyTo (bytes, 22);
			file.Write (bytes, 0, bytes.Length);
		}
	}
}

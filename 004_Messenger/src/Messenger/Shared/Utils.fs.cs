/*
 * Helpers for byte buffers and logging: a null-tolerant hash string for messages, byte resampling,
 * copying or piping bytes from raw pointers, a 63-bar waveform read from a PipeReader, and
 * readable byte sizes. generateWaveform drains the reader fully, then normalizes and completes it.
 * The methods share no state.
 */
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using System;
using System.Buffers;
using System.Collections;
using System.Collections.Generic;
using System.IO.Pipelines;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;

namespace Messenger.Shared {
  [CompilationMapping(SourceConstructFlags.Module)]
  public static class Utils {
    /// <summary>
    /// Null gives "null"; otherwise the string's hash code, so the result holds no message text.
    /// </summary>
    public static string getMessageHashForLogs(string msg) => OptionModule
      .DefaultValue("null", OptionModule.Map(
        FSharpFunc<string, string>.FromConverter(s => s.GetHashCode().ToString()),
        OptionModule.OfObj(msg)));

    /// <summary>
    /// Repeats each byte x times: x = 3 turns [a, b] into [a, a, a, b, b, b]; x = 0 gives an empty
    /// array.
    /// </summary>
    public static byte[] upsample(int x, byte[] data) {
      var count = data.Length * x;

      if (count < 0)
        throw new ArgumentException(
          message: $"{LanguagePrimitives.ErrorStrings.InputMustBeNonNegativeString}\n{"count"} = {count}", paramName: "count");
      else {
        var sample = new byte[count];
        for (var i = 0; i < sample.Length; ++i) {
          sample[i] = data[i / x];
        }
        return sample;
      }
    }

    /// <summary>
    /// Lazily yields the first and last bytes plus, for each of the desiredLength - 2 inner
    /// buckets, the byte whose triangle with its two neighbours has the largest area, which keeps
    /// peaks and dips.
    /// </summary>
    public static IEnumerable<byte> downsample(int desiredLength, byte[] data) {
      var len = data.Length;
      var bucketSize = (double)len / desiredLength;

      yield return data[0];
      for (var a = 1; a <= desiredLength - 2; ++a) {
        int maxTriangleIdx = -1;

        int maxArea = -1;
        // Caps the bucket end at the last index so i + 1 stays in range; with 10 bytes and
        // desiredLength 4, bucketSize is 2.5 and the buckets scan i = 2..4 and 5..7.
        var j = Math.Min(len - 1d, (a + 1d) * bucketSize);
        for (
          int i = (int)Math.Floor(a * bucketSize);
          i < j;
          i++
        ) {
          var a1 = data[i - 1];
          var a2 = data[i];
          var a3 = data[i + 1];

          var i1 = i - 1;
          var i2 = i;
          var i3 = i + 1;

          // Cross product of index and value differences, halved with integer division; the strict
          // comparison below keeps the earliest index on ties.
          var area = Math.Abs((i1 - i3) * (a2 - a1) - (i1 - i2) * (a3 - a1)) / 2;

          if (area > maxArea) {
            maxArea = area;
            maxTriangleIdx = i;
          }
        }

        yield return data[maxTriangleIdx];
      }

      yield return data[len - 1];
    }

    /// <summary>
    /// The caller must keep len bytes valid at ptr during the copy.
    /// </summary>
    public static unsafe byte[] byteArrayFromPointer(void* ptr, int len)
      => new Span<byte>(ptr, len).ToArray();

    public static unsafe Task<FlushResult> writeFromPointerToPipe(PipeWriter pipeWriter, void* ptr, int len) {
      var span = new ReadOnlySpan<byte>(ptr, len);
      pipeWriter.Write(span);

      return pipeWriter.FlushAsync().AsTask();
    }
    public static FSharpAsync<byte[]> generateWaveform(PipeReader reader, double duration, int sampleRate) {
      // The factor 2 treats the input as two bytes per sample; samplesPerResult splits those bytes
      // into 63 bars, rounded up, so 1 s at 8000 Hz gives 16000, then 16000 / 63 = 254 bytes per bar.
      var samples = (int)(duration * sampleRate * 2);
      var samplesPerResult = (samples + 62) / 63;

      // Sums and counters live outside Delay, so they carry over if the returned async is run
      // again.
      var waveform = ArrayModule.Create<ushort>(63, 0);

      ushort maxAverage = 0;
      var sum = 0;
      var idx = 0;
      var i = 0;

      var builder = ExtraTopLevelOperators.DefaultAsyncBuilder;

      return builder.Delay(FSharpFunc<Unit, FSharpAsync<byte[]>>.FromConverter(_ => {
        var complete = false;

        return builder.Bind(builder.While(
          FSharpFunc<Unit, bool>.FromConverter(unit1 => !complete),
          builder.Delay(FSharpFunc<Unit, FSharpAsync<Unit>>.FromConverter(unit2 => builder.Bind(
            FSharpAsync.AwaitTask(reader.ReadAsync().AsTask()),
            FSharpFunc<ReadResult, FSharpAsync<Unit>>.FromConverter(_arg1 => {
              var buffer = _arg1.Buffer;

              // A group reaching samplesPerResult bytes becomes one bar; a partial group left at
              // the end is dropped.
              var s = buffer.ToArray().AsSpan();
              for (int a = 0; a < s.Length; ++a) {
                sum += s[a];
                ++i;

                if (i == samplesPerResult) {
                  var average = sum / samplesPerResult;
                  waveform[idx] = (ushort)average;

                  if (average > maxAverage)
                    maxAverage = (ushort)average;

                  ++idx;
                  sum = 0;
                  i = 0;
                }
              }

              // Marking the whole buffer consumed makes the next ReadAsync wait for new data.
              reader.AdvanceTo(buffer.End);
              complete = _arg1.IsCompleted;
              return builder.Zero();
            }))))), FSharpFunc<Unit, FSharpAsync<byte[]>>.FromConverter(unit3 =>
          builder.Delay(FSharpFunc<Unit, FSharpAsync<byte[]>>.FromConverter(unit4 => {
            reader.Complete();

            // All-zero averages would divide by zero below.
            if (maxAverage == 0)
              return builder.Return(new byte[0]);

            var resultArray = new byte[waveform.Length];

            // Scales the largest bar to 255: 100 with maxAverage 200 gives 100 * 255 / 200 = 127.
            for (var a = 0; a < resultArray.Length; a++)
              resultArray[a] = (byte)(waveform[a] * 255 / maxAverage);

            return builder.Return(resultArray);
          }))));
      }));
    }

    /// <summary>A byte count for people: 512 B, 1.5 KB, 3.2 MB, 1.1 GB.</summary>
    public static string stringifySize(long bytes) {
      string[] units = { "B", "KB", "MB", "GB" };
      double size = bytes;
      var unit = 0;
      // 1536 becomes 1.5 KB; sizes past GB stay in GB, and under 1024 print as the exact integer.
      while (size >= 1024 && unit < units.Length - 1) {
        size /= 1024;
        unit++;
      }
      return unit == 0 ? $"{bytes} B" : size.ToString("0.#", System.Globalization.CultureInfo.InvariantCulture) + " " + units[unit];
    }
  }
}

/*
 * Moves the file at path to fullPath, replacing any file already at fullPath, and writes a trace
 * log line first. save leaves both files untouched when the two paths are equal as strings.
 * Otherwise it builds a formatted logger, applies it to the two paths through SaveLogClosure and
 * ForwardingFunction, creates the destination folder, removes an existing target and then moves
 * the file.
 */
using System;
using Microsoft.FSharp.Core;

namespace Messenger.Shared
{
    [global::Microsoft.FSharp.Core.RequireQualifiedAccessAttribute]
    [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Module)]
    public static class FileStorage
    {
        [global::Microsoft.FSharp.Core.LiteralAttribute]
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal const string Tag = "Storage/FileStorage";

        [global::Microsoft.FSharp.Core.CompilationArgumentCountsAttribute(new int[]{ 1, 1 })]
        public static void save(string fullPath, string path)
        {
            // Equal paths are skipped because the delete step would otherwise remove the source
            // itself before the move.
            if (!string.Equals(fullPath, path))
            {
                FSharpFunc<string, FSharpFunc<string, Unit>> printf = 
                    Log.kprintf<FSharpFunc<string, FSharpFunc<string, Unit>>>(
                        Tag, 
                        new PrintfFormat<FSharpFunc<string, FSharpFunc<string, Unit>>, Unit, string, Unit, Tuple<string, string>>("Saving file '%s' to file '%s'"),
                        Log.LogType.Trace);

                // The arguments go in as path and then fullPath, so the message reads source first
                // and target second.
                FSharpFunc<string, string>.InvokeFast<Unit>(new SaveLogClosure(printf), path, fullPath);
                // CreateDirectory makes every missing parent folder and does nothing when the
                // folder already exists.
                var folder = global::System.IO.Directory.CreateDirectory(global::System.IO.Path.GetDirectoryName(fullPath));
                // File.Move in this two-argument form throws when the target exists, so an old
                // target is deleted first.
                if (global::System.IO.File.Exists(fullPath))
                {
                    global::System.IO.File.Delete(fullPath);
                }
                global::System.IO.File.Move(path, fullPath);
            }
        }

        /// <summary>
        /// Wraps a one-string logging function and hands each call unchanged to Callback.
        /// </summary>
        [global::System.Serializable]
        internal sealed class ForwardingFunction : FSharpFunc<string, Unit>
        {
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public FSharpFunc<string, Unit> Callback;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal ForwardingFunction(FSharpFunc<string, Unit> callback)
            {
                this.Callback = callback;
            }

            public override Unit Invoke(string arg30)
            {
                return this.Callback.Invoke(arg30);
            }
        }

        /// <summary>
        /// Takes the log arguments one at a time: Factory applied to the first string yields a
        /// function that still awaits the second.
        /// </summary>
        [global::System.Serializable]
        internal sealed class SaveLogClosure : FSharpFunc<string, FSharpFunc<string, Unit>>
        {
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public FSharpFunc<string, FSharpFunc<string, Unit>> Factory;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal SaveLogClosure(FSharpFunc<string, FSharpFunc<string, Unit>> factory)
            {
                this.Factory = factory;
            }

            public override FSharpFunc<string, Unit> Invoke(string arg20)
            {
                FSharpFunc<string, Unit> callback = this.Factory.Invoke(arg20);

                FSharpFunc<string, Unit> gen = new ForwardingFunction(callback);
                return gen;
            }
        }
    }
}

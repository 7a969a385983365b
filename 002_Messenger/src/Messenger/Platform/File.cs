/*
 * Computes a file's MD5 hash asynchronously as an uppercase hex string without separators, falling
 * back to getFileHashManaged when the stream cannot be obtained or hashing throws. getFileMd5Hash
 * delays FileHashComputation, which requests a stream result through the injected
 * getFileStreamByUriAsync and binds it to StreamResultHashBinder. An error result is logged and
 * answered by the fallback. An opened stream is hashed inside a try/finally that disposes it, and
 * the hashing itself runs inside a try/with whose handler logs and falls back. The nested classes
 * are the closures of that async workflow, each completing one step.
 */
using System;
using System.Diagnostics;
using System.IO;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Control;
using Messenger.Core;
using App.Layout;

namespace Messenger.Platform
{
    public static partial class File
    {
        /// <summary>
        /// Forwards to the value cached in DependencyBindings; the first read of any of these
        /// properties runs that type's static initializer.
        /// </summary>
        public static FSharpFunc<string, FSharpAsync<FSharpResult<Stream, Exception>>> getFileStreamByUriAsync =>
            DependencyBindings.getFileStreamByUriAsync;
        /// <summary>
        /// DependencyBindings' own initializer reads these back, so they return the container
        /// entries it stored just before.
        /// </summary>
        internal static object GetByUriDependency => DependencyBindings.getByUriDependency;
        internal static object GetByUriDependencyProvider => DependencyBindings.getByUriDependencyProvider;

        public static FSharpFunc<string, bool> exists =>
            DependencyBindings.exists;
        internal static object ExistsDependency => DependencyBindings.existsDependency;
        internal static object ExistsDependencyProvider => DependencyBindings.existsDependencyProvider;

        /// <summary>
        /// Handler for the try/with around MD5 hashing: logs the exception under the getFileMd5Hash
        /// tag, computes the fallback hash right away, and returns an async that only yields that
        /// string.
        /// </summary>
        internal static FSharpAsync<string> FallbackToManagedHash(string uri, Exception exception)
        {
            Log.kprintf<FSharpFunc<Exception, Unit>>("getFileMd5Hash", new PrintfFormat<FSharpFunc<Exception, Unit>, Unit, string, Unit, Exception>("Can't get file hash: %A"), Log.LogType.Error).Invoke(exception);
            string str = getFileHashManaged(uri);
            return AsyncPrimitives.MakeAsync<string>(new ConstantHashResultAsync(str));
        }

        /// <summary>
        /// Because of Delay, nothing runs, not even the stream request, until the returned async is
        /// started; each start repeats the whole lookup and hashing for the uri.
        /// </summary>
        public static FSharpAsync<string> getFileMd5Hash(string uri)
        {
            return ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<string>(new FileHashComputation(uri));
        }

        /// <summary>
        /// Async step that completes at once with the stored string; it carries the fallback result
        /// on the error branch.
        /// </summary>
        [System.Serializable]
        internal sealed class ConstantStringAsync : FSharpFunc<AsyncActivation<string>, AsyncReturn>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public string value;

            [DebuggerNonUserCode()]
            internal ConstantStringAsync(string value)
            {
                this.value = value;
            }

            public override AsyncReturn Invoke(AsyncActivation<string> ctxt) => ctxt.OnSuccess(this.value);
        }

        /// <summary>
        /// Completes at once with the hex string computed by Md5HashComputation.
        /// </summary>
        [System.Serializable]
        internal sealed class StringResultAsync : FSharpFunc<AsyncActivation<string>, AsyncReturn>
        {
            public string str;

            [DebuggerNonUserCode()]
            internal StringResultAsync(string str)
            {
                this.str = str;
            }

            public override AsyncReturn Invoke(AsyncActivation<string> ctxt) => ctxt.OnSuccess(this.str);
        }

        [System.Serializable]
        internal sealed class Md5HashComputation : FSharpFunc<Unit, FSharpAsync<string>>
        {
            public Stream stream;

            [DebuggerNonUserCode()]
            internal Md5HashComputation(Stream stream)
            {
                this.stream = stream;
            }

            /// <summary>
            /// Hash.md5 runs synchronously here. BitConverter.ToString gives dash-separated
            /// uppercase pairs, so the bytes 0x0A, 0xFF become "0A-FF" and then "0AFF" once the
            /// dashes are removed.
            /// </summary>
            public override FSharpAsync<string> Invoke(Unit unitVar)
            {
                string str = BitConverter.ToString(Hash.md5(this.stream)).Replace("-", string.Empty);
                return AsyncPrimitives.MakeAsync<string>(new StringResultAsync(str));
            }
        }

        /// <summary>
        /// Always returns Some, so the surrounding try/with treats every exception from hashing as
        /// handled and replaces it with the fallback hash instead of propagating it.
        /// </summary>
        [System.Serializable]
        internal sealed class ExceptionToHashFallback : FSharpFunc<Exception, FSharpOption<FSharpAsync<string>>>
        {
            public string uri;

            [DebuggerNonUserCode()]
            internal ExceptionToHashFallback(string uri)
            {
                this.uri = uri;
            }

            public override FSharpOption<FSharpAsync<string>> Invoke(Exception edi) => FSharpOption<FSharpAsync<string>>.Some(File.FallbackToManagedHash(this.uri, edi));
        }

        [System.Serializable]
        internal sealed class TryWithHashAsync : FSharpFunc<AsyncActivation<string>, AsyncReturn>
        {
            public string uri;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpAsync<string> computation;

            [DebuggerNonUserCode()]
            internal TryWithHashAsync(string uri, FSharpAsync<string> computation)
            {
                this.uri = uri;
                this.computation = computation;
            }

            /// <summary>
            /// Runs the delayed MD5 computation and, if it throws, continues with the async
            /// produced by ExceptionToHashFallback for the same uri.
            /// </summary>
            public override AsyncReturn Invoke(AsyncActivation<string> ctxt) => AsyncPrimitives.TryWith<string>(ctxt, this.computation, new ExceptionToHashFallback(this.uri));
        }

        [System.Serializable]
        internal sealed class StreamHashAsync : FSharpFunc<Unit, FSharpAsync<string>>
        {
            public string uri;

            public Stream stream;

            [DebuggerNonUserCode()]
            internal StreamHashAsync(string uri, Stream stream)
            {
                this.uri = uri;
                this.stream = stream;
            }

            /// <summary>
            /// Builds the body of the try/finally, which is MD5 hashing wrapped in the try/with
            /// fallback. The hashing is delayed so that a throw happens inside the try/with rather
            /// than while the workflow is being built.
            /// </summary>
            public override FSharpAsync<string> Invoke(Unit unitVar)
            {
                FSharpAsync<string> fSharpAsync = ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<string>(new Md5HashComputation(stream));
                return AsyncPrimitives.MakeAsync<string>(new TryWithHashAsync(uri, fSharpAsync));
            }
        }

        /// <summary>
        /// Compensation for the try/finally; returning null gives the F# unit value. Disposes the
        /// stream once hashing and any fallback have finished, whether they succeeded or threw.
        /// </summary>
        [System.Serializable]
        internal sealed class StreamDisposer : FSharpFunc<Unit, Unit>
        {
            public Stream stream;

            [DebuggerNonUserCode()]
            internal StreamDisposer(Stream stream)
            {
                this.stream = stream;
            }

            public override Unit Invoke(Unit unitVar)
            {
                this.stream.Dispose();
                return null;
            }
        }

        [System.Serializable]
        internal sealed class TryFinallyHashAsync : FSharpFunc<AsyncActivation<string>, AsyncReturn>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpAsync<string> computation;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<Unit, Unit> compensation;

            [DebuggerNonUserCode()]
            internal TryFinallyHashAsync(FSharpAsync<string> computation, FSharpFunc<Unit, Unit> compensation)
            {
                this.computation = computation;
                this.compensation = compensation;
            }

            /// <summary>
            /// TryFinally runs the compensation after the computation ends, so the stream opened by
            /// getFileStreamByUriAsync is released on both the success path and the exception path.
            /// </summary>
            public override AsyncReturn Invoke(AsyncActivation<string> ctxt) => AsyncPrimitives.TryFinally<string>(ctxt, this.computation, this.compensation);
        }

        [System.Serializable]
        internal sealed class StreamResultHashBinder : FSharpFunc<FSharpResult<Stream, Exception>, FSharpAsync<string>>
        {
            public string uri;

            [DebuggerNonUserCode()]
            internal StreamResultHashBinder(string uri)
            {
                this.uri = uri;
            }

            public override FSharpAsync<string> Invoke(FSharpResult<Stream, Exception> _arg1)
            {
                // An Error result is not thrown. It is logged with the "Can't get hash" message,
                // and the fallback hash is computed synchronously here, before the returned async
                // is even started.
                if (_arg1.IsError)
                {
                    Exception errorValue = _arg1.ErrorValue;
                    Log.kprintf<FSharpFunc<Exception, Unit>>("getFileMd5Hash", new PrintfFormat<FSharpFunc<Exception, Unit>, Unit, string, Unit, Exception>("Can't get hash: %A"), Log.LogType.Error).Invoke(errorValue);
                    string str = File.getFileHashManaged(this.uri);
                    return AsyncPrimitives.MakeAsync<string>(new ConstantStringAsync(str));
                }
                // On Ok the binder owns the stream and nothing else disposes it, so the
                // try/finally below must wrap all of the hashing.
                Stream stream = _arg1.ResultValue;
                FSharpAsync<string> fSharpAsync = ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<string>(new StreamHashAsync(this.uri, stream));
                FSharpFunc<Unit, Unit> fSharpFunc = new StreamDisposer(stream);
                return AsyncPrimitives.MakeAsync<string>(new TryFinallyHashAsync(fSharpAsync, fSharpFunc));
            }
        }

        [System.Serializable]
        internal sealed class BindHashResultAsync : FSharpFunc<AsyncActivation<string>, AsyncReturn>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpAsync<FSharpResult<Stream, Exception>> computation;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<FSharpResult<Stream, Exception>, FSharpAsync<string>> binder;

            [DebuggerNonUserCode()]
            internal BindHashResultAsync(FSharpAsync<FSharpResult<Stream, Exception>> computation, FSharpFunc<FSharpResult<Stream, Exception>, FSharpAsync<string>> binder)
            {
                this.computation = computation;
                this.binder = binder;
            }

            /// <summary>
            /// Starts the stream lookup and passes its result to the binder, whose async then
            /// supplies this step's final string.
            /// </summary>
            public override AsyncReturn Invoke(AsyncActivation<string> ctxt) => AsyncPrimitives.Bind<string, FSharpResult<Stream, Exception>>(ctxt, this.computation, this.binder);
        }

        [System.Serializable]
        internal sealed class FileHashComputation : FSharpFunc<Unit, FSharpAsync<string>>
        {
            public string uri;

            [DebuggerNonUserCode()]
            internal FileHashComputation(string uri)
            {
                this.uri = uri;
            }

            /// <summary>
            /// Invoked each time the delayed workflow from getFileMd5Hash starts; the uri is
            /// captured for the lookup and for every fallback path.
            /// </summary>
            public override FSharpAsync<string> Invoke(Unit unitVar)
            {
                FSharpAsync<FSharpResult<Stream, Exception>> fSharpAsync = File.getFileStreamByUriAsync.Invoke(this.uri);
                FSharpFunc<FSharpResult<Stream, Exception>, FSharpAsync<string>> fSharpFunc = new StreamResultHashBinder(this.uri);
                return AsyncPrimitives.MakeAsync<string>(new BindHashResultAsync(fSharpAsync, fSharpFunc));
            }
        }

        /// <summary>
        /// Completes at once with the fallback hash from FallbackToManagedHash; it mirrors
        /// ConstantStringAsync but serves the try/with handler path.
        /// </summary>
        [System.Serializable]
        internal sealed class ConstantHashResultAsync : FSharpFunc<AsyncActivation<string>, AsyncReturn>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public string value;

            [DebuggerNonUserCode()]
            internal ConstantHashResultAsync(string value)
            {
                this.value = value;
            }

            public override AsyncReturn Invoke(AsyncActivation<string> ctxt) => ctxt.OnSuccess(this.value);
        }
    }
}

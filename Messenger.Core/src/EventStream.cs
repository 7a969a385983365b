// Messenger.Core: a hot event stream (publish to all current subscribers), written from its callers.
// In the global namespace like Log: callers name it plainly, with or without `using Messenger.Core`.
using System;
using System.Collections.Generic;
using Microsoft.FSharp.Core;

// (global namespace)
    public class EventStream<T> : IObservable<T>
    {
        readonly object gate = new object();
        readonly List<IObserver<T>> observers = new List<IObserver<T>>();
        readonly bool replayLast;
        bool hasLast;
        T last;

        /// <summary>replayLast = Some true: a new subscriber first gets the last published value.</summary>
        public EventStream(FSharpOption<bool> replayLast)
        {
            this.replayLast = replayLast != null && replayLast.Value;
            Stream = new Observable(this);
        }

        public EventStream() : this(null) { }

        public IObservable<T> Stream { get; }
        public IDisposable Subscribe(IObserver<T> observer) => Stream.Subscribe(observer);

        /// <summary>Raised on every Pub, after the subscribers.</summary>
        public event Action<T> onEvent;

        public void Pub(T value)
        {
            IObserver<T>[] now;
            lock (gate) { last = value; hasLast = true; now = observers.ToArray(); }
            foreach (var o in now) o.OnNext(value);
            onEvent?.Invoke(value);
        }

        public IDisposable Sub(FSharpFunc<T, Unit> handler) => Stream.Subscribe(new Observer(handler));

        sealed class Observer : IObserver<T>
        {
            readonly FSharpFunc<T, Unit> f;
            public Observer(FSharpFunc<T, Unit> f) { this.f = f; }
            public void OnNext(T value) => f.Invoke(value);
            public void OnError(Exception error) { }
            public void OnCompleted() { }
        }

        sealed class Observable : IObservable<T>
        {
            readonly EventStream<T> s;
            public Observable(EventStream<T> s) { this.s = s; }
            public IDisposable Subscribe(IObserver<T> o)
            {
                bool replay; T v;
                lock (s.gate) { s.observers.Add(o); replay = s.replayLast && s.hasLast; v = s.last; }
                if (replay) o.OnNext(v);
                return new Unsub(s, o);
            }
        }

        sealed class Unsub : IDisposable
        {
            readonly EventStream<T> s; readonly IObserver<T> o;
            public Unsub(EventStream<T> s, IObserver<T> o) { this.s = s; this.o = o; }
            public void Dispose() { lock (s.gate) s.observers.Remove(o); }
        }
    }

    public static class EventStreamModule
    {
        public static EventStream<T> empty<T>() => new EventStream<T>();
    }

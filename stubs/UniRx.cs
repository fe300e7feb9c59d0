// Stand-in for UniRx (UniRx, UniRx.Triggers): Observable.Timer on the engine's frame loop,
// Subscribe, Where, Subject, AddTo, and the trigger observables that listen through components
// which receive the host's contacts and drags.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;

namespace UniRx
{
    public static class Observable
    {
        // Fires once its virtual time has passed on the frame loop.
        public static IObservable<long> Timer(TimeSpan dueTime) { return new TimerObservable(dueTime.TotalSeconds); }

        public static IObservable<T> Where<T>(this IObservable<T> source, Func<T, bool> predicate)
        {
            return new Filtered<T>(source, predicate);
        }

        class TimerObservable : IObservable<long>
        {
            readonly double seconds;
            public TimerObservable(double seconds) { this.seconds = seconds; }
            public IDisposable Subscribe(IObserver<long> observer)
            {
                return Engine.Schedule(seconds, () => { observer.OnNext(0); observer.OnCompleted(); }, null);
            }
        }

        class Filtered<T> : IObservable<T>
        {
            readonly IObservable<T> source;
            readonly Func<T, bool> predicate;
            public Filtered(IObservable<T> source, Func<T, bool> predicate) { this.source = source; this.predicate = predicate; }
            public IDisposable Subscribe(IObserver<T> observer)
            {
                // Completion from the source is dropped here and never reaches observer, unlike
                // UniRx's Where, which passes it on.
                return source.Subscribe(new Observer<T>(x => { if (predicate(x)) observer.OnNext(x); }));
            }
        }
    }

    internal class Observer<T> : IObserver<T>
    {
        readonly Action<T> onNext;
        public Observer(Action<T> onNext) { this.onNext = onNext; }
        public void OnNext(T value) { onNext(value); }
        public void OnError(Exception error) { throw error; }
        public void OnCompleted() { }
    }

    public static class ObservableExtensions
    {
        public static IDisposable Subscribe<T>(this IObservable<T> source, Action<T> onNext)
        {
            return source.Subscribe(new Observer<T>(onNext));
        }
    }

    public static class DisposableExtensions
    {
        // Ends the subscription when the component's object is destroyed.
        public static T AddTo<T>(this T disposable, Component component) where T : IDisposable
        {
            Engine.owned.Add((disposable, component));
            return disposable;
        }
    }

    public class Subject<T> : IObservable<T>, IObserver<T>
    {
        readonly List<IObserver<T>> observers = new List<IObserver<T>>();

        public void OnNext(T value)
        {
            foreach (var o in observers.ToArray()) o.OnNext(value);
        }
        /// <summary>
        /// OnError and OnCompleted reach no observer here and do not end the subject, unlike UniRx,
        /// whose Subject passes them on and then ignores later values.
        /// </summary>
        public void OnError(Exception error) { }
        public void OnCompleted() { }

        public IDisposable Subscribe(IObserver<T> observer)
        {
            observers.Add(observer);
            return new Engine.Cancel(() => observers.Remove(observer));
        }
    }
}

namespace UniRx.Triggers
{
    public static class ObservableTriggerExtensions
    {
        public static IObservable<Collider2D> OnTriggerEnter2DAsObservable(this Component component) { return Trigger(component).enter; }
        public static IObservable<Collider2D> OnTriggerExit2DAsObservable(this Component component) { return Trigger(component).exit; }

        static ObservableTrigger2DTrigger Trigger(Component component)
        {
            return component.GetComponent<ObservableTrigger2DTrigger>() ?? component.gameObject.AddComponent<ObservableTrigger2DTrigger>();
        }
    }

    // Receives the contacts that the host delivers to its object.
    public class ObservableTrigger2DTrigger : MonoBehaviour
    {
        internal readonly Subject<Collider2D> enter = new Subject<Collider2D>();
        internal readonly Subject<Collider2D> exit = new Subject<Collider2D>();

        void OnTriggerEnter2D(Collider2D other) { enter.OnNext(other); }
        void OnTriggerExit2D(Collider2D other) { exit.OnNext(other); }
    }

    // Receives the drags that the host delivers to its object.
    public class ObservableEventTrigger : MonoBehaviour
    {
        readonly Subject<PointerEventData> beginDrag = new Subject<PointerEventData>();
        readonly Subject<PointerEventData> drag = new Subject<PointerEventData>();
        readonly Subject<PointerEventData> endDrag = new Subject<PointerEventData>();

        public IObservable<PointerEventData> OnBeginDragAsObservable() { return beginDrag; }
        public IObservable<PointerEventData> OnDragAsObservable() { return drag; }
        public IObservable<PointerEventData> OnEndDragAsObservable() { return endDrag; }

        void OnBeginDrag(PointerEventData eventData) { beginDrag.OnNext(eventData); }
        void OnDrag(PointerEventData eventData) { drag.OnNext(eventData); }
        void OnEndDrag(PointerEventData eventData) { endDrag.OnNext(eventData); }
    }
}

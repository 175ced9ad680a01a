// Stand-in for UniRx (Reactive Extensions for Unity): MessageBroker hands each published message to the subscribers of its type, and
// AddTo disposes a subscription when its component is destroyed; the operators (Where, Take, Subscribe) are System.Reactive's.
using System;
using System.Collections.Generic;
using System.Reactive.Subjects;
using UnityEngine;

namespace UniRx
{
    public class MessageBroker
    {
        public static readonly MessageBroker Default = new MessageBroker();

        readonly Dictionary<Type, object> subjects = new Dictionary<Type, object>();

        public void Publish<T>(T message) => Subject<T>().OnNext(message);

        public IObservable<T> Receive<T>() => Subject<T>();

        Subject<T> Subject<T>()
        {
            if (!subjects.TryGetValue(typeof(T), out var subject))
                subjects[typeof(T)] = subject = new Subject<T>();
            return (Subject<T>)subject;
        }
    }

    public static class DisposableExtensions
    {
        public static T AddTo<T>(this T disposable, Component component) where T : IDisposable
        {
            component.gameObject.AddComponent<DisposeOnDestroy>().disposable = disposable;
            return disposable;
        }
    }

    internal class DisposeOnDestroy : MonoBehaviour
    {
        internal IDisposable disposable;

        void OnDestroy() => disposable.Dispose();
    }
}

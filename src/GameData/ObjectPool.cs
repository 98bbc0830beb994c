/*
 * Keeps released instances of T on a stack and hands them out again before constructing new ones.
 * The optional activate callback runs on every handout, including fresh instances, and the
 * deactivate callback runs on every release.
 */
using System;
using System.Collections.Generic;

// ReSharper disable once CheckNamespace
namespace GameData
{
    // 可以用于 new A() 的东西，就可以用对象池管理
    public class ObjectPool<T> where T: class, new()
    {
        private readonly Action<T> _onActive;
        private readonly Action<T> _onInactive;
        private readonly Stack<T> _stack = new Stack<T>();

        /// <summary>
        /// Counts only instances the pool constructed; countAcive is that total minus those waiting
        /// on the stack. For example, 5 built and 2 returned gives 3 active.
        /// </summary>
        public int countAll { get; private set; }
        public int countAcive { get { return countAll - countInactive; } }
        public int countInactive { get { return _stack.Count; } }

        public ObjectPool(Action<T> onActive, Action<T> onInactive)
        {
            _onActive = onActive;
            _onInactive = onInactive;
        }

        public T Create()
        {
            T item;
            if (_stack.Count == 0)
            {
                item = new T();
                countAll++;
            }
            else
            {
                item = _stack.Pop();
            }

            if (_onActive != null)
                _onActive(item);
            return item;
        }

        public void Destroy(ref T obj)
        {
            if (obj == null)
                return;

            if (_onInactive != null)
                _onInactive(obj);
            _stack.Push(obj);
            obj = null;
        }
    }
}

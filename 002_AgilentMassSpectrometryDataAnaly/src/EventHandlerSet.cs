/*
 * Keeps one combined multicast delegate per arbitrary key object. AddHandler merges a handler into
 * the key's delegate, RemoveHandler takes it back out and drops the key once nothing remains, and
 * Fire looks the delegate up and invokes it with loosely typed arguments. Lookups and changes
 * happen under lockObject, while invocation runs after the lock is released.
 */
using System;
using System.Collections.Generic;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    public class EventHandlerSet : IDisposable 
    {
        const string CatBase = "AppCommand.Event.EventHandlerSet";
        const string CatWarning = "[WARNING] AppCommand.Event.EventHandlerSet";
        Dictionary<object, Delegate> m_events;

        private object lockObject = new object();
        
        public EventHandlerSet()
        {
            m_events = new Dictionary<object, Delegate>();
        }
        
        ~EventHandlerSet()
        {
            Dispose(false);
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Only an explicit Dispose clears and drops the dictionary; the finalizer path returns at
        /// once without touching managed state.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposing) 
                return;

            lock(lockObject)
            {
                if(m_events != null)
                {
                    m_events.Clear();
                    m_events = null;
                }
            }
        }

        /// <summary>
        /// A missing key reads as null rather than throwing; setting replaces the key's whole
        /// delegate, and assigning null leaves the key present.
        /// </summary>
        public virtual Delegate this[object key]
        {
            get
            {
                lock(lockObject)
                {
                    if (!m_events.ContainsKey(key))
                        return null;

                    return m_events[key];
                }
            }
            set
            {
                lock(lockObject)
                {
                    m_events[key] = value;
                }
            }
        }

        public bool Empty
        {
            get
            {
                return (m_events.Count == 0);
            }
        }

        /// <summary>
        /// Returns null, not an empty array, when the key is absent or holds null.
        /// </summary>
        public Delegate[] GetInvocationList(object key)
        {
            Delegate d;
            Delegate[] list;
            lock(lockObject)
            {
                d = m_events.ContainsKey(key) ? m_events[key] : null;
                list = (d!=null)? d.GetInvocationList() : null;
            }
            return list;
        }

        public void Clear()
        {
            lock(lockObject)
            {
                m_events.Clear();
            }
        }

        public virtual void AddHandler(object key, Delegate handler)
        {
            lock(lockObject)
            {
                if(!m_events.ContainsKey(key))
                    m_events.Add(key, null);
            
                // Delegate.Combine with a null first argument returns the handler itself, so a new
                // key starts with just that handler.
                m_events[key] = Delegate.Combine(m_events[key], handler);
            }
        }

        public virtual void RemoveHandler(object key, Delegate handler)
        {
            lock(lockObject)
            {
                if(!m_events.ContainsKey(key))
                    return;

                // Delegate.Remove takes out the last matching occurrence: after adding A then B,
                // removing A leaves B, and removing B yields null, which drops the key.
                Delegate d = Delegate.Remove(m_events[key], handler);
                if((d == null) && m_events.ContainsKey(key))
                    m_events.Remove(key);
                else
                    m_events[key] = d;
            }
        }

        /// <summary>
        /// Invocation happens outside the lock on the fetched delegate, so handlers added or
        /// removed meanwhile don't affect this call; DynamicInvoke throws if args don't fit the
        /// handler's parameters.
        /// </summary>
        public virtual void Fire(object key, params object[] args)
        {
            Delegate handlers = this[key];
            if (handlers != null)
                handlers.DynamicInvoke(args);
        }
    }
}

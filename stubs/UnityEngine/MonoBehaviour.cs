// Stand-in for the Unity engine: MonoBehaviour with its messages called by name (whatever their
// access), coroutines and their yield instructions, and Invoke by method name.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        internal bool awoken_;
        internal bool started_;

        internal void DoAwake()
        {
            if (awoken_) return;
            awoken_ = true;
            SendEngineMessage("Awake");
        }

        // Called by the engine; an exception is logged and the frame goes on, as in Unity.
        internal void SendEngineMessage(string methodName, params object[] args)
        {
            MethodInfo method = Messages.Find(GetType(), methodName, args.Length == 1 ? args[0] : null, args.Length == 1);
            if (method != null) Messages.Call(this, method, args);
        }

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            if (!gameObject_.Live)
            {
                Debug.LogError("Coroutine couldn't be started because the game object '" + name + "' is inactive!");
                return null;
            }
            Coroutine coroutine = new Coroutine(this, routine);
            PlayerLoop.coroutines_.Add(coroutine);
            coroutine.Step();
            return coroutine;
        }

        public void Invoke(string methodName, float time) { PlayerLoop.AddInvoke(this, methodName, time, -1); }
        public void InvokeRepeating(string methodName, float time, float repeatRate) { PlayerLoop.AddInvoke(this, methodName, time, repeatRate); }
        public void CancelInvoke() { PlayerLoop.invokes_.RemoveAll(i => i.Target == this); }
        public void CancelInvoke(string methodName) { PlayerLoop.invokes_.RemoveAll(i => i.Target == this && i.Method == methodName); }
    }

    public class YieldInstruction
    {
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds_;
        public WaitForSeconds(float seconds) { seconds_ = seconds; }
    }

    public sealed class WaitForEndOfFrame : YieldInstruction
    {
    }

    public class AsyncOperation : YieldInstruction
    {
        internal bool isDone_;
        public bool isDone { get { return isDone_; } }
    }

    // A running coroutine: stepped by the player loop when what it waits for has come.
    public sealed class Coroutine : YieldInstruction
    {
        internal readonly MonoBehaviour owner_;
        readonly IEnumerator routine_;
        internal bool done_;
        object waitFor_;
        int waitFrame_;
        float waitUntil_;
        Coroutine waiter_;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine)
        {
            owner_ = owner;
            routine_ = routine;
        }

        internal bool WaitsForEndOfFrame { get { return waitFor_ is WaitForEndOfFrame; } }

        internal bool Ready
        {
            get
            {
                if (done_) return false;
                if (waitFor_ == null) return Time.frameCount_ > waitFrame_;
                if (waitFor_ is WaitForSeconds) return Time.time >= waitUntil_;
                if (waitFor_ is WWW) return ((WWW)waitFor_).isDone;
                if (waitFor_ is AsyncOperation) return ((AsyncOperation)waitFor_).isDone;
                if (waitFor_ is WaitForEndOfFrame) return true;
                return false; // a nested coroutine resumes this one when it ends
            }
        }

        internal void Step()
        {
            while (true)
            {
                if (done_ || owner_.destroyed_) { Finish(); return; }
                bool more;
                try
                {
                    more = routine_.MoveNext();
                }
                catch (Exception e)
                {
                    Debug.LogException(e);
                    more = false;
                }
                if (!more) { Finish(); return; }
                object current = routine_.Current;
                waitFor_ = null;
                waitFrame_ = Time.frameCount_;
                if (current is IEnumerator) current = owner_.StartCoroutine((IEnumerator)current);
                if (current is Coroutine)
                {
                    Coroutine nested = (Coroutine)current;
                    if (nested.done_) continue;
                    nested.waiter_ = this;
                    waitFor_ = nested;
                }
                else if (current is WaitForSeconds)
                {
                    waitFor_ = current;
                    waitUntil_ = Time.time + ((WaitForSeconds)current).seconds_;
                }
                else if (current is WWW || current is AsyncOperation || current is WaitForEndOfFrame)
                {
                    waitFor_ = current;
                }
                return;
            }
        }

        internal void Stop() { done_ = true; }

        void Finish()
        {
            done_ = true;
            Coroutine waiter = waiter_;
            waiter_ = null;
            if (waiter != null && !waiter.done_ && waiter.waitFor_ == this) waiter.Step();
        }
    }

    // Finds and calls script methods by name, with any access level.
    internal static class Messages
    {
        static readonly Dictionary<(Type, string, int), MethodInfo[]> cache_ = new Dictionary<(Type, string, int), MethodInfo[]>();

        static MethodInfo[] Candidates(Type type, string name, int parameterCount)
        {
            var key = (type, name, parameterCount);
            MethodInfo[] found;
            if (cache_.TryGetValue(key, out found)) return found;
            List<MethodInfo> list = new List<MethodInfo>();
            for (Type t = type; t != null && t != typeof(object); t = t.BaseType)
                foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (m.Name == name && m.GetParameters().Length == parameterCount && !m.IsGenericMethodDefinition && !m.IsAbstract) list.Add(m);
            found = list.ToArray();
            cache_[key] = found;
            return found;
        }

        // With an argument: a one-parameter method that takes it, else a method without parameters.
        internal static MethodInfo Find(Type type, string name, object argument, bool hasArgument)
        {
            if (hasArgument)
            {
                foreach (MethodInfo m in Candidates(type, name, 1))
                {
                    Type p = m.GetParameters()[0].ParameterType;
                    if (argument == null ? !p.IsValueType : p.IsInstanceOfType(argument)) return m;
                }
            }
            MethodInfo[] none = Candidates(type, name, 0);
            return none.Length > 0 ? none[0] : null;
        }

        internal static void Call(MonoBehaviour target, MethodInfo method, object[] args)
        {
            try
            {
                object result = method.Invoke(target, method.GetParameters().Length == 0 ? null : args);
                if (result is IEnumerator) target.StartCoroutine((IEnumerator)result);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException ?? e);
            }
        }

        // SendMessage/BroadcastMessage: true when some script had the method.
        internal static bool Send(GameObject go, string name, object argument, bool hasArgument, bool toChildren)
        {
            bool received = false;
            if (go.destroyed_) return false;
            object[] args = hasArgument ? new object[] { argument } : new object[0];
            foreach (Component c in go.components_.ToArray())
            {
                MonoBehaviour script = c as MonoBehaviour;
                if (script == null || script.destroyed_) continue;
                MethodInfo method = Find(script.GetType(), name, argument, hasArgument);
                if (method == null) continue;
                received = true;
                Call(script, method, args);
            }
            if (toChildren)
                foreach (Transform child in go.transform_.children_.ToArray())
                    if (child.gameObject_.Live) received |= Send(child.gameObject_, name, argument, hasArgument, true);
            return received;
        }
    }
}

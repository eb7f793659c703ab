// Stand-in for the Unity engine: MonoBehaviour with its messages, Invoke and coroutines, and the yield instructions.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        internal bool awoken;
        internal bool started;

        static readonly Dictionary<(Type, string), MethodInfo[]> methodCache = new Dictionary<(Type, string), MethodInfo[]>();

        /// <summary>The instance methods of that name, private ones of base classes too, most derived first.</summary>
        internal static MethodInfo[] Methods(Type type, string name)
        {
            if (methodCache.TryGetValue((type, name), out MethodInfo[] found)) return found;
            var list = new List<MethodInfo>();
            for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
            {
                foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (m.Name == name && !list.Exists(o => o.GetBaseDefinition() == m.GetBaseDefinition())) list.Add(m);
                }
            }
            return methodCache[(type, name)] = list.ToArray();
        }

        /// <summary>Calls a message by name; true when this behaviour has such a method.</summary>
        internal bool CallMessage(string name, object arg, bool withArg)
        {
            foreach (MethodInfo m in Methods(GetType(), name))
            {
                ParameterInfo[] ps = m.GetParameters();
                object[] args;
                if (ps.Length == 0) args = null;
                else if (ps.Length == 1 && withArg) args = new[] { Convert(arg, ps[0].ParameterType) };
                else if (ps.Length == 1 && ps[0].HasDefaultValue) args = new[] { ps[0].DefaultValue };
                else continue;
                object result = Invoke(m, args);
                if (result is IEnumerator routine) StartCoroutine(routine);
                return true;
            }
            return false;
        }

        static object Convert(object value, Type type)
        {
            if (value == null || type.IsInstanceOfType(value)) return value;
            return System.Convert.ChangeType(value, type, System.Globalization.CultureInfo.InvariantCulture);
        }

        object Invoke(MethodInfo m, object[] args)
        {
            try
            {
                return m.Invoke(this, args);
            }
            catch (TargetInvocationException e)
            {
                System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                throw;
            }
        }

        internal void Message(string name)
        {
            if (!destroyed) CallMessage(name, null, false);
        }

        internal override void EnabledChanged(bool nowEnabled) => Message(nowEnabled ? "OnEnable" : "OnDisable");

        public void Invoke(string methodName, float time) => EngineHost.AddInvoke(this, methodName, time, -1);
        public void InvokeRepeating(string methodName, float time, float repeatRate) => EngineHost.AddInvoke(this, methodName, time, repeatRate);
        public void CancelInvoke(string methodName) => EngineHost.invokes.RemoveAll(i => i.owner == this && i.method == methodName);
        public void CancelInvoke() => EngineHost.invokes.RemoveAll(i => i.owner == this);
        public bool IsInvoking(string methodName) => EngineHost.invokes.Exists(i => i.owner == this && i.method == methodName);

        /// <summary>Runs to its first yield at once, then resumes in the frames after, while the object stays active.</summary>
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            if (!gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the game object '" + name + "' is inactive!");
                return null;
            }
            var co = new Coroutine(this, routine);
            EngineHost.coroutines.Add(co);
            co.Step();
            return co;
        }

        public void StopAllCoroutines() => EngineHost.StopCoroutines(c => c.owner == this);

        public static void print(object message) => Debug.Log(message);
    }

    public class YieldInstruction { }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    /// <summary>
    /// In this stub it derives from YieldInstruction and keeps its time read-only. In Unity,
    /// WaitForSecondsRealtime is a CustomYieldInstruction with a settable waitTime, and the
    /// coroutine polls its keepWaiting.
    /// </summary>
    public sealed class WaitForSecondsRealtime : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSecondsRealtime(float time) { seconds = time; }
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal readonly MonoBehaviour owner;
        readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        object waitingFor;
        float until;
        int yieldFrame;
        internal bool done;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine)
        {
            this.owner = owner;
            stack.Push(routine);
        }

        internal bool Ready()
        {
            if (yieldFrame >= Time.frameCount) return false;
            switch (waitingFor)
            {
                case WaitForSeconds _: return Time.time >= until;
                case WaitForSecondsRealtime _: return Time.realtimeSinceStartup >= until;
                case AsyncOperation op: return op.isDone;
                case Coroutine inner: return inner.done;
                default: return true;
            }
        }

        /// <summary>Runs until the next yield; a yielded IEnumerator runs nested, as in Unity.</summary>
        internal void Step()
        {
            while (!done)
            {
                IEnumerator current = stack.Peek();
                if (!current.MoveNext())
                {
                    stack.Pop();
                    if (stack.Count == 0) done = true;
                    continue;
                }
                object y = current.Current;
                if (y is IEnumerator nested)
                {
                    stack.Push(nested);
                    continue;
                }
                waitingFor = y;
                yieldFrame = Time.frameCount;
                if (y is WaitForSeconds w) until = Time.time + w.seconds;
                if (y is WaitForSecondsRealtime r) until = Time.realtimeSinceStartup + r.seconds;
                return;
            }
        }
    }

    public class AsyncOperation : YieldInstruction
    {
        internal int sceneIndex;
        public float progress { get; internal set; }
        public bool isDone { get; internal set; }
    }
}

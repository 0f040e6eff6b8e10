// Stand-in of the Unity engine's player loop (not the engine): the host calls Frame to run one
// frame of the scripts, as the engine would: messages by name, coroutines and scene loads.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class PlayerLoop
    {
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();

        public static void Frame(float deltaTime)
        {
            Time.frameCount++;
            // Unity caps deltaTime at Time.maximumDeltaTime; no cap applies here.
            Time.deltaTime = deltaTime * Time.timeScale;
            Time.time += Time.deltaTime;
            Time.unscaledTime += deltaTime;

            foreach (var go in GameObject.all.ToArray())
                if (go.activeSelf) Enable(go, false);
            foreach (var mb in Behaviours())
                if (Live(mb) && !mb.started) { mb.started = true; Send(mb, "Start"); }
            // FixedUpdate runs exactly once per frame here; Unity runs it once per fixed timestep,
            // which can be zero or several times in a frame.
            foreach (var mb in Behaviours())
                if (Live(mb) && mb.started) Send(mb, "FixedUpdate");
            foreach (var mb in Behaviours())
                if (Live(mb) && mb.started) Send(mb, "Update");
            foreach (var c in coroutines.ToArray())
                if (coroutines.Contains(c) && c.frame < Time.frameCount && Time.time >= c.until && !c.Step())
                    coroutines.Remove(c);
            foreach (var op in AsyncOperation.pending.ToArray()) op.Advance();
        }

        static List<MonoBehaviour> Behaviours() => GameObject.all.SelectMany(g => g.components).OfType<MonoBehaviour>().ToList();

        static bool Live(MonoBehaviour mb) => mb && mb.gameObject.activeSelf && mb.awoken;

        // Awake and OnEnable for the components not yet awoken; OnEnable for the others when asked.
        internal static void Enable(GameObject go, bool enableAwoken)
        {
            foreach (var mb in go.GetComponents<MonoBehaviour>())
            {
                if (!go.activeSelf || go.destroyed) return;
                if (!mb.awoken)
                {
                    mb.awoken = true;
                    Send(mb, "Awake");
                    if (go.activeSelf) Send(mb, "OnEnable");
                }
                else if (enableAwoken) Send(mb, "OnEnable");
            }
        }

        internal static void Disable(GameObject go)
        {
            foreach (var mb in go.GetComponents<MonoBehaviour>())
                if (mb.awoken) Send(mb, "OnDisable");
            coroutines.RemoveAll(c => c.owner.gameObject == go);
        }

        internal static void Destroy(GameObject go)
        {
            if (go.destroyed) return;
            foreach (var mb in go.GetComponents<MonoBehaviour>())
                if (mb.awoken) Send(mb, "OnDestroy");
            go.destroyed = true;
            go.components.ForEach(c => c.destroyed = true);
            GameObject.all.Remove(go);
            coroutines.RemoveAll(c => c.owner.gameObject == go);
        }

        internal static Coroutine Run(MonoBehaviour owner, IEnumerator routine, string name)
        {
            var c = new Coroutine { owner = owner, routine = routine, name = name };
            if (c.Step()) coroutines.Add(c);
            return c;
        }

        // A message is found by name on the type and its bases, whatever its access.
        internal static MethodInfo Find(Type type, string name, int parameters)
        {
            for (var t = type; t != null; t = t.BaseType)
            {
                var m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(x => x.Name == name && x.GetParameters().Length == parameters);
                if (m != null) return m;
            }
            return null;
        }

        internal static void Send(MonoBehaviour mb, string name, params object[] args)
        {
            Find(mb.GetType(), name, args.Length)?.Invoke(mb, BindingFlags.DoNotWrapExceptions, null, args, null);
        }
    }
}

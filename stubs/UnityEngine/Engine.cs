// Stand-in for the Unity engine (UnityEngine): the running of a scene, as Unity does it, plainly, at a fixed
// frame time, and the host's side of it: run frames, press a key, move or click the mouse, clear the scene.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        public static readonly List<GameObject> Objects = new List<GameObject>();
        public static readonly Dictionary<string, Object> Assets = new Dictionary<string, Object>();
        internal static readonly List<(MonoBehaviour owner, IEnumerator steps, float due)> routines = new List<(MonoBehaviour, IEnumerator, float)>();
        internal static readonly List<(MonoBehaviour owner, string method, float due)> invokes = new List<(MonoBehaviour, string, float)>();
        internal static readonly List<(GameObject target, float due)> destroys = new List<(GameObject, float)>();
        private static GameObject _hovered;

        public static void Frame()
        {
            // Time advances by a fixed 1/64 second each frame, unlike Unity, where deltaTime
            // follows the real frame time.
            Time.time += Time.deltaTime;
            var behaviours = Objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components).OfType<MonoBehaviour>()
                .Where(b => b.enabled).ToList();
            foreach (var b in behaviours.Where(b => !b.started).ToList())
            {
                b.started = true;
                Send(b, "Start");
            }

            Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out var hit);
            var over = hit.collider?.gameObject;
            // Only OnMouseOver and OnMouseExit are sent; Unity also sends OnMouseEnter,
            // OnMouseDown and the other mouse messages, which never arrive here.
            if (_hovered != null && _hovered != over) SendAll(_hovered, "OnMouseExit");
            _hovered = over;
            if (over != null) SendAll(over, "OnMouseOver");

            foreach (var b in behaviours.Where(b => b.gameObject.activeInHierarchy && b.enabled)) Send(b, "Update");
            foreach (var r in routines.Where(r => r.due <= Time.time).ToList())
            {
                if (routines.Remove(r) && !r.owner.gameObject.destroyed) Resume(r.owner, r.steps);
            }
            foreach (var i in invokes.Where(i => i.due <= Time.time).ToList())
            {
                invokes.Remove(i);
                if (!i.owner.gameObject.destroyed) Send(i.owner, i.method);
            }
            foreach (var d in destroys.Where(d => d.due <= Time.time).ToList())
            {
                destroys.Remove(d);
                d.target.transform.parent?.children.Remove(d.target.transform);
                foreach (var o in d.target.Hierarchy())
                {
                    o.destroyed = true;
                    Objects.Remove(o);
                }
            }
            Input.keysDown.Clear();
            Input.mouseDown = false;
        }

        public static void Run(float seconds)
        {
            for (var i = 0; i < Math.Round(seconds / Time.deltaTime); i++) Frame();
        }

        public static void Press(KeyCode key)
        {
            Input.keysDown.Add(key);
            Frame();
        }

        public static void Mouse(float x, float z)
        {
            Input.mousePosition = new Vector3(x, z, 0);
            Frame();
        }

        public static void Click(float x, float z)
        {
            Input.mouseDown = true;
            Mouse(x, z);
        }

        public static void Clear()
        {
            Objects.Clear();
            Assets.Clear();
            routines.Clear();
            invokes.Clear();
            destroys.Clear();
            _hovered = null;
        }

        // Runs a coroutine to its next yield: null waits a frame, WaitForSeconds its time.
        internal static void Resume(MonoBehaviour owner, IEnumerator steps)
        {
            if (!steps.MoveNext()) return;
            var wait = (steps.Current as WaitForSeconds)?.seconds ?? Time.deltaTime;
            routines.Add((owner, steps, Time.time + wait));
        }

        // Calls Awake on each component of an active object that has not had it.
        internal static void Wake(GameObject root)
        {
            foreach (var b in root.Hierarchy().Where(o => o.activeInHierarchy).SelectMany(o => o.components)
                         .OfType<MonoBehaviour>().Where(b => !b.awoken).ToList())
            {
                b.awoken = true;
                Send(b, "Awake");
            }
        }

        // A new instance of each component, its public and [SerializeField] fields copied, and references into
        // the copied hierarchy pointed at the copy.
        internal static GameObject Clone(GameObject original)
        {
            var copies = new Dictionary<Object, Object>();
            var copy = Copy(original, copies);
            copy.name = original.name + "(Clone)";
            foreach (var (from, to) in copies.Where(pair => pair.Key is Component))
            {
                for (var type = from.GetType(); type != typeof(Object); type = type.BaseType)
                {
                    foreach (var field in type.GetFields(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                                 .Where(f => f.IsPublic || f.IsDefined(typeof(SerializeField))))
                    {
                        field.SetValue(to, Remap(field.GetValue(from), copies));
                    }
                }
            }
            // The copy is always made active, even from an inactive prefab, unlike Unity, where
            // Instantiate keeps the original's active state.
            copy.SetActive(true);
            return copy;
        }

        private static GameObject Copy(GameObject original, Dictionary<Object, Object> copies)
        {
            var copy = new GameObject(original.name) { layer = original.layer, activeSelf = original.activeSelf };
            copies[original] = copy;
            copies[original.transform] = copy.transform;
            foreach (var c in original.components.Skip(1)) copies[c] = copy.Attach((Component)Activator.CreateInstance(c.GetType()));
            foreach (var child in original.transform.children) Copy(child.gameObject, copies).transform.SetParent(copy.transform, false);
            return copy;
        }

        private static object Remap(object value, Dictionary<Object, Object> copies)
        {
            if (value is Object o) return copies.GetValueOrDefault(o, o);
            if (value is not IList list || !value.GetType().IsGenericType) return value;
            var copy = (IList)Activator.CreateInstance(value.GetType());
            foreach (var item in list) copy.Add(Remap(item, copies));
            return copy;
        }

        private static void SendAll(GameObject target, string message)
        {
            foreach (var b in target.components.OfType<MonoBehaviour>().ToList()) Send(b, message);
        }

        // Unity's messages are found by name, private ones too, the most derived first.
        private static void Send(MonoBehaviour target, string message)
        {
            for (var type = target.GetType(); type != null; type = type.BaseType)
            {
                var method = type.GetMethod(message, BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes);
                if (method == null) continue;
                method.Invoke(target, BindingFlags.DoNotWrapExceptions, null, null, null);
                return;
            }
        }
    }
}

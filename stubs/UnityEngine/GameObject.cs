// Stand-in for UnityEngine (Unity engine): GameObject (components, activation, Find, SendMessage).
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        [NonSerialized] internal List<Component> components = new List<Component>();
        [NonSerialized] internal bool activeSelfFlag = true;
        [NonSerialized] internal bool building;
        [NonSerialized] Transform tr;
        public string tag { get; set; } = "Untagged";
        public int layer { get; set; }

        public GameObject() : this("New Game Object") { }
        public GameObject(string name) : this(name, false) { }
        public GameObject(string name, params Type[] components) : this(name, false)
        {
            foreach (var t in components) AddComponent(t);
        }
        internal GameObject(string name, bool raw)
        {
            objName = name;
            building = raw;
            tr = (Transform)AddRaw(typeof(Transform));
            Engine.objects.Add(this);
        }

        public Transform transform => tr;
        public bool activeSelf => activeSelfFlag;
        public bool activeInHierarchy => activeSelfFlag && (tr.parentT == null || tr.parentT.go.activeInHierarchy);
        public bool CompareTag(string t) => tag == t;

        public void SetActive(bool value)
        {
            if (activeSelfFlag == value) return;
            activeSelfFlag = value;
            if (!building) Engine.RefreshTree(this);
        }

        internal Component AddRaw(Type t)
        {
            var c = (Component)Ser.New(t);
            c.go = this;
            components.Add(c);
            if (c is MonoBehaviour m) Engine.behaviours.Add(m);
            return c;
        }

        // Unity's way: adding a RectTransform replaces the Transform, keeping its place and children.
        internal Transform UseRect()
        {
            if (tr is RectTransform) return tr;
            var old = tr;
            var rt = new RectTransform { go = this };
            rt.localPosition = old.localPosition; rt.localScale = old.localScale; rt.localEulerAngles = old.localEulerAngles;
            rt.parentT = old.parentT;
            if (old.parentT != null) old.parentT.children[old.parentT.children.IndexOf(old)] = rt;
            rt.children = old.children;
            foreach (var ch in rt.children) ch.parentT = rt;
            components[components.IndexOf(old)] = rt;
            old.destroyed = true;
            return tr = rt;
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
        public Component AddComponent(Type t)
        {
            if (typeof(Transform).IsAssignableFrom(t)) return t == typeof(RectTransform) ? UseRect() : tr;
            foreach (RequireComponent rc in t.GetCustomAttributes(typeof(RequireComponent), true))
                if (GetComponent(rc.m_Type0) == null) AddComponent(rc.m_Type0);
            var c = AddRaw(t);
            if (c is MonoBehaviour m && !building) Engine.Refresh(m);
            return c;
        }

        public T GetComponent<T>()
        {
            foreach (var c in components) if (c is T t && !c.destroyed) return t;
            return default;
        }
        public Component GetComponent(Type type)
        {
            foreach (var c in components) if (type.IsInstanceOfType(c) && !c.destroyed) return c;
            return null;
        }
        public T[] GetComponents<T>() => components.Where(c => !c.destroyed).OfType<T>().ToArray();

        public T[] GetComponentsInChildren<T>(bool includeInactive = false)
        {
            var r = new List<T>();
            Collect(this, r, includeInactive);
            return r.ToArray();
        }
        static void Collect<T>(GameObject g, List<T> r, bool inc)
        {
            if (!inc && !g.activeInHierarchy) return;
            r.AddRange(g.GetComponents<T>());
            foreach (var ch in g.tr.children) Collect(ch.go, r, inc);
        }
        public T GetComponentInParent<T>()
        {
            for (var t = tr; t != null; t = t.parentT)
            {
                var c = t.go.GetComponent<T>();
                if (c != null) return c;
            }
            return default;
        }

        public static GameObject Find(string name)
        {
            var parts = name.Trim('/').Split('/');
            foreach (var g in Engine.objects)
            {
                if (!g.activeInHierarchy || g.destroyed || g.name != parts[^1]) continue;
                var p = g.tr.parentT;
                int i = parts.Length - 2;
                for (; i >= 0 && p != null && p.go.name == parts[i]; i--) p = p.parentT;
                if (i < 0) return g;
            }
            return null;
        }

        public void SendMessage(string methodName, object value = null)
        {
            bool found = false;
            foreach (var c in components.ToArray())
            {
                if (!(c is MonoBehaviour m)) continue;
                var mi = Engine.FindMethod(c.GetType(), methodName);
                if (mi == null) continue;
                found = true;
                Engine.Call(m, mi, mi.GetParameters().Length == 1 ? new[] { value } : null);
            }
            if (!found) Debug.LogError("SendMessage " + methodName + " has no receiver!");
        }
    }
}

// Stand-in for UnityEngine (Unity engine): Object (ids, Instantiate, Destroy, Find, null rule), Component, Behaviour.
using System;
using System.Collections.Generic;
using System.Linq;
namespace UnityEngine
{
    public class Object
    {
        internal static int nextId;
        [NonSerialized] internal int id;
        [NonSerialized] internal bool destroyed;
        [NonSerialized] internal string objName = "";

        public Object() { id = ++nextId; Engine.byId[id] = this; }

        public virtual string name { get => objName; set => objName = value; }
        public override string ToString() => name + " (" + GetType().Name + ")";
        public override bool Equals(object o) => o is Object other ? this == other : o == null && destroyed;
        public override int GetHashCode() => id;

        static bool IsNull(Object o) => (object)o == null || o.destroyed;
        public static bool operator ==(Object a, Object b) => IsNull(a) || IsNull(b) ? IsNull(a) && IsNull(b) : ReferenceEquals(a, b);
        public static bool operator !=(Object a, Object b) => !(a == b);
        public static implicit operator bool(Object o) => !IsNull(o);

        public static T Instantiate<T>(T original) where T : Object
        {
            if (IsNull(original)) throw new ArgumentException("The Object you want to instantiate is null.");
            var map = new Dictionary<Object, Object>();
            if (original is GameObject || original is Component)
            {
                var src = original as GameObject ?? (original as Component).gameObject;
                var copy = CopyTree(src, map);
                foreach (var kv in map)
                    if (kv.Key is Component c) Ser.CopyFields(c, kv.Value, map);
                copy.name = src.name + "(Clone)";
                Engine.RefreshTree(copy);
                return (T)map[original];
            }
            var o = Ser.New(original.GetType()) as Object;
            map[original] = o;
            Ser.CopyFields(original, o, map);
            o.name = original.name + "(Clone)";
            return (T)o;
        }

        static GameObject CopyTree(GameObject src, Dictionary<Object, Object> map)
        {
            var go = new GameObject(src.name, true) { activeSelfFlag = src.activeSelfFlag, tag = src.tag, layer = src.layer };
            map[src] = go;
            foreach (var c in src.components)
            {
                Component nc = c is Transform ? go.transform : go.AddRaw(c.GetType());
                if (c is RectTransform && !(go.transform is RectTransform)) nc = go.AddRaw(typeof(RectTransform));
                map[c] = nc;
            }
            foreach (var ch in src.transform.children)
                CopyTree(ch.gameObject, map).transform.SetParentRaw(go.transform);
            return go;
        }

        public static void Destroy(Object obj) => Destroy(obj, 0f);
        public static void Destroy(Object obj, float t)
        {
            if (!IsNull(obj)) Engine.destroyQueue.Add((obj, Time.time + t));
        }
        // One scene only: nothing is unloaded, so nothing to keep.
        public static void DontDestroyOnLoad(Object target) { }

        public static T FindObjectOfType<T>() where T : Object => FindObjectsOfType<T>().FirstOrDefault();
        public static T[] FindObjectsOfType<T>() where T : Object => FindObjectsOfType(typeof(T)).Cast<T>().ToArray();
        public static Object[] FindObjectsOfType(Type type)
        {
            var r = new List<Object>();
            foreach (var go in Engine.objects.ToArray())
            {
                if (!go.activeInHierarchy) continue;
                if (type.IsInstanceOfType(go)) r.Add(go);
                foreach (var c in go.components) if (type.IsInstanceOfType(c) && !c.destroyed) r.Add(c);
            }
            return r.ToArray();
        }
    }

    public class Component : Object
    {
        [NonSerialized] internal GameObject go;
        public GameObject gameObject => go;
        public Transform transform => go.transform;
        public override string name { get => go.name; set => go.name = value; }
        public T GetComponent<T>() => go.GetComponent<T>();
        public T[] GetComponents<T>() => go.GetComponents<T>();
        public T[] GetComponentsInChildren<T>(bool includeInactive = false) => go.GetComponentsInChildren<T>(includeInactive);
        public T GetComponentInParent<T>() => go.GetComponentInParent<T>();
    }

    public class Behaviour : Component
    {
        [SerializeField] bool enabledFlag = true;
        public bool enabled
        {
            get => enabledFlag;
            set { if (enabledFlag == value) return; enabledFlag = value; if (this is MonoBehaviour m && !go.building) Engine.Refresh(m); }
        }
        public bool isActiveAndEnabled => enabledFlag && go.activeInHierarchy;
    }
}

// Stand-in for UnityEngine (Unity engine): the player loop (frames, messages, coroutines, destroy queue) and input injection.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Collections;
using System.Reflection;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace UnityEngine
{
    public static class Engine
    {
        public static TextWriter Out = Console.Out;
        public static bool QuitRequested { get; private set; }
        // Each launch seeds Random from the clock, as Unity does; only a test's own call fixes the course.
        public static int? Seed;

        internal static Dictionary<int, Object> byId = new Dictionary<int, Object>();
        internal static List<GameObject> objects = new List<GameObject>();
        internal static List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        internal static List<Coroutine> coroutines = new List<Coroutine>();
        internal static List<Invoked> invokes = new List<Invoked>();
        internal static List<(Object obj, float at)> destroyQueue = new List<(Object, float)>();
        static List<Action> later = new List<Action>(), endOfFrame = new List<Action>();
        static float fixedAccum;
        static GameObject pressed;

        internal class Invoked { public MonoBehaviour owner; public string method; public float at, repeat; }

        public static void Reset(string persistentDataPath)
        {
            foreach (var g in objects.ToArray()) g.destroyed = true;
            foreach (var o in byId.Values) o.destroyed = true;
            objects.Clear(); behaviours.Clear(); coroutines.Clear(); invokes.Clear(); destroyQueue.Clear(); later.Clear(); endOfFrame.Clear(); byId.Clear();
            Physics2D.touching.Clear();
            Object.nextId = 0;
            Time.Reset();
            Input.Reset();
            GUILayout.pressedLabels.Clear(); GUILayout.drawn = new List<string>();
            fixedAccum = 0; pressed = null; QuitRequested = false;
            Application.Reset(persistentDataPath);
            AudioListener.volume = 1f; AudioListener.pause = false;
            Directory.CreateDirectory(persistentDataPath);
            PlayerPrefs.Load();
            Random.InitState(Seed ?? Environment.TickCount);
            DG.Tweening.DOTween.KillAll();
        }

        public static void Later(Action a) => later.Add(a);
        internal static void AtEndOfFrame(Action a) => endOfFrame.Add(a);

        public static void Run(float seconds)
        {
            for (int n = Mathf.RoundToInt(seconds / 0.02f); n > 0 && !QuitRequested; n--) Step();
        }

        public static void Step()
        {
            Time.BeginFrame();
            UnbiasedTime.Advance(Time.unscaledDeltaTime / 3600.0);
            Input.BeginFrame();
            var acts = later.ToArray(); later.Clear();
            foreach (var a in acts) Guard(a);

            fixedAccum += Time.deltaTime;
            while (fixedAccum >= Time.fixedDeltaTime - 1e-5f)
            {
                fixedAccum -= Time.fixedDeltaTime;
                Time.inFixed = true;
                Each("FixedUpdate");
                Physics2D.Simulate(Time.fixedDeltaTime);
                Time.inFixed = false;
                RunCoroutines(c => c.wait is WaitForFixedUpdate);
            }
            Each("Update");
            RunCoroutines(c => !(c.wait is WaitForEndOfFrame || c.wait is WaitForFixedUpdate));
            RunInvokes();
            DG.Tweening.DOTween.ManualUpdate(Time.deltaTime, Time.unscaledDeltaTime);
            Each("LateUpdate");
            GUI.matrix = Matrix4x4.identity;
            GUILayout.drawing = new List<string>();
            Each("OnGUI");
            GUILayout.drawn = GUILayout.drawing;
            acts = endOfFrame.ToArray(); endOfFrame.Clear();
            foreach (var a in acts) Guard(a);
            RunCoroutines(c => c.wait is WaitForEndOfFrame);
            foreach (var d in destroyQueue.ToArray())
                if (d.at <= Time.time) { destroyQueue.Remove(d); DestroyNow(d.obj); }
        }

        static void Guard(Action a)
        {
            try { a(); } catch (Exception e) { Debug.LogException(e); }
        }

        // ---- messages ----
        static Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        internal static MethodInfo FindMethod(Type type, string name)
        {
            if (methods.TryGetValue((type, name), out var m)) return m;
            for (var t = type; m == null && t != null && t != typeof(MonoBehaviour) && t != typeof(ScriptableObject) && t != typeof(object); t = t.BaseType)
                m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly).FirstOrDefault(x => x.Name == name && x.GetParameters().Length <= 1);
            return methods[(type, name)] = m;
        }

        internal static void Call(MonoBehaviour b, MethodInfo mi, object[] args)
        {
            try
            {
                var r = mi.Invoke(b, mi.GetParameters().Length == 0 ? null : args?.Length == 1 ? args : new object[1]);
                if (r is IEnumerator e && b) b.StartCoroutine(e);
            }
            catch (Exception e) { Debug.LogException(e is TargetInvocationException t ? t.InnerException : e); }
        }

        internal static void Send(MonoBehaviour b, string name, params object[] args)
        {
            var mi = FindMethod(b.GetType(), name);
            if (mi != null) Call(b, mi, args);
        }

        static void Each(string message)
        {
            foreach (var b in behaviours.ToArray())
            {
                if (!b.live || b.destroyed) continue;
                if (!b.started) { b.started = true; Send(b, "Start"); if (!b.live || b.destroyed) continue; }
                Send(b, message);
            }
        }

        static void SendAll(string message, params object[] args)
        {
            foreach (var b in behaviours.ToArray()) if (b.live && !b.destroyed) Send(b, message, args);
        }

        // Awake on first activation, then OnEnable/OnDisable as active-and-enabled changes.
        internal static void Refresh(MonoBehaviour b)
        {
            if (b.destroyed) return;
            bool active = b.go.activeInHierarchy;
            if (active && !b.awoken) { b.awoken = true; Send(b, "Awake"); }
            bool want = b.enabled && b.go.activeInHierarchy && b.awoken && !b.destroyed;
            if (want == b.live) return;
            b.live = want;
            if (!b.go.activeInHierarchy) StopOwned(b);
            Send(b, want ? "OnEnable" : "OnDisable");
        }

        internal static void RefreshTree(GameObject g)
        {
            g.building = false;
            foreach (var c in g.components.ToArray()) if (c is MonoBehaviour m) Refresh(m);
            foreach (var ch in g.transform.children.ToArray()) RefreshTree(ch.go);
        }

        static void StopOwned(MonoBehaviour b)
        {
            foreach (var co in coroutines) if (co.owner == (object)b) co.done = true;
        }

        // ---- destruction ----
        internal static void DestroyNow(Object o)
        {
            if (o == null) return;
            if (o is GameObject g)
            {
                foreach (var ch in g.transform.children.ToArray()) DestroyNow(ch.go);
                foreach (var c in g.components.ToArray()) if (!(c is Transform)) DestroyNow(c);
                g.transform.SetParentRaw(null);
                g.transform.destroyed = true;
                objects.Remove(g);
            }
            else if (o is Component c)
            {
                if (c is Transform && !c.go.destroyed) { DestroyNow(c.go); return; }
                if (c is MonoBehaviour m)
                {
                    if (m.live) { m.live = false; Send(m, "OnDisable"); }
                    if (m.awoken) Send(m, "OnDestroy");
                    StopOwned(m);
                    invokes.RemoveAll(i => i.owner == (object)m);
                    behaviours.Remove(m);
                }
                c.go.components.Remove(c);
            }
            o.destroyed = true;
            byId.Remove(o.id);
        }

        // ---- coroutines & Invoke ----
        internal static void Advance(Coroutine co)
        {
            co.frame = Time.frameCount;
            co.wait = null;
            while (!co.done && co.stack.Count > 0)
            {
                var top = co.stack.Peek();
                bool more;
                try { more = top.MoveNext(); }
                catch (Exception e) { Debug.LogException(e); co.done = true; break; }
                if (!more) { co.stack.Pop(); continue; }
                var cur = top.Current;
                if (cur is IEnumerator inner) { co.stack.Push(inner); continue; }
                if (cur is WaitForSeconds w) co.resumeAt = Time.time + w.seconds;
                co.wait = cur;
                return;
            }
            co.done = true;
        }

        static bool Ready(Coroutine co) => co.wait switch
        {
            WaitForSeconds _ => Time.time >= co.resumeAt - 1e-5f,
            _ => true,
        };

        static void RunCoroutines(Func<Coroutine, bool> kind)
        {
            foreach (var co in coroutines.ToArray())
            {
                if (co.done || !co.owner || !co.owner.go.activeInHierarchy) { co.done = true; continue; }
                if (kind(co) && (co.frame < Time.frameCount || co.wait is WaitForEndOfFrame || co.wait is WaitForFixedUpdate) && Ready(co)) Advance(co);
            }
            coroutines.RemoveAll(c => c.done);
        }

        static void RunInvokes()
        {
            foreach (var i in invokes.ToArray())
            {
                if (!i.owner) { invokes.Remove(i); continue; }
                if (Time.time < i.at - 1e-5f) continue;
                i.at += i.repeat;
                Send(i.owner, i.method);
            }
        }

        // ---- the host's input ----
        public static void PressKey(KeyCode key) => Input.pendingKeys.Add(key);
        public static void PressGui(string label) => GUILayout.pressedLabels.Add(label);
        public static IEnumerable<string> GuiTexts() => GUILayout.drawn; // the IMGUI labels and buttons of the last frame

        public static string Click(GameObject target)
        {
            var why = Blocked(target);
            if (why != null) return why;
            var h = Handler<IPointerClickHandler>(target);
            if (h == null) return "nothing to click on " + target.name;
            var b = h.GetComponent<Button>();
            if (b != null && !b.IsInteractable()) return "button " + h.name + " not interactable";
            Input.mousePosition = target.transform.position;
            Input.pendingDown = Input.pendingUp = true;
            var data = new PointerEventData { position = Input.mousePosition };
            foreach (var c in h.GetComponents<IPointerClickHandler>())
                if (!(c is Behaviour be) || be.isActiveAndEnabled) Guard(() => c.OnPointerClick(data));
            return null;
        }

        public static string PointerDown(GameObject target, Vector2 screenPos)
        {
            Input.mousePosition = screenPos;
            Input.pendingDown = true;
            var why = Blocked(target);
            if (why != null) return why;
            pressed = Handler<IPointerDownHandler>(target);
            var data = new PointerEventData { position = screenPos };
            if (pressed != null)
                foreach (var c in pressed.GetComponents<IPointerDownHandler>()) Guard(() => c.OnPointerDown(data));
            return null;
        }

        public static void PointerMove(Vector2 screenPos) => Input.mousePosition = screenPos;

        public static void PointerUp()
        {
            Input.pendingUp = true;
            var target = pressed;
            pressed = null;
            if (!target) return;
            var data = new PointerEventData { position = Input.mousePosition };
            foreach (var c in target.GetComponents<IPointerUpHandler>()) Guard(() => c.OnPointerUp(data));
        }

        static GameObject Handler<T>(GameObject g)
        {
            for (var t = g.transform; t != null; t = t.parent)
                if (t.GetComponent<T>() != null) return t.gameObject;
            return null;
        }

        static string Blocked(GameObject target)
        {
            if (!target) return "target is destroyed";
            for (var t = target.transform; t != null; t = t.parent)
                if (!t.gameObject.activeSelf) return t.name + " is inactive";
            foreach (var g in CanvasGroup.Above(target.transform))
            {
                if (g.alpha <= 0f) return "blocked: CanvasGroup '" + g.name + "' alpha 0";
                if (!g.blocksRaycasts) return "blocked: CanvasGroup '" + g.name + "' blocksRaycasts off";
            }
            return null;
        }

        public static void Focus(bool on)
        {
            if (on) SendAll("OnApplicationPause", false);
            SendAll("OnApplicationFocus", on);
            if (!on) SendAll("OnApplicationPause", true);
        }

        public static void Quit()
        {
            SendAll("OnApplicationQuit");
            QuitRequested = true;
        }

        // The host's prefabs: asset hierarchies outside the scene (no messages, not found, no physics); Instantiate makes live copies.
        public static void MarkPrefab(GameObject go)
        {
            go.building = true;
            objects.Remove(go);
            foreach (var c in go.components) if (c is MonoBehaviour m) behaviours.Remove(m);
            foreach (var ch in go.transform.children) MarkPrefab(ch.go);
        }

        public static IEnumerable<GameObject> AllObjects() => objects.Where(g => !g.destroyed).ToList();
    }
}

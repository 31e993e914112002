// Stand-in for UnityEngine (Unity engine): Transform and RectTransform (hierarchy, local/world position, scale, rotation).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections;

namespace UnityEngine
{
    public class Transform : Component, IEnumerable
    {
        [NonSerialized] internal Transform parentT;
        [NonSerialized] internal List<Transform> children = new List<Transform>();
        [SerializeField] Vector3 localPos;
        [SerializeField] Vector3 localEuler;
        [SerializeField] Vector3 localScl = Vector3.one;

        public Vector3 localPosition { get => localPos; set => localPos = value; }
        public Vector3 localScale { get => localScl; set => localScl = value; }
        public Vector3 localEulerAngles { get => localEuler; set => localEuler = new Vector3(Wrap(value.x), Wrap(value.y), Wrap(value.z)); }
        static float Wrap(float a) { a %= 360f; return a < 0 ? a + 360f : a; }
        // The game turns only about z, so world angles are the parents' angles added up.
        public Vector3 eulerAngles { get => parentT == null ? localEuler : parentT.eulerAngles + localEuler; set => localEulerAngles = parentT == null ? value : value - parentT.eulerAngles; }
        public Vector3 lossyScale => parentT == null ? localScl : Vector3.Scale(parentT.lossyScale, localScl);

        // Rotation is left out of position math: world = parent's world + parent's scale * local.
        public Vector3 position
        {
            get => parentT == null ? localPos : parentT.position + Vector3.Scale(parentT.lossyScale, localPos);
            set
            {
                if (parentT == null) { localPos = value; return; }
                Vector3 d = value - parentT.position, s = parentT.lossyScale;
                localPos = new Vector3(s.x != 0 ? d.x / s.x : localPos.x, s.y != 0 ? d.y / s.y : localPos.y, s.z != 0 ? d.z / s.z : localPos.z);
            }
        }

        public Transform parent { get => parentT; set => SetParent(value, true); }
        public void SetParent(Transform p, bool worldPositionStays)
        {
            Vector3 pos = position, scl = lossyScale, rot = eulerAngles;
            SetParentRaw(p);
            if (worldPositionStays)
            {
                position = pos;
                eulerAngles = rot;
                if (p != null)
                {
                    var s = p.lossyScale;
                    localScl = new Vector3(s.x != 0 ? scl.x / s.x : scl.x, s.y != 0 ? scl.y / s.y : scl.y, s.z != 0 ? scl.z / s.z : scl.z);
                }
                else localScl = scl;
            }
            if (!go.building) Engine.RefreshTree(go);
        }
        internal void SetParentRaw(Transform p)
        {
            parentT?.children.Remove(this);
            parentT = p;
            p?.children.Add(this);
        }

        public IEnumerator GetEnumerator() => children.ToList().GetEnumerator();
        public void SetSiblingIndex(int i)
        {
            if (parentT == null) return;
            parentT.children.Remove(this);
            parentT.children.Insert(Math.Clamp(i, 0, parentT.children.Count), this);
        }
    }

    public class RectTransform : Transform
    {
        [SerializeField] Vector2 size = new Vector2(100, 100);
        public Vector2 sizeDelta { get => size; set => size = value; }
        public Vector2 anchoredPosition
        {
            get => new Vector2(localPosition.x, localPosition.y);
            set => localPosition = new Vector3(value.x, value.y, localPosition.z);
        }
    }
}

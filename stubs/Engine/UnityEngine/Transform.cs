// Stand-in for Unity's UnityEngine.Transform: parent/children, sibling order, Find by path, local and world
// position/rotation/scale. On a placeholder, Find and GetChild make the missing children as placeholders.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component, IEnumerable
    {
        internal Transform _parent;
        internal readonly List<Transform> _children = new List<Transform>();
        private Vector3 _localPosition;
        private Quaternion _localRotation = Quaternion.identity;
        private Vector3 _localScale = Vector3.one;

        internal Transform() { }

        public Transform parent => _parent;

        public Transform root
        {
            get
            {
                var t = this;
                while (t._parent is not null) t = t._parent;
                return t;
            }
        }

        public int childCount
        {
            get
            {
                // The template item a container would hold in its prefab, made on first look.
                if (_children.Count == 0 && gameObject._container)
                {
                    GameObject.MakePlaceholder("item", this, gameObject._live, false);
                }
                return _children.Count;
            }
        }

        public virtual Vector3 localPosition
        {
            get => _localPosition;
            set => _localPosition = value;
        }

        public Quaternion localRotation
        {
            get => _localRotation;
            set => _localRotation = value;
        }

        public Vector3 localScale
        {
            get => _localScale;
            set => _localScale = value;
        }

        public Vector3 localEulerAngles
        {
            get => _localRotation.eulerAngles;
            set => _localRotation = Quaternion.Euler(value);
        }

        public Vector3 position
        {
            get => _parent is null ? localPosition : _parent.TransformPoint(localPosition);
            set => localPosition = _parent is null ? value : _parent.InverseTransformPoint(value);
        }

        public Quaternion rotation
        {
            get => _parent is null ? _localRotation : _parent.rotation * _localRotation;
            set => _localRotation = _parent is null ? value : Quaternion.Inverse(_parent.rotation) * value;
        }

        public Vector3 eulerAngles
        {
            get => rotation.eulerAngles;
            set => rotation = Quaternion.Euler(value);
        }

        /// <summary>
        /// Scales are multiplied axis by axis with rotation ignored, and TransformPoint and
        /// InverseTransformPoint build on this. Unity derives lossyScale from the world matrix, so
        /// the two differ when a child is rotated inside a parent with non-uniform scale. Example:
        /// with a parent at scale (2,1,1) and a child at local scale (1,1,1) turned 90° about z,
        /// this stub gives (2,1,1) while Unity gives about (1,2,1).
        /// </summary>
        public Vector3 lossyScale => _parent is null ? _localScale : Vector3.Scale(_parent.lossyScale, _localScale);

        public Vector3 TransformPoint(Vector3 p) => position + rotation * Vector3.Scale(lossyScale, p);

        public Vector3 InverseTransformPoint(Vector3 p)
        {
            var s = lossyScale;
            var v = Quaternion.Inverse(rotation) * (p - position);
            return new Vector3(Div(v.x, s.x), Div(v.y, s.y), Div(v.z, s.z));
        }

        private static float Div(float a, float b) => b == 0f ? 0f : a / b;

        public void SetParent(Transform p) => SetParent(p, true);

        public void SetParent(Transform p, bool worldPositionStays)
        {
            if (ReferenceEquals(p, _parent)) return;
            if (p is not null && (p == this || p.IsChildOf(this)))
            {
                Debug.LogError($"SetParent: {p.name} is {name} or one of its children");
                return;
            }
            Vector3 wp = default, ws = default;
            Quaternion wr = default;
            if (worldPositionStays)
            {
                wp = position;
                wr = rotation;
                ws = lossyScale;
            }
            Detach();
            _parent = p;
            if (p is not null) p._children.Add(this);
            else if (gameObject._live && !gameObject._destroyed) EngineLoop.AddRoot(gameObject);
            if (worldPositionStays)
            {
                position = wp;
                rotation = wr;
                var ps = p is null ? Vector3.one : p.lossyScale;
                _localScale = new Vector3(Div(ws.x, ps.x), Div(ws.y, ps.y), Div(ws.z, ps.z));
            }
            gameObject.UpdateActiveState();
        }

        internal void Detach()
        {
            if (_parent is not null) _parent._children.Remove(this);
            else EngineLoop.RemoveRoot(gameObject);
            _parent = null;
        }

        private bool IsChildOf(Transform p)
        {
            for (var t = this; t is not null; t = t._parent)
            {
                if (ReferenceEquals(t, p)) return true;
            }
            return false;
        }

        public Transform GetChild(int index)
        {
            if (index >= 0 && gameObject.IsPlaceholder)
            {
                while (_children.Count <= index)
                    GameObject.MakePlaceholder(_children.Count.ToString(), this, gameObject._live, true);
            }
            if (index < 0 || index >= _children.Count) throw new UnityException("Transform child out of bounds");
            return _children[index];
        }

        public Transform Find(string n)
        {
            if (n == null) return null;
            var cur = this;
            foreach (var part in n.Split('/'))
            {
                if (part.Length == 0) continue;
                Transform next = null;
                foreach (var c in cur._children)
                {
                    if (c.gameObject.name == part)
                    {
                        next = c;
                        break;
                    }
                }
                if (next is null)
                {
                    if (!cur.gameObject.IsPlaceholder) return null;
                    next = GameObject.MakePlaceholder(part, cur, cur.gameObject._live, true).transform;
                }
                cur = next;
            }
            return cur;
        }

        public void SetAsLastSibling()
        {
            if (_parent is null)
            {
                EngineLoop.MoveRootLast(gameObject);
                return;
            }
            _parent._children.Remove(this);
            _parent._children.Add(this);
        }

        /// <summary>
        /// The enumerator walks a copy of the child list taken when enumeration starts, so
        /// reparenting inside a foreach neither skips nor repeats children. Unity's enumerator
        /// reads children by index as it goes.
        /// </summary>
        public IEnumerator GetEnumerator() => _children.ToArray().GetEnumerator();

        internal virtual void CopyFrom(Transform src)
        {
            _localPosition = src._localPosition;
            _localRotation = src._localRotation;
            _localScale = src._localScale;
        }

        internal override void DestroyNow()
        {
            Debug.LogError("Can't destroy Transform component. Destroy the GameObject instead.");
        }
    }
}

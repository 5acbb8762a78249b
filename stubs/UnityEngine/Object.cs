// Stand-in for the Unity engine: Object, GameObject, Component, Behaviour and Transform, the scene
// graph the scripts build and walk, with Unity's null semantics for destroyed objects.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using Quat = System.Numerics.Quaternion;

namespace UnityEngine
{
    public class Object
    {
        internal string name_ = "";
        internal bool destroyed_;

        /// <summary>
        /// Members of a destroyed object keep working in this stub, so its name can still be read
        /// and set; Unity throws MissingReferenceException instead.
        /// </summary>
        public virtual string name { get { return name_; } set { name_ = value; } }

        static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.destroyed_; }

        // A destroyed object equals null and is false, as in Unity.
        public static bool operator ==(Object a, Object b)
        {
            if (IsNull(a) || IsNull(b)) return IsNull(a) && IsNull(b);
            return ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public static implicit operator bool(Object o) { return !IsNull(o); }
        /// <summary>
        /// Equals compares references only, so a destroyed object does not equal null here. Unity's
        /// Equals treats a destroyed object as null, just as its == does.
        /// </summary>
        public override bool Equals(object other) { return ReferenceEquals(this, other); }
        public override int GetHashCode() { return base.GetHashCode(); }
        /// <summary>
        /// The type appears by its short name, as in "Cube (GameObject)", where Unity gives the
        /// full name, "Cube (UnityEngine.GameObject)".
        /// </summary>
        public override string ToString() { return name + " (" + GetType().Name + ")"; }
        internal Object ShallowCopy() { return (Object)MemberwiseClone(); }

        public static Object Instantiate(Object original) { return Cloner.Clone(original); }
        public static T Instantiate<T>(T original) where T : Object { return (T)Cloner.Clone(original); }

        // The first active, enabled instance in the scene.
        public static T FindObjectOfType<T>() where T : Object
        {
            foreach (GameObject go in GameObject.AllLive())
                foreach (Component c in go.components_)
                    if (c is T found && (!(c is Behaviour) || ((Behaviour)c).enabled)) return found;
            return null;
        }

        // Done at the end of the frame (or after t seconds), as in Unity.
        public static void Destroy(Object obj) { Destroy(obj, 0); }
        public static void Destroy(Object obj, float t) { if (!IsNull(obj)) PlayerLoop.ScheduleDestroy(obj, t); }

        public static void DestroyImmediate(Object obj)
        {
            if (IsNull(obj)) return;
            if (obj is GameObject) ((GameObject)obj).DestroyTree();
            else if (obj is Component) ((Component)obj).DestroyComponent();
            else obj.destroyed_ = true;
        }

        // Marks the root of the object's hierarchy as kept through Application.LoadLevel.
        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject ?? (target as Component)?.gameObject;
            if (go != null) go.transform.Root.gameObject.keep_ = true;
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components_ = new List<Component>();
        internal Transform transform_;
        internal bool activeSelf_ = true;
        internal bool keep_;         // DontDestroyOnLoad
        internal bool asset_;        // a loaded prefab: not in the scene, no messages
        internal bool placeholder_;  // missing art: grows children and components when asked
        int layer_;

        public GameObject() : this("New Game Object") { }
        public GameObject(string name) : this(name, false, false) { }

        internal GameObject(string name, bool asset, bool placeholder)
        {
            name_ = name;
            asset_ = asset;
            placeholder_ = placeholder;
            transform_ = new Transform();
            transform_.gameObject_ = this;
            components_.Add(transform_);
            if (!asset) PlayerLoop.roots_.Add(this);
        }

        public GameObject gameObject { get { return this; } }
        public Transform transform { get { return transform_; } }
        public bool activeSelf { get { return activeSelf_; } }
        public bool activeInHierarchy { get { return Live; } }
        public int layer { get { return layer_; } set { layer_ = value; } }

        // Active in the scene: messages reach it.
        internal bool Live
        {
            get
            {
                if (destroyed_ || !activeSelf_) return false;
                Transform parent = transform_.parent_;
                return parent == null ? !asset_ : parent.gameObject_.Live;
            }
        }

        // Every live object of the scene, depth first from the roots.
        internal static List<GameObject> AllLive()
        {
            List<GameObject> all = new List<GameObject>();
            foreach (GameObject root in PlayerLoop.roots_.ToArray()) if (root.Live) root.CollectActive(all);
            return all;
        }

        internal void CollectActive(List<GameObject> into)
        {
            into.Add(this);
            foreach (Transform child in transform_.children_) if (child.gameObject_.activeSelf_) child.gameObject_.CollectActive(into);
        }

        public static GameObject Find(string name)
        {
            string[] parts = name.Trim('/').Split('/');
            foreach (GameObject go in AllLive())
            {
                if (go.name != parts[0]) continue;
                Transform found = go.transform_.FindPath(parts, 1, false);
                if (found != null && found.gameObject_.Live) return found.gameObject_;
            }
            return null;
        }

        public void SetActive(bool value)
        {
            if (activeSelf_ == value || destroyed_) return;
            bool wasLive = Live;
            activeSelf_ = value;
            if (Live != wasLive) LiveChanged(!wasLive);
        }

        // Awake/OnEnable or OnDisable for every script of this object and its active children.
        internal void LiveChanged(bool nowLive)
        {
            foreach (Component c in components_.ToArray())
            {
                MonoBehaviour script = c as MonoBehaviour;
                if (script == null || script.destroyed_) continue;
                if (nowLive)
                {
                    script.DoAwake();
                    if (script.enabled_ && !script.destroyed_ && Live) script.SendEngineMessage("OnEnable");
                }
                else
                {
                    if (script.enabled_) script.SendEngineMessage("OnDisable");
                    PlayerLoop.StopCoroutines(script);
                }
            }
            foreach (Transform child in transform_.children_.ToArray())
                if (child.gameObject_.activeSelf_ && !child.destroyed_) child.gameObject_.LiveChanged(nowLive);
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        public Component AddComponent(Type componentType)
        {
            Component c = (Component)Activator.CreateInstance(componentType, true);
            c.gameObject_ = this;
            components_.Add(c);
            MonoBehaviour script = c as MonoBehaviour;
            if (script != null)
            {
                PlayerLoop.scripts_.Add(script);
                if (Live)
                {
                    script.DoAwake();
                    if (script.enabled_ && !script.destroyed_ && Live) script.SendEngineMessage("OnEnable");
                }
            }
            return c;
        }

        // On a placeholder, asking for a missing component adds it.
        public T GetComponent<T>()
        {
            foreach (Component c in components_) if (c is T found) return found;
            return placeholder_ ? Grow<T>() : default(T);
        }

        internal T Grow<T>()
        {
            Type type = typeof(T);
            if (!typeof(Component).IsAssignableFrom(type) || type.IsAbstract || type.IsInterface) return default(T);
            return (T)(object)AddComponent(type);
        }

        public T GetComponentInChildren<T>()
        {
            T[] found = GetComponentsInChildren<T>(false);
            return found.Length > 0 ? found[0] : default(T);
        }

        public T[] GetComponentsInChildren<T>() { return GetComponentsInChildren<T>(false); }

        public T[] GetComponentsInChildren<T>(bool includeInactive)
        {
            List<T> found = new List<T>();
            CollectComponents(found, includeInactive);
            if (found.Count == 0 && placeholder_ && (includeInactive || activeSelf_))
            {
                T grown = Grow<T>();
                if (grown != null) found.Add(grown);
            }
            return found.ToArray();
        }

        void CollectComponents<T>(List<T> into, bool includeInactive)
        {
            if (!includeInactive && !activeSelf_) return;
            foreach (Component c in components_) if (c is T found) into.Add(found);
            foreach (Transform child in transform_.children_) child.gameObject_.CollectComponents(into, includeInactive);
        }

        // Calls the method of that name, whatever its access, on every script of this object.
        public void SendMessage(string methodName) { SendMessage(methodName, null, false); }
        public void SendMessage(string methodName, object value) { SendMessage(methodName, value, true); }

        void SendMessage(string methodName, object value, bool hasValue)
        {
            if (!Messages.Send(this, methodName, value, hasValue, false)) Debug.LogError("SendMessage " + methodName + " has no receiver!");
        }

        /// <summary>
        /// BroadcastMessage logs nothing here when no script has the method. Unity's default
        /// RequireReceiver option logs an error in that case, which only SendMessage does in this
        /// stub.
        /// </summary>
        public void BroadcastMessage(string methodName) { Messages.Send(this, methodName, null, false, true); }
        public void BroadcastMessage(string methodName, object parameter) { Messages.Send(this, methodName, parameter, true, true); }

        internal void DestroyTree()
        {
            if (destroyed_) return;
            if (Live) LiveChanged(false);
            DestroyQuietly(true);
            transform_.SetParentRaw(null);
            PlayerLoop.roots_.Remove(this);
        }

        internal void DestroyQuietly(bool sendOnDestroy)
        {
            foreach (Transform child in transform_.children_.ToArray()) child.gameObject_.DestroyQuietly(sendOnDestroy);
            foreach (Component c in components_.ToArray())
            {
                MonoBehaviour script = c as MonoBehaviour;
                if (sendOnDestroy && script != null && script.awoken_) script.SendEngineMessage("OnDestroy");
                c.destroyed_ = true;
            }
            destroyed_ = true;
        }
    }

    public class Component : Object
    {
        internal GameObject gameObject_;

        public GameObject gameObject { get { return gameObject_; } }
        public Transform transform { get { return gameObject_.transform_; } }
        public override string name { get { return gameObject_.name; } set { gameObject_.name = value; } }

        public T GetComponent<T>() { return gameObject_.GetComponent<T>(); }
        public T GetComponentInChildren<T>() { return gameObject_.GetComponentInChildren<T>(); }
        public T[] GetComponentsInChildren<T>() { return gameObject_.GetComponentsInChildren<T>(false); }
        public T[] GetComponentsInChildren<T>(bool includeInactive) { return gameObject_.GetComponentsInChildren<T>(includeInactive); }

        public void SendMessage(string methodName) { gameObject_.SendMessage(methodName); }
        public void SendMessage(string methodName, object value) { gameObject_.SendMessage(methodName, value); }
        public void BroadcastMessage(string methodName) { gameObject_.BroadcastMessage(methodName); }
        public void BroadcastMessage(string methodName, object parameter) { gameObject_.BroadcastMessage(methodName, parameter); }

        internal void DestroyComponent()
        {
            // Destroying a Transform destroys its whole GameObject here. Unity refuses: it logs
            // that a Transform can't be destroyed and that the game object should be destroyed
            // instead.
            if (this is Transform) { gameObject_.DestroyTree(); return; }
            MonoBehaviour script = this as MonoBehaviour;
            if (script != null)
            {
                if (script.enabled_ && gameObject_.Live) script.SendEngineMessage("OnDisable");
                if (script.awoken_) script.SendEngineMessage("OnDestroy");
            }
            gameObject_.components_.Remove(this);
            destroyed_ = true;
        }
    }

    public class Behaviour : Component
    {
        internal bool enabled_ = true;

        public bool enabled
        {
            get { return enabled_; }
            set
            {
                if (enabled_ == value) return;
                enabled_ = value;
                MonoBehaviour script = this as MonoBehaviour;
                if (script != null && !destroyed_ && gameObject_.Live && script.awoken_)
                    script.SendEngineMessage(value ? "OnEnable" : "OnDisable");
            }
        }
    }

    public class Transform : Component
    {
        internal Transform parent_;
        internal readonly List<Transform> children_ = new List<Transform>();
        internal Vector3 localPosition_ = Vector3.zero;
        internal Quat localRotation_ = Quat.Identity;
        internal Vector3 localScale_ = Vector3.one;

        internal Transform Root { get { return parent_ == null ? this : parent_.Root; } }

        // Setting the parent keeps the world position, rotation and scale, as in Unity.
        public Transform parent
        {
            get { return parent_; }
            set
            {
                for (Transform t = value; t != null; t = t.parent_) if (t == this) return;
                Vector3 worldPosition = position;
                Quat worldRotation = Rotation;
                Vector3 worldScale = LossyScale;
                bool wasLive = gameObject_.Live;
                SetParentRaw(value);
                position = worldPosition;
                Quat parentRotation = parent_ == null ? Quat.Identity : parent_.Rotation;
                localRotation_ = Quat.Normalize(Quat.Inverse(parentRotation) * worldRotation);
                Vector3 parentScale = parent_ == null ? Vector3.one : parent_.LossyScale;
                localScale_ = new Vector3(Divide(worldScale.x, parentScale.x), Divide(worldScale.y, parentScale.y), Divide(worldScale.z, parentScale.z));
                if (gameObject_.Live != wasLive) gameObject_.LiveChanged(!wasLive);
            }
        }

        internal void SetParentRaw(Transform value)
        {
            if (parent_ != null) parent_.children_.Remove(this);
            else PlayerLoop.roots_.Remove(gameObject_);
            parent_ = value;
            if (value != null) value.children_.Add(this);
            else if (!gameObject_.asset_ && !gameObject_.destroyed_) PlayerLoop.roots_.Add(gameObject_);
        }

        static float Divide(float a, float b) { return b == 0 ? 0 : a / b; }

        public Vector3 localPosition { get { return localPosition_; } set { localPosition_ = value; } }
        public Vector3 localScale { get { return localScale_; } set { localScale_ = value; } }
        public Transform root { get { return parent_ == null ? this : parent_.root; } }

        public Vector3 position
        {
            get { return parent_ == null ? localPosition_ : parent_.TransformPoint(localPosition_); }
            set { localPosition_ = parent_ == null ? value : parent_.InverseTransformPoint(value); }
        }

        internal Quat Rotation { get { return parent_ == null ? localRotation_ : parent_.Rotation * localRotation_; } }

        internal Vector3 LossyScale
        {
            get { return parent_ == null ? localScale_ : Vector3.Scale(parent_.LossyScale, localScale_); }
        }

        public Vector3 localEulerAngles { get { return ToEuler(localRotation_); } set { localRotation_ = FromEuler(value); } }

        public Vector3 eulerAngles
        {
            get { return ToEuler(Rotation); }
            set
            {
                Quat parentRotation = parent_ == null ? Quat.Identity : parent_.Rotation;
                localRotation_ = Quat.Normalize(Quat.Inverse(parentRotation) * FromEuler(value));
            }
        }

        public Vector3 TransformPoint(Vector3 point)
        {
            Vector3 local = localPosition_ + Rotate(localRotation_, Vector3.Scale(localScale_, point));
            return parent_ == null ? local : parent_.TransformPoint(local);
        }

        public Vector3 InverseTransformPoint(Vector3 point)
        {
            Vector3 inParent = parent_ == null ? point : parent_.InverseTransformPoint(point);
            Vector3 unrotated = Rotate(Quat.Inverse(localRotation_), inParent - localPosition_);
            return new Vector3(Divide(unrotated.x, localScale_.x), Divide(unrotated.y, localScale_.y), Divide(unrotated.z, localScale_.z));
        }

        // Unity's Euler angles: rotation about z, then x, then y, in degrees.
        static Quat FromEuler(Vector3 e)
        {
            const float toRadians = (float)(Math.PI / 180.0);
            return Quat.CreateFromYawPitchRoll(e.y * toRadians, e.x * toRadians, e.z * toRadians);
        }

        static Vector3 ToEuler(Quat q)
        {
            Vector3 forward = Rotate(q, new Vector3(0, 0, 1));
            Vector3 right = Rotate(q, new Vector3(1, 0, 0));
            Vector3 up = Rotate(q, new Vector3(0, 1, 0));
            double x = Math.Asin(Math.Clamp(-forward.y, -1f, 1f));
            double y, z;
            if (Math.Abs(forward.y) < 0.9999f)
            {
                y = Math.Atan2(forward.x, forward.z);
                z = Math.Atan2(right.y, up.y);
            }
            else
            {
                y = Math.Atan2(-right.z, right.x);
                z = 0;
            }
            return new Vector3(Degrees(x), Degrees(y), Degrees(z));
        }

        /// <summary>
        /// Angles are rounded to four decimal places before being wrapped into 0 to 360, so
        /// 359.99999 becomes 360.0 and then 0. Unity returns the unrounded value.
        /// </summary>
        static float Degrees(double radians)
        {
            double degrees = Math.Round(radians * 180.0 / Math.PI, 4) % 360.0;
            return (float)(degrees < 0 ? degrees + 360.0 : degrees + 0.0);
        }

        static Vector3 Rotate(Quat q, Vector3 v)
        {
            System.Numerics.Vector3 r = System.Numerics.Vector3.Transform(new System.Numerics.Vector3(v.x, v.y, v.z), q);
            return new Vector3(r.X, r.Y, r.Z);
        }

        public int childCount { get { return children_.Count; } }
        /// <summary>
        /// An index out of range throws the list's ArgumentOutOfRangeException here, where Unity
        /// throws a UnityException for a child out of bounds.
        /// </summary>
        public Transform GetChild(int index) { return children_[index]; }

        // A child by name or by an a/b path; on a placeholder a missing child grows as a blank one.
        public Transform Find(string name) { return FindPath(name.Split('/'), 0, true); }
        public Transform FindChild(string name) { return Find(name); }

        internal Transform FindPath(string[] parts, int start, bool grow)
        {
            Transform current = this;
            for (int i = start; i < parts.Length && current != null; i++)
            {
                Transform next = null;
                foreach (Transform child in current.children_) if (child.name == parts[i]) { next = child; break; }
                if (next == null && grow && current.gameObject_.placeholder_)
                {
                    next = new GameObject(parts[i], false, true).transform_;
                    next.SetParentRaw(current);
                }
                current = next;
            }
            return current;
        }

        public void DetachChildren()
        {
            foreach (Transform child in children_.ToArray()) child.parent = null;
        }
    }

    // Instantiate: a placeholder gives a fresh placeholder of the same name; a built object gives a
    // copy of its hierarchy and components, their fields copied and references into the copied
    // hierarchy remapped to the copy. The copy wakes (Awake, OnEnable) once it is complete.
    internal static class Cloner
    {
        static readonly HashSet<Type> engineCore_ = new HashSet<Type> { typeof(Object), typeof(Component), typeof(Behaviour), typeof(MonoBehaviour), typeof(Transform) };

        internal static Object Clone(Object original)
        {
            GameObject source = original as GameObject ?? (original as Component)?.gameObject;
            if (source == null)
            {
                // An object that is neither a GameObject nor a Component is a member-wise copy, so
                // any arrays, lists or objects it references are shared with the original. Unity
                // copies the object's serialized data instead.
                Object copy = original.ShallowCopy();
                copy.name_ = original.name_ + "(Clone)";
                return copy;
            }
            Dictionary<Object, Object> map = new Dictionary<Object, Object>();
            List<Component> sources = new List<Component>();
            GameObject root = CopyTree(source, null, map, sources, !source.placeholder_);
            root.name_ = source.name_ + "(Clone)";
            root.transform_.localPosition_ = source.transform_.position;
            root.transform_.localRotation_ = source.transform_.Rotation;
            root.transform_.localScale_ = source.transform_.LossyScale;
            foreach (Component c in sources) CopyFields(c, (Component)map[c], map);
            root.asset_ = false;
            PlayerLoop.roots_.Add(root);
            if (root.Live) root.LiveChanged(true);
            return original is Component ? map[original] : root;
        }

        static GameObject CopyTree(GameObject source, Transform parent, Dictionary<Object, Object> map, List<Component> sources, bool deep)
        {
            GameObject copy = new GameObject(source.name_, true, source.placeholder_);
            copy.activeSelf_ = source.activeSelf_;
            copy.layer = source.layer;
            Transform from = source.transform_, to = copy.transform_;
            to.localPosition_ = from.localPosition_;
            to.localRotation_ = from.localRotation_;
            to.localScale_ = from.localScale_;
            if (parent != null) to.SetParentRaw(parent);
            map[source] = copy;
            map[from] = to;
            if (!deep) return copy;
            foreach (Component c in source.components_)
            {
                if (c is Transform) continue;
                Component added = (Component)Activator.CreateInstance(c.GetType(), true);
                added.gameObject_ = copy;
                copy.components_.Add(added);
                if (added is MonoBehaviour) PlayerLoop.scripts_.Add((MonoBehaviour)added);
                map[c] = added;
                sources.Add(c);
            }
            foreach (Transform child in from.children_) CopyTree(child.gameObject_, to, map, sources, true);
            return copy;
        }

        static void CopyFields(Component source, Component copy, Dictionary<Object, Object> map)
        {
            if (source is Behaviour) ((Behaviour)copy).enabled_ = ((Behaviour)source).enabled_;
            // This copies every writable, non-delegate instance field declared below the engine
            // classes, private and non-serialized fields included. Unity copies only serialized
            // fields, so in a Unity clone, private unmarked fields keep their initial values.
            for (Type t = source.GetType(); !engineCore_.Contains(t); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (!f.IsInitOnly && !typeof(Delegate).IsAssignableFrom(f.FieldType))
                        f.SetValue(copy, Remap(f.GetValue(source), map));
        }

        static object Remap(object value, Dictionary<Object, Object> map)
        {
            Object mapped;
            if (value is Object && map.TryGetValue((Object)value, out mapped)) return mapped;
            if (value is Array)
            {
                Array array = (Array)((Array)value).Clone();
                if (array.Rank == 1) for (int i = 0; i < array.Length; i++) array.SetValue(Remap(array.GetValue(i), map), i);
                return array;
            }
            if (value is IList && value.GetType().IsGenericType && value.GetType().GetGenericTypeDefinition() == typeof(List<>))
            {
                IList list = (IList)Activator.CreateInstance(value.GetType());
                foreach (object item in (IList)value) list.Add(Remap(item, map));
                return list;
            }
            return value;
        }
    }
}

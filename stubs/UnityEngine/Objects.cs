// A stand-in for the Unity engine: GameObjects, their components and the Transform, plainly,
// with no scene files. See README.md for what it does and does not do.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        /// <summary>False for null or for an object that was destroyed.</summary>
        public static implicit operator bool(Object o) => o is not null && !o.destroyed;

        /// <summary>The first component of type T on an active object of the scene.</summary>
        public static T FindObjectOfType<T>() where T : Object =>
            PlayerLoop.ActiveComponents().OfType<T>().FirstOrDefault();

        /// <summary>The object and its children leave the scene at once.</summary>
        public static void Destroy(Object target)
        {
            target.destroyed = true;
            if (target is not GameObject gone) return;
            foreach (GameObject o in PlayerLoop.objects.Where(o => o.transform.IsChildOf(gone.transform)).ToList())
            {
                PlayerLoop.objects.Remove(o);
                o.destroyed = true;
                o.components.ForEach(c => c.destroyed = true);
            }
        }
    }

    public sealed class GameObject : Object
    {
        public string tag = "Untagged";
        public readonly Transform transform;
        internal readonly List<Component> components = new List<Component>();

        public GameObject(string name = "New Game Object")
        {
            this.name = name;
            transform = AddComponent<Transform>();
            PlayerLoop.objects.Add(this);
        }

        public bool activeSelf { get; private set; } = true;
        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
        public void SetActive(bool value) => activeSelf = value;

        /// <summary>Adds the component; a MonoBehaviour's Awake runs then.</summary>
        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            if (component is MonoBehaviour) PlayerLoop.Call(component, "Awake");
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        /// <summary>The components of type T on this object and all its descendants.</summary>
        public T[] GetComponentsInChildren<T>() =>
            PlayerLoop.objects.Where(o => o.transform.IsChildOf(transform)).SelectMany(o => o.components).OfType<T>().ToArray();

        /// <summary>Calls the method of that name, public or not, on every MonoBehaviour of this object.</summary>
        public void SendMessage(string methodName, object value = null)
        {
            bool received = false;
            foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour>().ToList())
                received |= PlayerLoop.Call(behaviour, methodName, value);
            if (!received) Debug.LogError($"SendMessage {methodName} has no receiver!");
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;
        public bool CompareTag(string value) => gameObject.tag == value;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public T[] GetComponentsInChildren<T>() => gameObject.GetComponentsInChildren<T>();
        public void SendMessage(string methodName, object value = null) => gameObject.SendMessage(methodName, value);
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;
        readonly List<Routine> routines = new List<Routine>();

        sealed class Routine
        {
            public IEnumerator steps;
            public float wait;
            public int frame;
        }

        /// <summary>Runs the routine to its first yield at once; the player loop resumes it.</summary>
        public void StartCoroutine(IEnumerator routine) => Resume(new Routine { steps = routine });

        public void StopAllCoroutines() => routines.Clear();

        void Resume(Routine routine)
        {
            routines.Remove(routine);
            if (!routine.steps.MoveNext()) return;
            routine.wait = routine.steps.Current is WaitForSeconds wait ? wait.seconds : 0f;
            routine.frame = Time.frameCount;
            routines.Add(routine);
        }

        /// <summary>Resumes each routine that yielded in an earlier frame once its wait has passed: the next
        /// frame for null, after that much frame time for a WaitForSeconds.</summary>
        internal void RunCoroutines()
        {
            foreach (Routine routine in routines.ToList())
                if (routines.Contains(routine) && routine.frame < Time.frameCount && (routine.wait -= Time.deltaTime) <= 1e-5f)
                    Resume(routine);
        }
    }

    public class Transform : Component
    {
        public Vector3 localPosition;
        public Vector3 localScale = new Vector3(1f, 1f, 1f);
        /// <summary>This object's own turn; only the turn about Y moves its children and its Translate.</summary>
        public Vector3 eulerAngles;
        public Transform parent;

        public Vector3 up => new Vector3(0f, 1f, 0f);

        /// <summary>A child's position follows its parent's position, turn about Y and scale.</summary>
        public Vector3 position
        {
            get => parent == null ? localPosition : parent.position + parent.Turn(Vector3.Scale(localPosition, parent.lossyScale));
            set
            {
                if (parent == null)
                {
                    localPosition = value;
                    return;
                }
                Vector3 local = parent.Turn(value - parent.position, true), scale = parent.lossyScale;
                localPosition = new Vector3(local.x / scale.x, local.y / scale.y, local.z / scale.z);
            }
        }

        public Vector3 lossyScale => parent == null ? localScale : Vector3.Scale(localScale, parent.lossyScale);

        float yaw => eulerAngles.y + (parent == null ? 0f : parent.yaw);

        Vector3 Turn(Vector3 v, bool back = false)
        {
            double angle = (back ? -yaw : yaw) * System.Math.PI / 180.0, cos = System.Math.Cos(angle), sin = System.Math.Sin(angle);
            return new Vector3((float)(v.x * cos + v.z * sin), v.y, (float)(v.z * cos - v.x * sin));
        }

        /// <summary>Moves along the object's own axes.</summary>
        public void Translate(Vector3 translation) => position = position + Turn(translation);

        public bool IsChildOf(Transform other) => this == other || (parent != null && parent.IsChildOf(other));
    }
}

// A stand-in for Unity's engine, written for this project: the objects of a scene, with only the members
// that the scripts and Gra/ call. Unity itself is not on these machines.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public virtual string name { get; set; }

        public static Object Instantiate(Object original)
        {
            // Only a GameObject is accepted here, unlike Unity, which also clones from a component
            // and returns the copied component. Fields that point into the copied hierarchy are
            // not redirected to the copies either, as Unity does.
            var kopia = ((GameObject)original).Clone(null);
            kopia.name += "(Clone)";
            Engine.Awake(kopia);
            return kopia;
        }

        public static T[] FindObjectsOfType<T>() where T : Component =>
            Engine.objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<T>()).ToArray();
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public bool activeSelf = true;
        public readonly Transform transform;
        internal readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value) => activeSelf = value;

        public T AddComponent<T>() where T : Component, new()
        {
            // No Awake is sent here when a MonoBehaviour is added, unlike Unity, which awakes it
            // at once on an active object.
            var skladnik = new T { gameObject = this };
            components.Add(skladnik);
            return skladnik;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        internal GameObject Clone(Transform parent)
        {
            var kopia = new GameObject(name) { tag = tag, activeSelf = activeSelf };
            kopia.transform.position = transform.position;
            if (parent != null)
                kopia.transform.SetParent(parent);
            foreach (var skladnik in components.Skip(1))
                kopia.components.Add(skladnik.Clone(kopia));
            for (int i = 0; i < transform.childCount; i++)
                transform.GetChild(i).gameObject.Clone(kopia.transform);
            return kopia;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;
        public override string name { get => gameObject.name; set => gameObject.name = value; }

        public T GetComponent<T>() => gameObject.GetComponent<T>();

        internal Component Clone(GameObject owner)
        {
            var kopia = (Component)MemberwiseClone();
            kopia.gameObject = owner;
            return kopia;
        }
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Transform parent { get; private set; }
        private readonly List<Transform> children = new List<Transform>();

        public int childCount => children.Count;

        public Transform GetChild(int index) => children[index];

        /// <summary>
        /// A null parent throws here, unlike Unity, where it unparents. The old parent also keeps
        /// this transform as a child.
        /// </summary>
        public void SetParent(Transform p)
        {
            parent = p;
            p.children.Add(this);
        }

        public void Translate(Vector3 translation) =>
            position = new Vector3(position.x + translation.x, position.y + translation.y, position.z + translation.z);
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;
    }

    public class Collider2D : Behaviour
    {
        public bool isTrigger;
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size;
    }

    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
    }

    public class SerializeField : System.Attribute { }

    public class SpaceAttribute : System.Attribute { }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
    }

    public class Image : Behaviour { }

    public class Button : Behaviour
    {
        public readonly Events.UnityEvent onClick = new Events.UnityEvent();
    }
}

namespace UnityEngine.Events
{
    public class UnityEvent
    {
        private System.Action calls;

        public void AddListener(System.Action call) => calls += call;

        public void Invoke() => calls?.Invoke();
    }
}

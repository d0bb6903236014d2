// Stand-in for UnityEngine.GameObject, Component, Transform, Renderer and ParticleEmitter (only what src/ calls).
namespace UnityEngine
{
    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();

        public Transform transform { get; }
        public bool activeSelf { get; private set; } = true;

        public GameObject(string name = "New Game Object")
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public ParticleEmitter particleEmitter
        {
            get { return GetComponent<ParticleEmitter>(); }
        }

        public T AddComponent<T>() where T : Component, new()
        {
            return (T)Attach(new T());
        }

        //the engine wakes a behaviour as soon as it is on an active object
        internal Component Attach(Component component)
        {
            component.gameObject = this;
            components.Add(component);
            MonoBehaviour behaviour = component as MonoBehaviour;
            if (behaviour != null)
            {
                behaviour.awoken = behaviour.started = false;
                if (activeSelf)
                {
                    behaviour.Enable();
                }
            }
            return component;
        }

        public T GetComponent<T>() where T : Component
        {
            foreach (Component component in components)
            {
                if (component is T)
                {
                    return (T)component;
                }
            }
            return null;
        }

        /// <summary>
        /// Turning an object off calls no OnDisable in this stub, unlike Unity, which calls
        /// OnDisable on its enabled behaviours.
        /// </summary>
        public void SetActive(bool value)
        {
            if (activeSelf == value)
            {
                return;
            }
            activeSelf = value;
            if (value)
            {
                foreach (Component component in components.ToArray())
                {
                    (component as MonoBehaviour)?.Enable();
                }
            }
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        public Renderer renderer
        {
            get { return gameObject.GetComponent<Renderer>(); }
        }
    }

    public class Transform : Component
    {
        private Transform parentTransform;
        private readonly List<Transform> children = new List<Transform>();

        public Vector3 position;

        public Transform parent
        {
            get { return parentTransform; }
            set
            {
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
            }
        }

        /// <summary>
        /// A name with slashes finds no nested child in this stub, unlike Unity, whose FindChild
        /// follows a path.
        /// </summary>
        public Transform FindChild(string name)
        {
            return children.Find(child => child.gameObject.name == name);
        }
    }

    public class Renderer : Component
    {
        public Material material;
    }

    public class ParticleEmitter : Component
    {
        public float maxEnergy;
    }
}

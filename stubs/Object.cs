// Stand-in for UnityEngine.Object: the base of every engine object (not the engine; only what src/ calls).
namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        //an object is true while it exists and is not destroyed
        public static implicit operator bool(Object obj)
        {
            return obj != null && !obj.destroyed;
        }

        //clones a GameObject with its components into the scene
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            GameObject source = (GameObject)original;
            GameObject clone = new GameObject(source.name + "(Clone)");
            clone.transform.position = position;
            foreach (Component component in source.components)
            {
                if (!(component is Transform))
                {
                    clone.Attach((Component)component.MemberwiseClone());
                }
            }
            return clone;
        }

        public static void Destroy(Object obj, float t = 0)
        {
            Engine.destroys.Add(new KeyValuePair<Object, float>(obj, Time.time + t));
        }

        //the stand-in loads no other scene, so every object already stays
        public static void DontDestroyOnLoad(Object target)
        {
        }
    }
}

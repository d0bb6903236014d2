// Not a Unity class: the stand-in's frame loop, the part of the engine that the host (example/, tests/) drives.
using System.Collections;

namespace UnityEngine
{
    public static class Engine
    {
        //the objects of the scene, and what waits to be resumed or destroyed
        public static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<KeyValuePair<Object, float>> destroys = new List<KeyValuePair<Object, float>>();
        private static readonly List<(MonoBehaviour owner, IEnumerator routine, float resumeAt)> routines = new List<(MonoBehaviour, IEnumerator, float)>();

        //one frame: Start before the first Update, Update, coroutines whose wait is over, due destroys; then time advances
        public static void Frame(float deltaTime = 0.02f)
        {
            List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
            foreach (GameObject go in objects)
            {
                if (go.activeSelf)
                {
                    behaviours.AddRange(go.components.OfType<MonoBehaviour>());
                }
            }
            foreach (MonoBehaviour behaviour in behaviours.Where(b => !b.started))
            {
                behaviour.started = true;
                behaviour.Call("Start");
            }
            foreach (MonoBehaviour behaviour in behaviours)
            {
                behaviour.Call("Update");
            }
            foreach (var waiting in routines.ToArray())
            {
                if (Time.time >= waiting.resumeAt)
                {
                    routines.Remove(waiting);
                    // Only a destroyed owner drops its routine here; Unity also stops a
                    // behaviour's coroutines when its GameObject is deactivated, which this stub
                    // does not.
                    if (waiting.owner)
                    {
                        Resume(waiting.owner, waiting.routine);
                    }
                }
            }
            foreach (KeyValuePair<Object, float> due in destroys.ToArray())
            {
                if (Time.time >= due.Value)
                {
                    destroys.Remove(due);
                    Remove(due.Key);
                }
            }
            // Time advances by the fixed deltaTime passed in, not by the measured frame time as in
            // Unity.
            Time.time += deltaTime * Time.timeScale;
        }

        internal static void Resume(MonoBehaviour owner, IEnumerator routine)
        {
            if (routine.MoveNext())
            {
                WaitForSeconds wait = routine.Current as WaitForSeconds;
                routines.Add((owner, routine, Time.time + (wait != null ? wait.seconds : 0)));
            }
        }

        private static void Remove(Object obj)
        {
            obj.destroyed = true;
            GameObject go = obj as GameObject;
            if (go != null)
            {
                objects.Remove(go);
                go.components.ForEach(component => component.destroyed = true);
            }
        }
    }
}

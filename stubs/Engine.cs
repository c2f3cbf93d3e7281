// Stand-in for the Unity engine's player loop: it keeps the scene's objects and runs the frames that Unity
// would run (Awake, Start, Update, Invoke, coroutines, Destroy at the end of the frame, scene loads).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Engine
    {
        public const float FrameTime = 1f / 60f;

        internal class Call
        {
            public MonoBehaviour owner;
            public string method;
            public float due;
        }

        internal static List<GameObject> objects = new List<GameObject>();
        internal static List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        internal static List<Call> invokes = new List<Call>();
        internal static List<Coroutine> coroutines = new List<Coroutine>();
        internal static List<Coroutine> endOfFrame = new List<Coroutine>();
        internal static List<Object> destroyQueue = new List<Object>();
        internal static AsyncOperation loading;
        internal static bool building;
        static int frameCount;

        /// <summary>The objects at the top of the scene, in the order they were made.</summary>
        public static GameObject[] Roots()
        {
            return objects.Where(go => go.transform.parent == null).ToArray();
        }

        /// <summary>Empties the scene, as loading another one does.</summary>
        public static void Clear()
        {
            foreach (GameObject go in objects)
            {
                go.destroyed = true;
            }
            objects.Clear();
            behaviours.Clear();
            invokes.Clear();
            coroutines.Clear();
            endOfFrame.Clear();
            destroyQueue.Clear();
        }

        /// <summary>Awake on each behaviour of an active object that has not woken yet.</summary>
        public static void Wake()
        {
            if (building)
            {
                return;
            }
            foreach (MonoBehaviour behaviour in behaviours.ToList())
            {
                if (!behaviour.awoken && behaviour.gameObject.activeInHierarchy)
                {
                    behaviour.awoken = true;
                    Send(behaviour, "Awake");
                }
            }
        }

        public static void Run(float seconds)
        {
            // The seconds are rounded to whole frames, so 1 gives 60 and 0.005 gives none. Unity
            // runs on real time instead.
            for (int i = 0; i < Math.Round(seconds / FrameTime); i++)
            {
                Frame();
            }
        }

        public static void Frame()
        {
            frameCount++;
            // Time advances a fixed 1/60 second per frame, scaled by timeScale, whereas Unity's
            // follows the real frame time.
            Time.time += FrameTime * Time.timeScale;
            foreach (MonoBehaviour behaviour in Live())
            {
                if (!behaviour.started)
                {
                    behaviour.started = true;
                    Send(behaviour, "Start");
                }
            }
            foreach (MonoBehaviour behaviour in Live())
            {
                Send(behaviour, "Update");
            }
            foreach (Call call in invokes.Where(c => c.due <= Time.time).ToList())
            {
                invokes.Remove(call);
                if (!call.owner.gameObject.destroyed)
                {
                    Send(call.owner, call.method);
                }
            }
            foreach (Coroutine coroutine in coroutines.Where(c => c.frame < frameCount && c.due <= Time.time).ToList())
            {
                coroutines.Remove(coroutine);
                Step(coroutine);
            }
            List<Coroutine> ending = endOfFrame.ToList();
            endOfFrame.Clear();
            foreach (Coroutine coroutine in ending)
            {
                Step(coroutine);
            }
            foreach (Object obj in destroyQueue.ToList())
            {
                Remove(obj);
            }
            destroyQueue.Clear();
            if (loading != null)
            {
                Load();
            }
        }

        static List<MonoBehaviour> Live()
        {
            return behaviours.Where(b => b.awoken && b.enabled && b.gameObject.activeInHierarchy).ToList();
        }

        static void Load()
        {
            // Unity's load progress follows the actual loading; here it rises 0.3 each frame up to
            // 0.9, and the scene switches on the following frame.
            if (loading.progress < 0.9f)
            {
                loading.progress = Math.Min(0.9f, loading.progress + 0.3f);
                return;
            }
            AsyncOperation operation = loading;
            loading = null;
            SceneManager.LoadScene(operation.sceneName);
            operation.progress = 1f;
            operation.isDone = true;
        }

        internal static void Remove(Object obj)
        {
            GameObject go = obj as GameObject;
            if (go == null)
            {
                Component component = (Component)obj;
                component.gameObject.components.Remove(component);
                behaviours.Remove(component as MonoBehaviour);
                return;
            }
            foreach (Transform child in go.transform.children.ToList())
            {
                Remove(child.gameObject);
            }
            go.transform.SetParent(null);
            go.destroyed = true;
            objects.Remove(go);
            behaviours.RemoveAll(b => b.gameObject == go);
        }

        /// <summary>Runs a coroutine up to its next yield and queues it for what it waits on.</summary>
        internal static void Step(Coroutine coroutine)
        {
            if (coroutine.owner.gameObject.destroyed)
            {
                return;
            }
            try
            {
                if (!coroutine.routine.MoveNext())
                {
                    return;
                }
            }
            catch (Exception e)
            {
                Debug.Log(e);
                return;
            }
            object current = coroutine.routine.Current;
            coroutine.frame = frameCount;
            coroutine.due = current is WaitForSeconds ? Time.time + ((WaitForSeconds)current).seconds : 0f;
            if (current is WaitForEndOfFrame)
            {
                endOfFrame.Add(coroutine);
            }
            else
            {
                coroutines.Add(coroutine);
            }
        }

        /// <summary>Calls a script's method by name, private ones too; an exception is logged and the frame goes on.</summary>
        static void Send(MonoBehaviour behaviour, string method)
        {
            MethodInfo info = behaviour.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes);
            if (info == null)
            {
                return;
            }
            try
            {
                info.Invoke(behaviour, null);
            }
            catch (TargetInvocationException e)
            {
                Debug.Log(e.InnerException);
            }
        }
    }
}

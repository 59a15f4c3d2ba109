// Stand-in for the Unity engine's player loop: the player builds each scene's objects into it and runs
// frames. As in Unity, the scripts' Start, Update, OnGUI and physics messages are called by name, and
// only on the scripts of active objects.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        public static List<GameObject> objects = new List<GameObject>();
        // Set by the player: adds scene n's objects to objects, or says that the game has no scene n and returns false.
        public static Func<int, bool> buildScene;

        class Coroutine
        {
            public MonoBehaviour owner;
            public IEnumerator routine;
            public float wait;
        }

        static List<Coroutine> coroutines = new List<Coroutine>();

        internal static void StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            Coroutine coroutine = new Coroutine { owner = owner, routine = routine };
            if (Resume(coroutine))
                coroutines.Add(coroutine);
        }

        // Runs the coroutine to its next yield; false when it has ended.
        static bool Resume(Coroutine coroutine)
        {
            if (!coroutine.routine.MoveNext())
                return false;
            WaitForSeconds wait = coroutine.routine.Current as WaitForSeconds;
            coroutine.wait = wait == null ? 0 : wait.seconds;
            return true;
        }

        // Drops the scene's objects and builds scene index; a scene the game does not have leaves the scene as it is.
        public static bool Load(int index)
        {
            List<GameObject> scene = objects;
            objects = new List<GameObject>();
            if (!buildScene(index))
            {
                objects = scene;
                return false;
            }
            coroutines.Clear();
            Application.loadedLevel = index;
            return true;
        }

        // One frame of the given real time, with the click of the frame, if any; true when it loaded a scene.
        public static bool Frame(float seconds, Vector2? click)
        {
            Time.deltaTime = seconds * Time.timeScale;
            foreach (GameObject o in objects.ToArray())
                foreach (MonoBehaviour script in o.components.ToArray())
                    if (o.activeSelf && !script.started)
                    {
                        script.started = true;
                        Call(script, "Start");
                    }
            Send(null, "Update");
            foreach (Coroutine coroutine in coroutines.ToArray())
            {
                if (!coroutine.owner.gameObject.activeSelf)
                    continue;
                coroutine.wait -= Time.deltaTime;
                if (coroutine.wait <= 0 && !Resume(coroutine))
                    coroutines.Remove(coroutine);
            }
            GUI.drawn.Clear();
            GUI.click = click;
            Send(null, "OnGUI");
            GUI.drawn.Clear();
            GUI.click = null;
            Send(null, "OnGUI");
            int level = Application.levelToLoad;
            Application.levelToLoad = -1;
            return level >= 0 && Load(level);
        }

        // Calls the message on each started script of the target (of every object when it is null) whose object is active.
        public static void Send(GameObject target, string message, params object[] args)
        {
            foreach (GameObject o in objects.ToArray())
                if (target == null || o == target)
                    foreach (MonoBehaviour script in o.components.ToArray())
                        if (o.activeSelf && script.started)
                            Call(script, message, args);
        }

        static void Call(MonoBehaviour script, string message, params object[] args)
        {
            MethodInfo method = script.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (method != null)
                method.Invoke(script, args);
        }
    }
}

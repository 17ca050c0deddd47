// Stand-in for the Unity engine: time, logging, yields, resources, scenes, input and the attributes
// the scripts carry.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class Time
    {
        public static float time { get; internal set; }
        public static float deltaTime { get; internal set; }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }

        public static void LogException(Exception exception)
        {
            Console.WriteLine(exception);
        }
    }

    public class YieldInstruction
    {
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public sealed class WaitForEndOfFrame : YieldInstruction
    {
    }

    public class AsyncOperation : YieldInstruction
    {
        public bool isDone { get; internal set; }
    }

    public abstract class CustomYieldInstruction
    {
        public abstract bool keepWaiting { get; }
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal System.Collections.IEnumerator routine;
        internal object waitingOn;
        internal double resumeAt;
        internal int frame;
        internal bool done;
    }

    public static class Resources
    {
        public static Object Load(string path)
        {
            Engine.assets.TryGetValue(path, out Object asset);
            return asset;
        }

        public static T Load<T>(string path) where T : Object
        {
            return Load(path) as T;
        }

        public static T[] LoadAll<T>(string path) where T : Object
        {
            return Engine.assets.Where(a => a.Key.StartsWith(path + "/")).Select(a => a.Value).OfType<T>().ToArray();
        }

        public static AsyncOperation UnloadUnusedAssets()
        {
            // Nothing is unloaded here and the operation is done at once, while Unity unloads
            // unused assets asynchronously.
            return new AsyncOperation { isDone = true };
        }
    }

    public enum KeyCode
    {
        None,
        UpArrow,
        DownArrow
    }

    public static class Input
    {
        internal static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();

        public static bool GetKey(KeyCode key)
        {
            return held.Contains(key);
        }
    }

    [Flags]
    public enum HideFlags
    {
        None = 0,
        DontSave = 52
    }

    public enum SystemLanguage
    {
        /// <summary>
        /// These are numbered from 0 in this order, so their int values differ from Unity's
        /// SystemLanguage, whose numbering starts with other languages.
        /// </summary>
        Chinese,
        English,
        French,
        German,
        Japanese,
        Korean,
        Russian,
        ChineseSimplified,
        ChineseTraditional,
        Unknown
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class HideInInspector : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class TooltipAttribute : Attribute
    {
        /// <summary>
        /// The text is dropped; Unity's TooltipAttribute keeps it in its tooltip field.
        /// </summary>
        public TooltipAttribute(string tooltip)
        {
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class RangeAttribute : Attribute
    {
        /// <summary>
        /// min and max are dropped; Unity's RangeAttribute keeps them as fields.
        /// </summary>
        public RangeAttribute(float min, float max)
        {
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public int buildIndex { get; internal set; }
    }

    public static class SceneManager
    {
        /// <summary>
        /// Done at the end of the frame: every object not kept is destroyed, then the scene the host
        /// registered is built.
        /// </summary>
        public static void LoadScene(int sceneBuildIndex)
        {
            Engine.LoadScene(sceneBuildIndex);
        }

        public static AsyncOperation LoadSceneAsync(int sceneBuildIndex)
        {
            return Engine.LoadScene(sceneBuildIndex);
        }

        public static Scene GetActiveScene()
        {
            return new Scene { buildIndex = Engine.activeScene };
        }
    }
}

// Stand-in for the Unity engine: the host's own part, used by the example and the tests to build
// scenes, register assets, run frames and give input.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.EventSystems;

namespace UnityEngine
{
    public static class Host
    {
        /// <summary>
        /// What SceneManager.LoadScene(buildIndex) builds.
        /// </summary>
        public static void AddScene(int buildIndex, Action build)
        {
            Engine.scenes[buildIndex] = build;
        }

        /// <summary>
        /// What Resources.Load(path) returns. A GameObject is taken out of the scene and made active,
        /// so its clones are active.
        /// </summary>
        public static void AddAsset(string path, Object asset)
        {
            if (asset is GameObject go)
            {
                go.transform.Detach();
                Engine.roots.Remove(go);
                go.isAsset = true;
                go.SetActiveQuietly(true);
            }
            Engine.assets[path] = asset;
        }

        public static void Frame(float deltaTime = 1f / 60)
        {
            Engine.Frame(deltaTime);
        }

        public static void Run(float seconds)
        {
            for (double run = 0; run < seconds - 1e-6; run += 1.0 / 60)
            {
                Engine.Frame(1f / 60);
            }
        }

        /// <summary>
        /// A pointer click: it reaches an active object with an enabled Graphic that takes raycasts,
        /// and goes to the click handlers on it or on its nearest ancestor that has one.
        /// </summary>
        public static bool Click(GameObject go)
        {
            if (go == null || !go.activeInHierarchy)
            {
                return false;
            }
            var graphic = go.GetComponent<UI.Graphic>();
            if (graphic == null || !graphic.enabled || !graphic.raycastTarget)
            {
                return false;
            }
            for (Transform t = go.transform; t != null; t = t.parent)
            {
                List<IPointerClickHandler> handlers = t.gameObject.GetComponents<IPointerClickHandler>()
                    .Where(h => !(h is Behaviour b) || b.enabled).ToList();
                if (handlers.Count == 0)
                {
                    continue;
                }
                bool ran = false;
                foreach (IPointerClickHandler handler in handlers)
                {
                    if (handler is UI.Button button && !button.interactable)
                    {
                        continue;
                    }
                    try
                    {
                        handler.OnPointerClick(new PointerEventData());
                    }
                    catch (Exception e)
                    {
                        Debug.LogException(e);
                    }
                    ran = true;
                }
                return ran;
            }
            return false;
        }

        public static void MouseDown(GameObject go)
        {
            foreach (MonoBehaviour mb in go.GetComponents<MonoBehaviour>())
            {
                Engine.Send(mb, "OnMouseDown");
            }
        }

        public static void SetKey(KeyCode key, bool held)
        {
            if (held)
            {
                Input.held.Add(key);
            }
            else
            {
                Input.held.Remove(key);
            }
        }

        /// <summary>
        /// Destroys every object, kept ones too, forgets scenes and assets, and sets time back to 0.
        /// </summary>
        public static void Reset()
        {
            Engine.Reset();
            Purchasing.UnityPurchasing.Reset();
            Advertisements.Advertisement.Reset();
        }
    }
}

/*
 * Manages the UI roots under /Canvas/Panel through a lazily created singleton. GetInstance builds
 * the host object and caches the Mains, Secondary, Using, TipsRoot and ShopRoot children. The
 * static mainRoot and pageRoot, and the instance used by UnLoadUsingTools, stay null until
 * GetInstance has run once. Load reuses or instantiates a Resources prefab under a root; for
 * pageRoot it also shows a BackToMain button, and for mainRoot it hides every main page first. The
 * static helpers fade out pages, shrink the tool bar and hide main pages.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
public class PanelManager : MonoBehaviour
{
    //单例
    private static PanelManager instance = null;

    //mainRoot p rootSecondary
    public Transform panel;

    public static Transform mainRoot;
    public static Transform pageRoot;

    public Transform usingRoot;
    public Transform tipsRoot;
    public Transform shopRoot;
    public static PanelManager GetInstance()
    {
        // Only the first call creates the host and looks up the roots; later calls return the
        // cached instance.
        if (instance == null)
        {
            obj = new GameObject();
            obj.name = "UIPanelControl";

            instance = obj.AddComponent(typeof(PanelManager)) as PanelManager;

            // The leading slash makes Find match a root-level Canvas only, so Canvas/Panel must
            // exist there when GetInstance first runs.
            instance.panel = GameObject.Find("/Canvas/Panel").transform;
            PanelManager.mainRoot = instance.panel.Find("Mains");
            PanelManager.pageRoot = instance.panel.Find("Secondary");
            instance.usingRoot = instance.panel.Find("Using");
            instance.tipsRoot = instance.panel.Find("TipsRoot");
            instance.shopRoot = instance.panel.Find("ShopRoot");
        }

        // Runs on every call, not just the first.
        Resources.UnloadUnusedAssets();

        return instance;
    }

    //首页按钮
    [HideInInspector]
    public GameObject BackToMain;

    /// <summary>
    /// 加载UI,Show
    /// </summary>
    /// <param name="name"></param>
    /// <param name="tr"></param>
    /// <returns></returns>
    public GameObject Load(string folderName, string name, Transform tr)
    {
        //如果是打开场景
        if (tr == pageRoot)
        {
            //打开第一个场景的首页按钮 //加载首页按钮
            var backToMainTr = panel.Find("BackToMain");
            // Reuses a BackToMain that already sits under panel before instantiating a new one.
            BackToMain = backToMainTr != null ? backToMainTr.gameObject : null;

            if (BackToMain == null)
            {
                // Parented with worldPositionStays false so the prefab keeps its local layout, and
                // named so the lookup above finds it next time.
                GameObject backToMain = Instantiate(Resources.Load("BackToMain") as GameObject, GameObject.Find("/Canvas/Panel").transform, false);
                backToMain.name = "BackToMain";

                BackToMain = backToMain;
            }

            BackToMain.SetActive(true);
        }
        //如果打开主场景，先将所有场景UI关闭
        else if (tr == PanelManager.mainRoot)
        {
            // Hides every main page so only the one loaded below stays active.
            UnLoadMain();
        }

        var todo = FindChild(name, tr);

        if (todo == null)
        {
            if (string.IsNullOrEmpty(folderName))
            {
                // Loaded from Resources/name here, or from Resources/folderName/name below.
                todo = Instantiate(Resources.Load(name) as GameObject);
            }
            else
            {
                todo = Instantiate(Resources.Load(folderName + "/" + name) as GameObject);
            }

            todo.transform.SetParent(tr, false);
        }



        // The root is activated too, since a hidden parent would keep the page invisible.
        tr.gameObject.SetActive(true);
        todo.gameObject.SetActive(true);
        // Renaming drops Instantiate's "(Clone)" suffix, so FindChild reuses this object on the
        // next Load with the same name.
        todo.name = name;

        return todo;
    }

    /// <summary>
    /// 寻找子物体并返回
    /// </summary>
    /// <param name="name"></param>
    /// <param name="tr"></param>
    /// <returns></returns>
    GameObject FindChild(string name, Transform tr)
    {
        // Returns the first direct child whose name matches exactly; deeper descendants are not
        // searched.
        if (tr.childCount == 0)
            return null;

        for (int i = 0; i < tr.childCount; i++)
        {
            if (tr.GetChild(i).name == name)
            {
                return tr.GetChild(i).gameObject;
            }
        }

        return null;
    }
    /// <summary>
    /// 关闭secondaryRoot的所有场景
    /// </summary>
    public static void UnLoadScenes()
    {
        for (int i = 0; i < pageRoot.childCount; i++)
        {
            Transform tr = pageRoot.GetChild(i);
            // Only active pages are faded. Each page fades itself to hidden, while its children
            // are faded but left active for the next opening.
            if (tr.gameObject.activeInHierarchy)
            {
                FadeTrs(tr, false);

                if (tr.childCount > 0)
                {
                    for (int j = 0; j < tr.childCount; j++)
                    {
                        FadeTrs(tr.GetChild(j),true);
                    }
                }
            }
        }
    }

    private static void FadeTrs(Transform tr,bool active)
    {
        if (tr.gameObject.activeInHierarchy)
        {
            var ima = tr.GetComponent<Image>();

            ima.DOKill();
            if (ima != null)
            {
                Color rawColor = ima.color;

                // OnKill is used so the hide and colour restore also run if the fade is killed
                // early; restoring rawColor makes the page look normal when shown again.
                ima.DOColor(Color.clear, 0.4f).OnKill(() =>
                {
                    tr.gameObject.SetActive(active);
                    ima.color = rawColor;
                });
            }
            else
            {
                // Without an Image, a scale Z tween to 1 serves as a 0.4 second delay before the
                // active state changes; it is visible only if Z scale is not already 1.
                tr.DOScaleZ(1, 0.4f).OnComplete(() =>
                {
                    tr.gameObject.SetActive(active);
                });
            }


            // Recurses so nested Images fade along, each staying active afterwards.
            if (tr.childCount > 0)
            {
                for (int j = 0; j < tr.childCount; j++)
                {
                    FadeTrs(tr.GetChild(j),true);
                }
            }
        }
    }
    /// <summary>
    /// 关闭user和usingTools下道具
    /// </summary>
    public static void UnLoadUsingTools()
    {
        //关闭道具栏
        var child1 = instance.usingRoot.Find("BG/OpeningTool");

        child1.DOKill();
        // usingRoot is deactivated only after the shrink finishes.
        child1.DOScale(0, 0.4f).SetEase(Ease.InBack).OnComplete(() =>
        {
            instance.usingRoot.gameObject.SetActive(false);
        });

        //关闭已选择道具
        for (int i = 1; i < instance.usingRoot.childCount; i++)
        {
            Transform tr = instance.usingRoot.GetChild(i);
            tr.DOScale(0, 0.4f).SetEase(Ease.InBack);

        }
    }
    /// <summary>
    /// 关闭主场景所有UI
    /// </summary>
    public static void UnLoadMain()
    {
        // Hides each main page at once, with no fade.
        for (int i = 0; i < mainRoot.childCount; i++)
        {
            mainRoot.GetChild(i).gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Host GameObject created by GetInstance.
    /// </summary>
    private static GameObject obj = null;

}

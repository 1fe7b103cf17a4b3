/*
 * Tracks the loading of one asset bundle resource, from the initial request until every recorded
 * dependency has been plugged back into the loaded asset. Begin asks ABManager to load the bundle;
 * the manager then passes each loaded GameAsset to NotifyResLoaded. NotifyResLoaded takes a
 * reference on the matching asset and starts restoring its holder entries. Each entry requests a
 * dependency through ResManager, and its callback writes the loaded object into a component or
 * material. When the count of restored entries reaches the holder list size, or the asset failed
 * to load, the finish callbacks fire and the extra reference is released.
 */
using System;
using DG.Tweening;
using UnityEngine;
using UnityEngine.Assertions;
using UnityEngine.UI;
using Object = UnityEngine.Object;

/// <summary>
/// 记录一个AB资源的加载过程，直到所有依赖项均加载还原完毕
/// </summary>
public class ABLoadingTask
{
    public string resName { get; private set; }
    public GameAsset gameAsset { get; private set; }


    private bool loadAsync;
    /// <summary>
    /// Multicast delegate of finish listeners; each is invoked once with resName from end.
    /// </summary>
    private Action<string> outCallBack;
    private Action<string, AssetBundle> resCallBack;
    /// <summary>
    /// Count of dependency callbacks handled so far; compared with the holder list size to decide
    /// completion.
    /// </summary>
    private int revertedNum;

    public ABLoadingTask(string resourceName, Action<string, AssetBundle> onResLoaded, Action<string> outCB)
    {
        resName = resourceName;
        resCallBack = onResLoaded;
        outCallBack = outCB;
    }

    public void Begin(bool async)
    {
        loadAsync = async;
        // resCallBack is handed straight to the manager; this task only learns of the result
        // through NotifyResLoaded.
        ABManager.Singleton.LoadAB(resName, resCallBack, async);
    }

    public void AddFinishCallBack(Action<string> outCB)
    {
        // Delegates combine, so listeners added before or after Begin all run in end, in the order
        // they were added.
        outCallBack += outCB;
    }


    // 接收AB管理器提供的数据
    public bool NotifyResLoaded(GameAsset ga)
    {
        // The manager may offer assets for other resource names; those are ignored, but the return
        // value still reports this task's current state.
        if (ga.resName == resName)
        {
            gameAsset = ga;
            // Balanced by RemoveRef in end, keeping the asset referenced while dependencies are
            // being restored.
            gameAsset.AddRef(false); // 加一次引用，直到还原结束
            setupAsset(); // 先还原主资源
        }

        return gameAsset != null && gameAsset.allDepLoaded;
    }


    public bool IsAllLoaded()
    {
        if (gameAsset == null)
        {
            return false;
        }

        // A failed load counts as finished, so callers stop waiting on it; setupAsset has already
        // called end in that case.
        if (!gameAsset.success)
        {
            return true;
        }

        return gameAsset.allDepLoaded;
    }


    private void setupAsset()
    {
        if (gameAsset == null)
        {
            return;
        }

        if (!gameAsset.success)
        {
            end();
            return;
        }

        // Each holder entry triggers its own dependency request; completion is then driven by
        // setup counting callbacks, not by this loop.
        if (gameAsset.holder != null && gameAsset.holder.holdList != null && gameAsset.holder.holdList.Count > 0)
        {
            foreach (var hi in gameAsset.holder.holdList)
            {
                revertDependence(gameAsset.mainAsset, hi);
            }
        }
        else
        {
            // With no entries to restore, the task ends only if the asset already reports all
            // dependencies loaded.
            if (gameAsset.allDepLoaded)
            {
                end();
            }
        }
    }


    // 还原依赖对象，引用关系（中间资源，哪个prefab用到了此资源等等）
    private void revertDependence(Object obj, HolderMeta hi)
    {
        // paramList[0] names the dependency resource; loadAsync carries the mode chosen in Begin,
        // and the callback receives the resolved resource name.
        ResManager.Singleton.RequestDep(hi.paramList[0], res =>
        {
            setup(obj, res, hi);
        }, loadAsync, false);
    }


    // 依赖资源加载（引用还原信息）
    private void setup(Object obj, string res, HolderMeta hi)
    {
        // Set only when the entry's type matched the loaded object, e.g. a GameObject for
        // component cases or a Material for MaterialTex; otherwise an error is logged.
        var hasSetUpDone = false;
        var go = obj as GameObject;

        // For component cases, paramList[1] is the child path below the prefab root, where an
        // empty path means the root itself.
        switch (hi.type)
        {
            case AssetRevertType.UITextFont:
                if (go != null)
                {
                    hasSetUpDone = true;
                    var text = getComponent<Text>(go.transform, hi.paramList[1]);
                    var font = ResManager.Singleton.GetLoadedObj(res, null, null) as Font;
                    if (font != null)
                    {
                        text.font = font;
                    }
                    else
                    {
                        // Falls back to Unity's built-in Arial when the dependency did not yield a
                        // Font.
                        text.font = Resources.GetBuiltinResource(typeof(Font), "Arial.ttf") as Font;
                    }
                }

                break;
            case AssetRevertType.ZUIRichTextFont:
                if (go != null)
                {
                    hasSetUpDone = true;
                    var text = getComponent<ZUIRichText>(go.transform, hi.paramList[1]);
                    var font = ResManager.Singleton.GetLoadedObj(res, null, null) as Font;
                    if (font != null)
                    {
                        text.font = font;
                    }
                    else
                    {
                        text.font = Resources.GetBuiltinResource(typeof(Font), "Arial.ttf") as Font;
                    }
                }

                break;

            case AssetRevertType.AnimatorRTCtrl:
                if (go != null)
                {
                    hasSetUpDone = true;
                    var anim = getComponent<Animator>(go.transform, hi.paramList[1]);
                    anim.runtimeAnimatorController =
                        ResManager.Singleton.GetLoadedObj(res, null, null) as RuntimeAnimatorController;
                }

                break;

            case AssetRevertType.UIImageSprite:
                if (go != null)
                {
                    hasSetUpDone = true;
                    var image = getComponent<Image>(go.transform, hi.paramList[1]);
                    // Sprites are looked up by bundle name in paramList[0] and sprite name in
                    // paramList[2], with the Sprite type passed to pick the sub-asset.
                    image.sprite = ResManager.Singleton.GetLoadedObj(
                            hi.paramList[0], hi.paramList[2], typeof(Sprite)) as
                        Sprite;
                }

                break;

            case AssetRevertType.SpriteRendererSprite:
                if (go != null)
                {
                    hasSetUpDone = true;
                    var sRenderer = getComponent<SpriteRenderer>(go.transform, hi.paramList[1]);
                    sRenderer.sprite = ResManager.Singleton.GetLoadedObj(hi.paramList[0], hi.paramList[2], typeof(Sprite)) as
                        Sprite;
                }

                break;

            case AssetRevertType.PrefabMatTex:
                if (go != null)
                {
                    hasSetUpDone = true;
                    var renderer = getComponent<Renderer>(go.transform, hi.paramList[1]);
                    // paramList[2] holds the material slot index and paramList[3] the shader
                    // texture property; sharedMaterials is used, so the change applies to the
                    // material asset itself.
                    var matIndex = int.Parse(hi.paramList[2]);
                    var mats = renderer.sharedMaterials;
                    if (mats != null && mats.Length > matIndex)
                    {
                        mats[matIndex].SetTexture(
                            hi.paramList[3],
                            ResManager.Singleton.GetLoadedObj(res, null, null) as Texture
                        );
                    }
                    else
                    {
                        Debug.LogWarning(resName + " 还原材质出错：" + hi.paramList[1]);
                    }
                }

                break;
            case AssetRevertType.MeshOnFilter:
                if (go != null)
                {
                    hasSetUpDone = true;
                    var filter = getComponent<MeshFilter>(go.transform, hi.paramList[1]);
                    filter.sharedMesh = ResManager.Singleton.GetLoadedObj(res, null, null) as Mesh;
                }

                break;

            case AssetRevertType.MaterialTex:
                var material = obj as Material;
                if (material != null)
                {
                    hasSetUpDone = true;
                    // Here the main asset is the material itself, so paramList[1] is the texture
                    // property name rather than a path.
                    material.SetTexture(hi.paramList[1],
                        ResManager.Singleton.GetLoadedObj(res, null, null) as Texture);
                }

                break;

            case AssetRevertType.ButtonWrapSprite:
                if (go != null)
                {
                    var btn = getComponent<Button>(go.transform, hi.paramList[1]);
                    // SpriteState is a struct, so the copy is edited and written back below;
                    // without that assignment the button would not change.
                    var spriteState = btn.spriteState;
                    // "1", "2" and "3" select the highlighted, pressed and disabled sprite, with
                    // the sprite name in paramList[3]; any other code leaves hasSetUpDone false.
                    switch (hi.paramList[2])
                    {
                        case "1":
                            hasSetUpDone = true;
                            spriteState.highlightedSprite = ResManager.Singleton.GetLoadedObj(
                                    hi.paramList[0], hi.paramList[3], typeof(Sprite)) as
                                Sprite;
                            break;
                        case "2":
                            hasSetUpDone = true;
                            spriteState.pressedSprite = ResManager.Singleton.GetLoadedObj(
                                    hi.paramList[0], hi.paramList[3], typeof(Sprite)) as
                                Sprite;
                            break;
                        case "3":
                            hasSetUpDone = true;
                            spriteState.disabledSprite = ResManager.Singleton.GetLoadedObj(
                                    hi.paramList[0], hi.paramList[3], typeof(Sprite)) as
                                Sprite;
                            break;
                    }

                    btn.spriteState = spriteState;
                }

                break;
            case AssetRevertType.ZUITitleChangeSprite:
                if (go != null)
                {
                    hasSetUpDone = true;
                    var btn = getComponent<ZUITitleChangeSpriteExtend>(go.transform, hi.paramList[1]);
                    // "1" sets the selected sprite and "2" the unselected one, both looked up by
                    // paramList[0] and paramList[3].
                    switch (hi.paramList[2])
                    {
                        case "1":
                            hasSetUpDone = true;
                            btn.SelectedSprite = ResManager.Singleton.GetLoadedObj(
                                    hi.paramList[0], hi.paramList[3], typeof(Sprite)) as
                                Sprite;
                            break;
                        case "2":
                            hasSetUpDone = true;
                            btn.UnSelectSprite = ResManager.Singleton.GetLoadedObj(
                                    hi.paramList[0], hi.paramList[3], typeof(Sprite)) as
                                Sprite;
                            break;
                    }
                }

                break;
            default:
                Debug.LogWarning("未知的AssetRevertType：" + hi.type);
                break;
        }

        if (!hasSetUpDone)
        {
            Debug.LogError("还原信息与ab不匹配：" + resName);
        }

        // Counted even when the entry did not match, so a mismatch still lets the task finish;
        // e.g. with three holder entries, end runs after the third callback.
        revertedNum++; // 可能存在多次还原同一资源
        // Exact equality is used, so completion is marked when the count first reaches the list
        // size.
        gameAsset.allDepLoaded = revertedNum == gameAsset.holder.holdList.Count;

        if (gameAsset.allDepLoaded)
        {
            end();
        }
    }

    private T getComponent<T>(Transform root, string path) where T : Component
    {
        if (string.IsNullOrEmpty(path))
        {
            return root.GetComponent<T>();
        }

        // Find returns null for a path that does not exist, so a wrong path makes GetComponent
        // throw a NullReferenceException.
        return root.Find(path).GetComponent<T>();
    }


    private void end()
    {
        // Listeners run before the reference is released, so they can still use gameAsset while it
        // is referenced.
        if (outCallBack != null)
        {
            outCallBack(resName);
        }

        // Releases the reference taken in NotifyResLoaded; end is expected to run once per task.
        gameAsset.RemoveRef(false);
    }
}

/*
 * Manages a set of tabs: titles in TableTitles and panels in TablePanels are paired by index, and
 * CurrentIndex picks the one shown. SetCurrentIndex, or Start on its first run, calls
 * SetViewByIndex. That method selects the current title, unselects the others, toggles panels and
 * raises ChangeIndexCallback once, all while lockView is set. Pointer input instead comes through
 * ZUITableTitle, which records the current title and then calls SetCurrentTitle and
 * SetViewOfPanel. AddTitle inserts titles and panels at the same index, padding TablePanels with
 * nulls to keep the pairing.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 触发表格(属性窗口组件)
/// 
/// 典型结构:
/// Table(Background, Buttons, Panels)
/// 
/// 使用实例:
///     Artifact的Tag
///
/// 添加了title与panel的元素序列化以方便使用，TableTitles与TablePanels按下标一一对应
/// </summary>
public class ZUITable : MonoBehaviour{
    public List<ZUITableTitle> TableTitles = new List<ZUITableTitle>();
    public List<GameObject> TablePanels = new List<GameObject>();
    public int CurrentIndex;
    internal ZUITableTitle LastTitle;
    internal ZUITableTitle CurrentTitle;
    public System.Action<int> ChangeIndexCallback;

    /// <summary>
    /// 当初始化或者使用代码修改含有固定数量子物体(TableTitles)的table时，见SetCurrentIndex与AddTitle
    /// </summary>
    bool inited;
    /// <summary>
    /// While this is true, ZUITableTitle.UnSelect only runs its OnUnselect handler and skips the
    /// index, panel and callback updates, so SetViewByIndex's own UnSelect calls do not redo its
    /// work.
    /// </summary>
    internal bool lockView = false;

    [SerializeField][SetProperty("Interactable")]
    bool interactable;
    public bool Interactable {
        get {
            return interactable;
        }
        set {
            interactable = value;
            for(int i = 0;i< TableTitles.Count;++i) {
                TableTitles[i].enabled = value;
            }
        }
    }

    void Awake(){
        foreach (ZUITableTitle title in TableTitles){
            // A title that already has an owner keeps it.
            if(title!=null && title.Owner == null) {
                title.Owner = this;
            }
        }
    }

    void Start(){
        // If SetCurrentIndex has already run, it will have set inited, and Start then leaves the
        // view as it is.
        if (inited) { return; }
        inited = true;
        SetViewByIndex();
    }

    /// <summary>
    /// 运行过程中添加，使得新的title位于toIndex参数处
    /// 0表示添加于列表开始，大于列表长度或为负数则会添加到列表尾部
    /// </summary>
    /// <param name="title">添加TitleGameObject</param>
    /// <param name="panel">添加Panel GameObject</param>
    /// <param name="toIndex">title插入位置</param>
    public void AddTitle(ZUITableTitle title, GameObject panel = null,int toIndex = -1) {
        if (title==null) {
            return;
        }
        if (inited) {
            title.UnSelect();
        }
        if (toIndex < 0) {
            toIndex = TableTitles.Count;
        }
        toIndex =  Mathf.Clamp(toIndex, 0, TableTitles.Count);
        TableTitles.Insert(toIndex, title);
        // Inserting at or before the current tab shifts CurrentIndex so the same tab stays
        // current. For example, with current tab 2, inserting at 1 makes it 3.
        if (inited && toIndex <= CurrentIndex) {
            CurrentIndex++;
        }

        title.Owner = this;

        if(panel != null) {
            // Nulls are added up to toIndex so the panel lands at the same index as its title. For
            // example, with one panel and toIndex 3, two nulls are added first.
            while (TablePanels.Count < toIndex) {
                TablePanels.Add(null);
            }
            TablePanels.Insert(toIndex,panel);
        } else if (toIndex < TablePanels.Count) {
            TablePanels.Insert(toIndex, null);
        }


    }
    public void AddTitle(GameObject title, GameObject panel = null, int toIndex = -1) {
        AddTitle(title.GetComponent<ZUITableTitle>(),panel,toIndex);
    }


    private void SetViewByIndex(){
        // lockView stops each title's UnSelect from updating panels and raising the callback
        // itself; the callback is raised once below.
        lockView = true;
        
        for (int i = 0; i < TableTitles.Count; i++){
            if (CurrentIndex == i){
                TableTitles[i].Select();
                // The panel list may be shorter than the title list or hold nulls; those titles
                // have no panel to toggle.
                if (TablePanels.Count > i && TablePanels[i] != null)
                {
                    TablePanels[i].SetActive(true);
                }
            }
            else{
                TableTitles[i].UnSelect();
                if (TablePanels.Count > i && TablePanels[i] != null)
                {
                    TablePanels[i].SetActive(false);
                }
            }
        }
        if(ChangeIndexCallback != null) {
            ChangeIndexCallback(CurrentIndex);
        }
        lockView = false;
    }

    internal void SetViewOfPanel() {
        for(int i = 0; i < TableTitles.Count; i++) {
            if(TablePanels.Count > i && TablePanels[i] != null) {
                TablePanels[i].SetActive(CurrentIndex == i);
            }
        }
    }

    /// <summary>
    /// 设置在运行时或编辑器中,对应的panel与title都会切换,若由title切换,则不会调用此函数,以防循环调用!(因为修改了currentIndex,所以会调用setViewbyIndex),页面初始化时 <see cref="Start"/> ,会调用此函数,对应的inited表示是否初始化,若CurrentIndex与当前要求设置的index等同时,除非添加了title或修改初始化标签inited,不然自动下将不会继续运行函数。
    /// </summary>
    /// <param name="index">要设置的当前页面index</param>
    public void SetCurrentIndex(int index) {
        // A repeat call with the same index after initialization does nothing, while the first
        // call always redraws. Clearing LastTitle and CurrentTitle resets the pairing of the next
        // select and unselect by pointer.
        if (CurrentIndex == index && inited) { return; }
        inited = true;
        LastTitle = CurrentTitle = null;
        CurrentIndex = index;
        SetViewByIndex();
    }

    /// <summary>
    /// 象 <see cref="SetCurrentIndex"/> 但没有任何防止重复修改 Index 跟初始化的机制
    /// </summary>
    internal void SetCurrentTitle(ZUITableTitle title) {
        for (int i = 0; i < TableTitles.Count; i++) {
            // CurrentIndex stays as it was when title is not in the list.
            if (TableTitles[i].Equals(title)) {
                CurrentIndex = i;
                break;
            }
        }
    }

    /// <summary>
    /// 切换index时调用函数
    /// </summary>
    public void AddChangeIndexCallback(System.Action<int> callback) {
        ChangeIndexCallback += callback;
    }

    public void RemoveChangeIndexCallback(System.Action<int> callback) {
        ChangeIndexCallback -= callback;
    }

    public void OnDestroy() {
        LastTitle = null;
        CurrentTitle = null;
        ChangeIndexCallback = null;

        if(TableTitles != null) {
            TableTitles.Clear();
            TableTitles = null;
        }
        if(TablePanels != null) {
            TablePanels.Clear();
            TablePanels = null;
        }
    }

}

/*
 * Adds visual reactions to a tab title. On Awake, the base class subscribes its virtual OnSelected
 * and OnUnselected to the OnSelect and OnUnselect of the ZUITableTitle on the same object.
 * Subclasses override these to swap an Image sprite, toggle a GameObject, rescale a Transform or
 * set a ZUIImage's Gray flag. ZUITableTitle clears both delegates in its OnDestroy, so nothing
 * here unsubscribes.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(ZUITableTitle))]
public class ZUITableTitleExtend : MonoBehaviour {
    public ZUITableTitle Owner { get; private set; }

    protected virtual void Awake() {
        ZUITableTitle title = GetComponent<ZUITableTitle>();
        if(title!=null) {
            // += lets several extends on one title all receive the events.
            title.OnSelect += OnSelected;
            title.OnUnselect += OnUnselected;
            Owner = title;
        }
    }

    protected void Start() {

    }

    public virtual void OnSelected() {

    }

    public virtual void OnUnselected() {

    }

    protected virtual void OnDestroy() {
        Owner = null;
    }
}

public class ZUITitleChangeSpriteExtend : ZUITableTitleExtend {
    public Image sourceImage;
    public Sprite SelectedSprite;
    public Sprite UnSelectSprite;

    public override void OnSelected() {
        base.OnSelected();
        // sourceImage must be assigned in the Inspector; there is no fallback for it in this
        // class.
        sourceImage.sprite = SelectedSprite;
    }

    public override void OnUnselected() {
        base.OnUnselected();
        sourceImage.sprite = UnSelectSprite;
    }

    protected override void OnDestroy() {
        base.OnDestroy();
        SelectedSprite = null;
        UnSelectSprite = null;
    }
}

public class ZUITitleEnableObjExtend : ZUITableTitleExtend {
    public GameObject go;
    public bool EnableWhenSelect = true;

    protected override void Awake() {
        base.Awake();

        if(go == null) {
            // With the default target and EnableWhenSelect true, unselecting deactivates the
            // title's own GameObject.
            go = gameObject;
        }
    }

    public override void OnSelected() {
        base.OnSelected();
        // EnableWhenSelect sets the pairing: true shows go on select and hides it on unselect, and
        // false does the opposite.
        go.SetActive(EnableWhenSelect);
    }

    public override void OnUnselected() {
        base.OnUnselected();
        go.SetActive(!EnableWhenSelect);
    }
    protected override void OnDestroy() {
        base.OnDestroy();
        go = null;
    }
}

public class ZUITitleScaleObjExtend : ZUITableTitleExtend {
    public Transform target;
    //缩放不用SpriteState，虽然有点啰嗦，但是SpriteStates调用的会是按钮的默认的Graphic,不方便
    public Vector3 selecetScale = new Vector3(1.1f, 1.1f, 1.1f);
    public Vector3 unSelecetScale = Vector3.one;

    protected override void Awake() {
        base.Awake();
        if (target == null) {
            // Defaults to the title's own transform.
            target = transform;
        }
    }

    public override void OnSelected() {
        base.OnSelected();
        target.localScale = selecetScale;
    }

    public override void OnUnselected() {
        base.OnUnselected();
        target.localScale = unSelecetScale;
    }

    protected override void OnDestroy() {
        base.OnDestroy();
        target = null;
    }
}


public class ZUITitleToggleImageGrayExtend : ZUITableTitleExtend {
    public ZUIImage SourceImage;
    public bool GrayWhenDisable = true;

    protected override void Awake() {
        base.Awake();
        if (SourceImage == null) {
            // Falls back to a ZUIImage on the same object; OnSelected and OnUnselected need one to
            // exist.
            SourceImage = GetComponent<ZUIImage>();
        }
    }

    public override void OnSelected() {
        base.OnSelected();
        // With GrayWhenDisable true, Gray is false when selected and true when unselected; false
        // reverses both.
        SourceImage.Gray = !GrayWhenDisable;
    }

    public override void OnUnselected() {
        base.OnUnselected();
        SourceImage.Gray = GrayWhenDisable;
    }

    protected override void OnDestroy() {
        base.OnDestroy();
        SourceImage = null;
    }
}

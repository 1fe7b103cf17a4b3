/// <summary>
/// HolderMeta.type: which reference ABLoadingTask restores on an asset once its dependency
/// bundle (HolderMeta.paramList[0]) is loaded.
/// </summary>
public enum AssetRevertType
{
    UITextFont,             // Text.font                      (paramList: 依赖AB, 节点路径)
    ZUIRichTextFont,        // ZUIRichText.font               (paramList: 依赖AB, 节点路径)
    AnimatorRTCtrl,         // Animator.runtimeAnimatorController
    UIImageSprite,          // Image.sprite                   (paramList: 图集AB, 节点路径, 精灵名)
    SpriteRendererSprite,   // SpriteRenderer.sprite          (paramList: 图集AB, 节点路径, 精灵名)
    PrefabMatTex,           // Renderer材质贴图               (paramList: 贴图AB, 节点路径, 材质序号, 贴图属性)
    MeshOnFilter,           // MeshFilter.sharedMesh
    MaterialTex,            // 材质本身的贴图                 (paramList: 贴图AB, 贴图属性)
    ButtonWrapSprite,       // Button.spriteState             (paramList: 图集AB, 节点路径, 1高亮/2按下/3禁用, 精灵名)
    ZUITitleChangeSprite,   // ZUITitleChangeSpriteExtend     (paramList: 图集AB, 节点路径, 1选中/2未选中, 精灵名)
}

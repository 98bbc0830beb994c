/// <summary>
/// Tags collision boxes as attacking or hit boxes, and declares callbacks for showing, hiding and
/// tracking registered boxes.
/// </summary>
public enum LSCollideBoxType
{
    Collider,  // 攻击盒
    Collidee,  // 被击打盒
}

public interface ILSCollsionVisual
{
    void OnBoxRegisted(GameData.LSBox box, LSCollideBoxType type);
    void OnBoxUnregisterd(GameData.LSBox box);
    void SetBoxShowOrHideByLayer(GameData.LSBox box, bool show);
    void OnShowOrHideBox(GameData.LSBox box, bool show);
    void SetBoxShowOrHide(bool show);
}

/// <summary>
/// Interfaces for GUI, editor and map components. Controls and custom panels render themselves and
/// report names, 2D GUI elements report a layer, and map icons expose their look and behavior
/// through getters and a few setters. Taggable objects list their tags, and validators return a
/// KGFMessageList.
/// </summary>
public interface KGFIControl {
    void Render();
    string GetName();
    bool IsVisible();
}
public interface KGFICustomGUI {
    string GetName();
    string GetHeaderName();
    UnityEngine.Texture2D GetIcon();
    void Render();
}
public interface KGFICustomInspectorGUI {
    void DrawInspectorGUI(object theObject, bool theIsPrefab);
}
public interface KGFIGui2D {
    void RenderGUI();
    int GetLayer();
}
public interface KGFIMapIcon {
    string GetCategory();
    UnityEngine.Color GetColor();
    UnityEngine.Texture2D GetTextureArrow();
    bool GetRotate();
    bool GetIsVisible();
    bool GetIsArrowVisible();
    UnityEngine.Transform GetTransform();
    string GetGameObjectName();
    UnityEngine.GameObject GetRepresentation();
    bool GetShowToolTip();
    void SetShowToolTip(bool theShowTooltip);
    string GetToolTipText();
    float GetIconScale();
    bool GetIsBlinking();
    int GetDepth();
    void SetIsBlinking(bool theActivate);
}
public interface KGFITaggable {
    string[] GetTags();
}
public interface KGFIValidator {
    KGFMessageList Validate();
}

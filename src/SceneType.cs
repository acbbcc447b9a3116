/// <summary>
/// Identifies the kind of scene: game, menu, or UI.
/// </summary>
public enum SceneType
{
    GameScene,
    MenuScene,
    UiScene
}

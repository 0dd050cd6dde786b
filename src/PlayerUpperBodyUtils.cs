/*
 * Static upper-body hooks keyed by on-field id for action start, first and last ball touch and
 * manual operation, tagged with a Lua script path and prefix. All bodies are empty.
 */
using ActionLayer;
using Valvalor.UnityFramework;
using Valvalor.UnityScriptableFramework;

[LuaBridgeAttribute(LuaScript = "coregame.bridge.PlayerUpperBodyUtilsBridge", FunctionPrefix = "PlayerUpperBodyUtilsBridge")]
public static class PlayerUpperBodyUtils
{
    public static void Start() {
    }

    public static void Destroy() {
    }

    public static void OnNewActionStart(int id, Action action) {
    }

    public static void OnFirstTouchBall(int id, Action action) {
    }

    public static void OnLastTouchBall(int id, Action action) {
    }

    public static void OnManualOperateStart(int id, Action action) {
    }

    public static void OnManualOperateChoice(ManualOperateType manualOperateType, int id) {
    }
}

// Stand-in for the Lua framework's startup asset: the hook run before the framework starts.
using UnityEngine;

public class StartupAsset : ScriptableObject
{
    public virtual void BeforeInit()
    {
    }
}

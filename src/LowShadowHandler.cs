/*
 * Registers this object with the shared ShadowManager as a low-shadow handler on Start.
 */
using UnityEngine;

[RequireComponent(typeof(Renderer))]
public class LowShadowHandler : MonoBehaviour
{
    private ShadowManager shadowManager;

    void Start()
    {
        ShadowManager.GetInstance().RegisterLowShadowHandler(this);
    }
}

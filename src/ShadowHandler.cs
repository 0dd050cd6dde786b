/*
 * Registers this object with the shared ShadowManager as a shadow handler on Start.
 */
using UnityEngine;

[RequireComponent(typeof(Renderer))]
public class ShadowHandler : MonoBehaviour
{
    private ShadowManager shadowManager;

    void Start()
    {
        ShadowManager.GetInstance().RegisterShadowHandler(this);
    }
}

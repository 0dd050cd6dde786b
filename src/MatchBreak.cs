/*
 * Destroys its own game object five seconds after Start, using WaitForSeconds, which follows
 * scaled time.
 */
using System.Collections;
using UnityEngine;

public class MatchBreak : MonoBehaviour
{
    private Canvas canvas;
    private float durableTime = 5;

    /// <summary>
    /// Puts the canvas in camera space on Camera.main, but only when it is not already there or has
    /// no camera.
    /// </summary>
    private void setCamera()
    {
        if (canvas.renderMode != RenderMode.ScreenSpaceCamera || canvas.worldCamera == null)
        {
            canvas.renderMode = RenderMode.ScreenSpaceCamera;
            canvas.worldCamera = Camera.main;
        }
    }

    private void Start()
    {
        canvas = GetComponent<Canvas>();
        StartCoroutine(delayDestroy());
    }

    private IEnumerator delayDestroy()
    {
        yield return new WaitForSeconds(durableTime);
        Destroy(gameObject);
    }
}

/*
 * Writes doubled horizontal scroll values into the renderer material's _UVAdd property and
 * destroys that material instance with the object.
 */
using UnityEngine;

public class QuestMapScrollSynchronizer : MonoBehaviour
{
    public void OnScrollValueChanged(Vector2 vec)
    {
        GetComponent<Renderer>().material.SetFloat("_UVAdd", vec.x * 2);
    }

    private void OnDestroy()
    {
        if (GetComponent<Renderer>().material)
        {
            DestroyImmediate(GetComponent<Renderer>().material);
        }
    }
}

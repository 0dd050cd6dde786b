/*
 * Bobs the object 5 units above and below its starting local position, one cycle per second of
 * unscaled time.
 */
using UnityEngine;

public class CandidateMarker : MonoBehaviour
{
    private Vector3 offset;

    private void Start()
    {
        offset = transform.localPosition;
    }

    private void Update()
    {
        // bounce action
        transform.localPosition = offset + new Vector3(0, 5.0f * Mathf.Sin(Time.unscaledTime * Mathf.PI * 2), 0);
    }
}

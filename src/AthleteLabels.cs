/*
 * Positions UI labels over moving world objects on this component's canvas. Each LateUpdate
 * projects every registered label's followed object through Camera.main into canvas pixels. For
 * labels that ask for it, AdjustLabels then either swaps a label that has left the view sideways
 * for its edge indicator, or pushes it apart from overlapping labels. AddLabel, RemoveLabel and
 * RemoveAllLabel edit the shared labels list, and the list's order fixes which pairs get compared.
 */
using UnityEngine;
using System.Collections.Generic;
using Valvalor.Utilities;

public class AthleteLabels : MonoBehaviour
{
    /// <summary>
    /// Order matters: LateUpdate walks from the end, and AdjustLabelPos compares a label only with
    /// the entries after it. So each pair is checked once per frame, against a partner already
    /// placed this frame.
    /// </summary>
    private List<LabelInfo> labels = new List<LabelInfo>();

    private struct LabelInfo
    {
        public GameObject LabelObject;
        public GameObject FollowedObject;
        public Vector3 DeltaPos;
        public Vector2 DeltaPixel;
        public bool IsKeepInScreen;
        public bool NeedCollisionAvoidance;
        public float CollisionRadius;
        public GameObject OutOfScreenObject;
    }

    public void Start()
    {
    }

    public void LateUpdate()
    {
        Rect labelCanvasRect = gameObject.GetComponent<RectTransform>().rect;
        for (int i = labels.Count - 1; i >= 0; --i)
        {
            LabelInfo labelInfo = labels[i];
            GameObject label = labelInfo.LabelObject;
            // A label whose object and indicator are both inactive is skipped. If only the
            // indicator is active, the label is still updated, so it can swap back when its target
            // returns to view.
            if (!label.activeSelf && (labelInfo.OutOfScreenObject == null || !labelInfo.OutOfScreenObject.activeSelf))
            {
                continue;
            }
            RectTransform labelRectTransform = label.GetComponent<RectTransform>();

            Vector3 viewPoint = Camera.main.WorldToViewportPoint(labelInfo.FollowedObject.transform.position + labelInfo.DeltaPos);
            if (labelInfo.IsKeepInScreen)
            {
                // Clamping x to 0.02–0.98 means a label kept in screen never meets the x < 0 or x
                // > 1 test in AdjustLabels, so it never switches to its indicator.
                viewPoint = new Vector3(Mathf.Clamp(viewPoint.x, 0.02f, 0.98f),
                    Mathf.Clamp01(viewPoint.y), viewPoint.z);
            }
            // Viewport coordinates run from 0 to 1 across the camera view, so scaling by the
            // canvas size gives pixels. For example, (0.5, 0.25) on a 1920×1080 canvas with
            // DeltaPixel (0, 30) lands at (960, 300).
            labelRectTransform.anchoredPosition = new Vector2(viewPoint.x * labelCanvasRect.width, viewPoint.y * labelCanvasRect.height) + labelInfo.DeltaPixel;

            AdjustLabels(labelInfo, labelRectTransform, viewPoint, i);
        }
    }
    private void AdjustLabels(LabelInfo labelInfo, RectTransform labelRectTransform, Vector3 viewPoint, int i)
    {
        if (!labelInfo.NeedCollisionAvoidance)
        {
            return;
        }

        if ((viewPoint.x < 0.0f || 1.0f < viewPoint.x) && labelInfo.OutOfScreenObject != null)
        {
            labelInfo.LabelObject.SetActive(false);
            labelInfo.OutOfScreenObject.SetActive(true);
            AdjustOutOfScreenlabelPos(labelInfo, viewPoint);
        }
        else
        {
            labelInfo.LabelObject.SetActive(true);
            if (labelInfo.OutOfScreenObject != null)
            {
                labelInfo.OutOfScreenObject.SetActive(false);
            }
            AdjustLabelPos(labelInfo, labelRectTransform, i);
        }
    }

    /// <summary>
    /// Pins the indicator to the nearer side edge, 40 pixels inside it, and mirrors it about Y on
    /// the left side. For example, x = -0.3 and y = 0.5 on a 1920×1080 canvas put it at (40, 540)
    /// plus DeltaPixel.
    /// </summary>
    private void AdjustOutOfScreenlabelPos(LabelInfo labelInfo, Vector3 viewPoint)
    {
        Rect labelCanvasRect = gameObject.GetComponent<RectTransform>().rect;

        Vector3 newViewpoint = new Vector3(Mathf.Clamp01(viewPoint.x), Mathf.Clamp01(viewPoint.y), viewPoint.z);
        RectTransform rectTransform = labelInfo.OutOfScreenObject.GetComponent<RectTransform>();

        float x = -40f;
        if (viewPoint.x < 0)
        {
            x = 40f;
            rectTransform.rotation = Quaternion.Euler(new Vector3(0, 180, 0));
        }
        else
        {
            rectTransform.rotation = Quaternion.Euler(new Vector3(0, 0, 0));
        }
        rectTransform.anchoredPosition =
            new Vector2(newViewpoint.x * labelCanvasRect.width + x, newViewpoint.y * labelCanvasRect.height) + labelInfo.DeltaPixel;
    }

    private void AdjustLabelPos(LabelInfo labelInfo, RectTransform labelRectTransform, int i)
    {
        Vector2 pos1 = labelRectTransform.anchoredPosition;
        for (int j = i + 1; j < labels.Count; ++j)
        {
            RectTransform otherLabelRectTransform = labels[j].LabelObject.GetComponent<RectTransform>();
            Vector2 pos2 = otherLabelRectTransform.anchoredPosition;

            float sqrDistance = (pos1 - pos2).sqrMagnitude;
            // A hit is judged by this label's CollisionRadius alone, and d2 pushes the pair
            // sideways until they are exactly twice that radius apart. With radius 100, pos1 (0,
            // 0) and pos2 (60, 0), d = 100 and d2 = 70, so they move to -70 and 130, which is 200
            // apart.
            if (sqrDistance < Mathf.Pow(labelInfo.CollisionRadius, 2))
            {
                float d = Mathf.Sqrt(Mathf.Pow(labelInfo.CollisionRadius, 2) - Mathf.Pow((pos1.y - pos2.y) / 2.0f, 2));
                float d2 = d - Mathf.Abs((pos2.x - pos1.x) / 2.0f);
                float sign = pos1.x < pos2.x ? -1.0f : 1.0f;
                // A partner that also avoids collisions takes half of the push; otherwise this
                // label alone moves the full 2·d2.
                if (labels[j].NeedCollisionAvoidance)
                {
                    labelRectTransform.anchoredPosition = new Vector2(pos1.x + d2 * sign, pos1.y);
                    otherLabelRectTransform.anchoredPosition = new Vector2(pos2.x - d2 * sign, pos2.y);
                }
                else
                {
                    labelRectTransform.anchoredPosition = new Vector2(pos1.x + d2 * sign * 2.0f, pos1.y);
                }
            }
        }
    }

    public void AddLabel(GameObject labelObject, GameObject followedObject, Vector3 deltaPos, Vector2 deltaPixel
        , bool isKeepInScreen, bool needCollisionAvoidance, float collisionRadius, GameObject outOfScreenObject)
    {
        labels.Add(new LabelInfo
        {
            LabelObject = labelObject,
            FollowedObject = followedObject,
            DeltaPos = deltaPos,
            DeltaPixel = deltaPixel,
            IsKeepInScreen = isKeepInScreen,
            NeedCollisionAvoidance = needCollisionAvoidance,
            CollisionRadius = collisionRadius,
            OutOfScreenObject = outOfScreenObject
        });
    }

    public void RemoveLabel(GameObject labelObject)
    {
        // Walks backwards so that RemoveAt skips nothing, and removes every entry that uses this
        // label object.
        for (int i = labels.Count - 1; i >= 0; --i)
        {
            if (labels[i].LabelObject == labelObject)
            {
                labelObject.SetActive(false);
                labels.RemoveAt(i);
            }
        }
    }

    public void RemoveAllLabel(GameObject followedObject)
    {
        for (int i = labels.Count - 1; i >= 0; --i)
        {
            if (labels[i].FollowedObject == followedObject)
            {
                labels[i].LabelObject.SetActive(false);
                labels.RemoveAt(i);
            }
        }
    }
}

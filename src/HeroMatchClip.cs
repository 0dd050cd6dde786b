/*
 * Describes a serializable scripted match clip: a camera action with timed field-of-view changes,
 * a ball action and start position, and per-player actions whose triggers and events use
 * normalized times.
 */
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public struct HeroMatchClip
{
  [System.Serializable]
  public struct HeroMatchEvent
  {
    public int eventType;
    public float normalizedTime;
  }

  [System.Serializable]
  public struct HeroMatchPlayerClip
  {
    public string action;
    public Vector3 position;
    /// <summary>
    /// Fully qualified because this struct lies outside the ActionLayer namespace.
    /// </summary>
    public ActionLayer.ManualOperateType manualOperateType;
    public float triggerNormalizedTime;
    public List<HeroMatchEvent> eventList;
  }

  [System.Serializable]
  public struct HeroMatchFov
  {
    public float triggerNormalizedTime;
    public float fov;
  }
  public string cameraAction;
  public List<HeroMatchFov> fovList;
  public string ballAction;
  public Vector3 ballPosition;
  public HeroMatchPlayerClip[] playerActions;
}

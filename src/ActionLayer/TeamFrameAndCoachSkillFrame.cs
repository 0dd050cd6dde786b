/*
 * Defines time-stamped frame records for team progress and for coach skill use.
 */
using UnityEngine;
using System;

  namespace ActionLayer
  {
    [Serializable]
    public struct TeamFrame
      {
        public float Time; //走到哪一帧了
        public bool IsManualOperateEnded;
      }

    public struct CoachSkillFrame
    {
      public float Time;      //这一帧时间
      public int CoachSkillId; //技能ID
    }

  }

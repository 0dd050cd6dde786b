/*
 * Base for the upper-body handlers: it keeps the player id, transform and animator passed in by a
 * subclass, and a work status that starts at Stop; IsWorking is true for both OnGoing and Suspend.
 */
using UnityEngine;

namespace ActionLayer
{
    public abstract class PlayerUpperBodyBaseHandler
    {
        protected int id;
        protected Animator anim;
        protected Transform transform;
        protected WorkStatus workStatus;

        protected PlayerUpperBodyBaseHandler(int _id, Transform _tran, Animator _anim)
        {
            id = _id;
            transform = _tran;
            anim = _anim;
            workStatus = WorkStatus.Stop;
        }

        internal bool IsWorking()
        {
            return workStatus != WorkStatus.Stop;
        }

        public enum WorkStatus { Stop, OnGoing, Suspend }
    }
}

/*
 * Holds where an automatic action should go: a position, plus the target's id when one is given;
 * the position-only constructor leaves the id at 0.
 */
using UnityEngine;

namespace RoleAutoAction
{
    public class AutoTarget
    {
        public int targetUUID;
        public Vector3 targetPos = Vector3.zero;

        public AutoTarget(int _targetUUID, Vector3 _targetPos)
        {
            this.targetUUID = _targetUUID;
            this.targetPos = _targetPos;
        }

        public AutoTarget(Vector3 _targetPos)
        {
            this.targetPos = _targetPos;
        }
    }
}

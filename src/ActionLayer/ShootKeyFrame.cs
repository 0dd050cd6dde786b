/*
 * Plain record of a shot's time and of the ball and player positions at that moment, with a
 * ToString listing all three.
 */
using Valvalor.LuaLib;
using UnityEngine;

namespace ActionLayer
{
    public struct ShootKeyFrame
    {
        public float time;
        public Vector3 ballPosition;
        public Vector3 playerPosition;

        public override string ToString()
        {
            return string.Format("[ time: {0}, ball position on shoot: {1}, player position on shoot: {2} ]", time, ballPosition, playerPosition);
        }
    }
}

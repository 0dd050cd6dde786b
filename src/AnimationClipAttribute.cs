/*
 * Serializable per-clip frame record whose properties turn the frame counts into fractions of
 * totalFrame for the ball-contact window and the transition start, and into seconds through
 * Constants.FramePerSecond.
 */
using UnityEngine;

[System.Serializable]
public struct AnimationClipAttribute
{
    public int nameHash;
    public string name;
    public int firstTouchBallFrame;  // 碰到球的开始帧
    public int lastTouchBallFrame;  // 碰到球的结束帧
    public int totalFrame;  // 动画clip的总帧数
    public int transitionFrameCount; // 通过程序添加的动画过渡帧数
    
    public float firstTouchBallNormalizedTime
    {
        get {
            // E.g. frame 10 of a 40-frame clip gives 0.25; a frame of 0 or less gives 0.
            if (firstTouchBallFrame > 0)
                return (float)firstTouchBallFrame / (float)totalFrame;
            else
                return 0;
        }
    }

    public float lastTouchBallNormalizedTime
    {
        get {
            if (lastTouchBallFrame > 0)
            {
                // When contact ends exactly where the added transition frames begin, one frame is
                // taken off: last 30, transition 10, total 40 gives 29/40 = 0.725, otherwise 30/40
                // = 0.75.
                if (lastTouchBallFrame + transitionFrameCount == totalFrame)
                    return (float)(lastTouchBallFrame - 1) / (float)totalFrame;
                else
                    return (float)lastTouchBallFrame / (float)totalFrame;
            }
            else
                return 0;
        }
    }

    public float transitionPercent
    {
        get {
            // Transition start as a fraction of the clip: 10 transition frames out of 40 gives
            // 0.75.
            return 1.0f - (float)transitionFrameCount / (float)totalFrame;
        }
    }

    public float transitionDuration
    {
        get {
            return 6.0f / (float)totalFrame;
        }
    }

    public float totalTime
    {
        get {
            return (float)totalFrame / Constants.FramePerSecond;
        }
    }

    public bool isWithBallClip
    {
        get {
            return firstTouchBallFrame > 0 && lastTouchBallFrame > 0 && totalFrame > 0;   
        }
    }

    public override string ToString()
    {
        return string.Format("Name: {0},\t first touch ball frame: {1},\t last touch ball frame: {2},\t total frame: {3},\t transition frame: {4}", name, firstTouchBallFrame, lastTouchBallFrame, totalFrame, transitionFrameCount);
    }

}

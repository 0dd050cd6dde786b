/*
 * Turns a finger swipe that starts on the ball and ends on the goal plane into a curved shot.
 * Finger detector events feed canvas-space points into a PathRenderer. Each move is checked for
 * winding, self-intersection and direction, and the release is checked for length and a goal-plane
 * hit. A valid release runs RefinePath, which picks the curve side and bend angle, then
 * PrepareShootInitializer, which rebuilds that curve on the ground as a quadratic Bezier start,
 * control and end point. Swipe duration sets the speed and flight time, and the resulting
 * ShootPath is handed to Lua.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using ActionLayer;

[RequireComponent(typeof(FingerDownDetector))]
[RequireComponent(typeof(FingerMotionDetector))]
[RequireComponent(typeof(FingerUpDetector))]
[RequireComponent(typeof(ScreenRaycaster))]
public class GachaFingerTest : MonoBehaviour
{
    public bool touchable = false;

    public LineRenderer lineRenderer;
    public LineRenderer refinedLineRenderer;
    public LineRenderer debugLineRenderer;
    public Transform canvas; //画布根节点，用于屏幕像素坐标和画布设计分辨率坐标的转换
    public float MaxAlpha = 10f;
    public Transform ball;
    public Transform goal;
    public CapsUnityLuaBehav luaComp;

    /// <summary>
    /// The raw path holds the live finger trail in canvas units. The refined and debug paths draw
    /// through their own line renderers.
    /// </summary>
    private PathRenderer rawPath;
    private PathRenderer refinedPath;
    private PathRenderer debugPath;

    private float goalHeight = 2.3f;
    private float goalWidth = 7.2f;
    /// <summary>
    /// Only the two lower goal corners are used. They are projected to the canvas to aim the valid
    /// swipe sector.
    /// </summary>
    private Vector3 goalLowerLeftCorner = new Vector3(3.6f, 0, -55); //y轴为0,z轴-55
    private Vector3 goalLowerRightCorner = new Vector3(-3.6f, 0, -55);

    private Vector3 ScreenStartPoint;    //屏幕坐标，画布位置，角色的脚印屏幕坐标
    private Vector3 ScreenControlPoint;  //屏幕坐标，画布位置
    private Vector3 ScreenEndPoint;      //屏幕坐标，画布位置
    /// <summary>
    /// RefinePath writes alpha, beta and isLeft, and PrepareShootInitializer reuses them, so the
    /// two must run in that order.
    /// </summary>
    private float alpha;
    private float beta;
    private bool isLeft;
    private float touchStartTime;

    /// <summary>
    /// PrepareShootInitializer fills this, and OnShootEnd hands it to Lua.
    /// </summary>
    private ActionLayer.ShootPath shootPath;

    /// <summary>
    /// This is true only while the current touch began on the ball and every check so far has
    /// passed.
    /// </summary>
    private bool isValidTouch = false;

    public GameObject effectShoot;
    public GameObject effectShootArea;
    public GameObject effectShootSelect;

    /// <summary>
    /// Re-aims the guide at the goal once per frame and stops by itself once the guide is
    /// deactivated.
    /// </summary>
    private IEnumerator FixedUpdateEffect()
    {
        while (effectShootArea.activeSelf)
        {
            effectShootArea.transform.LookAt(goal);
            yield return new WaitForEndOfFrame();
        }
    }

    public void RemovePath()
    {
        // The coroutine is started on GameHub's instance, so the delayed clear keeps running even
        // if this component's object is disabled.
        GameHub.GetInstance().StartCoroutine(RemovePathImpl());
    }

    public void InitBallEffect()
    {
        HideShootBallEffect();
        HideShootSelectEffect();
        HideBallGuide();
    }

    public void ShowShootBallEffect()
    {
        //射出球的特效放在球和入球点的中间
        float rate = 0.5f;
        float x = ball.position.x;
        float y = ball.position.y;
        float z = ball.position.z;
        // With rate 0.5 this is the midpoint between the ball and (0, y, -55). For example, a ball
        // at (4, 0, -15) puts the effect at (2, 0, -35).
        effectShoot.transform.position = new Vector3(x * (1 - rate), y, z * (1 - rate) - 55f * rate);
        effectShoot.SetActive(true);
    }

    public void HideShootBallEffect()
    {
        effectShoot.SetActive(false);
    }

    public void ShowBallGuide()
    {
        effectShootArea.SetActive(true);
        effectShootArea.transform.position = ball.transform.position;
        effectShootArea.transform.LookAt(goal.transform);
        StartCoroutine(FixedUpdateEffect());
    }

    public void HideBallGuide()
    {
        effectShootArea.SetActive(false);
    }

    public void ShowShootSelectEffect()
    {
        effectShootSelect.SetActive(true);
    }

    public void HideShootSelectEffect()
    {
        effectShootSelect.SetActive(false);
    }

    public void EnableTouch()
    {
        touchable = true;
    }

    public void DisableTouch()
    {
        touchable = false;
    }

    // Use this for initialization
    void Start()
    {
        // The paths must exist before the detector handlers are subscribed, because every handler
        // writes to rawPath.
        rawPath = new PathRenderer(lineRenderer, canvas);
        refinedPath = new PathRenderer(refinedLineRenderer, canvas);
        debugPath = new PathRenderer(debugLineRenderer, canvas);

        gameObject.GetComponent<FingerDownDetector>().OnFingerDown += OnFingerDown;
        gameObject.GetComponent<FingerMotionDetector>().OnFingerMove += OnFingerMove;
        gameObject.GetComponent<FingerUpDetector>().OnFingerUp += OnFingerUp;
    }

    Vector2 ScreenPointToCanvasPoint(Vector2 screenPos)
    {
        RectTransform canvasRect = canvas.GetComponent<RectTransform>();
        // Pixels are scaled by canvas size over camera pixel size. On a 1334 by 750 canvas shown
        // at 2668 by 1500 pixels, pixel (1000, 600) maps to (500, 300).
        Vector2 canvasPos =  new Vector2(screenPos.x / Camera.main.pixelWidth * canvasRect.rect.width, screenPos.y / Camera.main.pixelHeight * canvasRect.rect.height);
        return canvasPos;
    }

    Vector2 CanvasPointToScreenPoint(Vector2 canvasPos)
    {
        RectTransform canvasRect = canvas.GetComponent<RectTransform>();
        // This is the exact inverse of ScreenPointToCanvasPoint.
        Vector2 screenPos = new Vector2(canvasPos.x * Camera.main.pixelWidth / canvasRect.rect.width, canvasPos.y * Camera.main.pixelHeight/ canvasRect.rect.height);
        return screenPos;
    }

    private void OnFingerDown(FingerDownEvent e)
    {
        if (touchable)
        {
            rawPath.Reset();

            Vector2 fingerPos = ScreenPointToCanvasPoint(e.Finger.Position);

            //射线检测是不是点中了球
            RaycastHit hit;
            Ray ray = Camera.main.ScreenPointToRay(e.Finger.Position);
            int mask = LayerMask.GetMask("Ball");
            // The hit must match both the Ball layer mask and the object name Ball for the touch
            // to count.
            if (Physics.Raycast(ray, out hit, Mathf.Infinity, mask) && hit.collider.gameObject.name == "Ball")
            {
                isValidTouch = true;
                rawPath.AddPoint(fingerPos);
                rawPath.UpdateLines();
                // The ball's own canvas position, not the finger point, is the apex of the sector
                // checked while the finger moves.
                ScreenStartPoint = ScreenPointToCanvasPoint(Camera.main.WorldToScreenPoint(ball.position));
                touchStartTime = Time.unscaledTime;
                ShowShootSelectEffect();
            }
            else
            {
                isValidTouch = false;
            }
        }
    }

    private void OnFingerMove(FingerMotionEvent e)
    {
        if (touchable && isValidTouch) 
        {
            Vector2 fingerPos = ScreenPointToCanvasPoint(e.Finger.Position);

            rawPath.AddPoint(fingerPos);
            rawPath.UpdateLines();

            // Any failed check cancels the whole touch. Later moves and the release are then
            // ignored until a new touch lands on the ball.
            if (!TestValidPathOnFingerMove())
            {
                isValidTouch = false;
                rawPath.Reset();
                HideShootSelectEffect();
            }
        }
    }

    private void OnFingerUp(FingerUpEvent e)
    {
        if (touchable)
        {
            OnShootFingerUp(e);
        }
    }

    private void OnShootFingerUp(FingerUpEvent e)
    {
        if (isValidTouch)
        {
            Vector2 fingerPos = ScreenPointToCanvasPoint(e.Finger.Position);

            rawPath.AddPoint(fingerPos);
            rawPath.UpdateLines();

            //射线检测是不是射在门上
            Ray ray = Camera.main.ScreenPointToRay(e.Finger.Position);

            // TestTouchEnd must pass first, because it sets the ScreenStartPoint and
            // ScreenEndPoint that RefinePath reads.
            if (!TestTouchEnd(ray))
            {
                isValidTouch = false;
                rawPath.Reset();
                HideShootSelectEffect();
            }
            else
            {
                // RefinePath sets alpha, beta and isLeft before PrepareShootInitializer uses them.
                RefinePath();

                float touchDuration = Time.unscaledTime - touchStartTime;
                PrepareShootInitializer();

                float th1 = 0.25f;
                float th2 = 1.0f;

                // Durations are clamped to 0.25 to 1 s and mapped to 0 to 1, so quicker swipes
                // shoot faster. For example, 0.625 s gives r = 0.5 and a speed of 35, while
                // anything under 0.25 s gives 40.
                float r = (Mathf.Clamp(touchDuration, th1, th2) - th1) / (th2 - th1);

                float minSpeed = 30f;
                float maxSpeed = 40f;

                float speed =  Mathf.Lerp(maxSpeed, minSpeed, r);
           
                // Flight time is the ground-projected distance from start to end divided by the
                // speed. For example, 21 units at speed 35 gives 0.6 s.
                shootPath.flyDuration = (shootPath.endPosition - shootPath.startPosition).GetProjectOnGround().magnitude/ speed;

                rawPath.Reset();
                HideShootSelectEffect();
                HideBallGuide();
                ShowShootBallEffect();

                OnShootEnd(shootPath);
            }
        }
    }

    protected virtual void OnShootEnd(ActionLayer.ShootPath shootPath)
    {
        // The ShootPath is passed to the Lua function OnShootEndCallback. Subclasses may override
        // this hand-off.
        luaComp.CallLuaFunc("OnShootEndCallback", shootPath);
    }

    private bool TestValidPathOnFingerMove()
    {
        // A trail that winds through a full turn or more is rejected.
        if (Mathf.Abs(rawPath.AccumulatedAngle) >= 2.0f * Mathf.PI)
        {
            Debug.Log("Path accumulated angle too large");
            return false;
        }
        if (rawPath.IsSelfIntersect)
        {
            Debug.Log("Path is self intersect");
            return false;
        }

        Vector3 goalLowerLeftCornerCanvasPos = ScreenPointToCanvasPoint(Camera.main.WorldToScreenPoint(goalLowerLeftCorner));
        Vector3 goalLowerRightCornerCanvasPos = ScreenPointToCanvasPoint(Camera.main.WorldToScreenPoint(goalLowerRightCorner));

        // The directions from the ball to the two goal corners bound the allowed swipe sector.
        // Each is then turned 45 degrees, in opposite directions.
        Vector2 vl = goalLowerLeftCornerCanvasPos - ScreenStartPoint;
        Vector2 vr = goalLowerRightCornerCanvasPos - ScreenStartPoint;

        //扩大射界范围
        vl = GeometryUtil.RotateLeft(vl, Mathf.Deg2Rad * 45);
        vr = GeometryUtil.RotateLeft(vr, -Mathf.Deg2Rad * 45);

        // The overall swipe direction runs from the first trail point to the latest one.
        Vector2 v = rawPath.Points[rawPath.Points.Count - 1] - rawPath.Points[0];

        RectTransform canvasRect = canvas.GetComponent<RectTransform>();
        float minScreenSize = Mathf.Min(canvasRect.rect.width, canvasRect.rect.height);

        // The direction is not judged until the trail spans 20% of the smaller canvas side. For
        // example, a trail under 200 units on a 1000 unit tall canvas passes.
        if (v.magnitude / minScreenSize < 0.2f)
        {
            return true;
        }

        //射界在屏幕下方,此时v在vr,vl中间
        if (GeometryUtil.Cross(vl, vr) <= 0)
        {
            // When the sector opens downward on screen, v must lie strictly between vl and vr,
            // judged by the signs of both cross products.
            bool b1 = GeometryUtil.Cross(v, vl) > 0;
            bool b2 = GeometryUtil.Cross(vr, v) > 0;

            if (!(b1 && b2))
            {
                Debug.Log("Path is not in valid range");
                return false;
            }
        }
        else
        {
            //射界在屏幕上方
            bool b1 = GeometryUtil.Cross(v, vl) < 0;
            // In the other case, the swipe is rejected only when both cross products place it
            // outside the sector.
            bool b2 = GeometryUtil.Cross(vr, v) < 0;

            if (b1 && b2)
            {
                Debug.Log("Path is not in valid range");
                return false;
            }
        }
       
        return true;
    }

    private bool TestTouchEnd(Ray ray)
    {
        RectTransform canvasRect = canvas.GetComponent<RectTransform>();
        float minScreenSize = Mathf.Min(canvasRect.rect.width, canvasRect.rect.height);

        if (rawPath.Points.Count < 2)
        {
            Debug.Log("Raw path points count < 2");
            return false;
        }

        // Both end points are overwritten here for RefinePath. The start becomes the first trail
        // point rather than the ball position set at touch-down.
        ScreenStartPoint = rawPath.Points[0];
        ScreenEndPoint = rawPath.Points[rawPath.Points.Count - 1];

        // Shots shorter than 20% of the smaller canvas side are rejected, e.g. under 150 units on a
        // 750 unit tall canvas.
        if ((ScreenStartPoint - ScreenEndPoint).magnitude / minScreenSize < 0.2f) 
        {
            Debug.Log("Raw path length too short " + (ScreenStartPoint - ScreenEndPoint).magnitude);
            return false;
        }

        bool hitGoal = false;

        RaycastHit[] hits;
        hits = Physics.RaycastAll(ray);

        // Only the first hit named GoalPlane is used. RaycastAll returns its hits in no guaranteed
        // order.
        foreach (RaycastHit hit in hits)
        {
            if (hit.collider.gameObject.name == "GoalPlane")
            {
                Vector3 cp = hit.point;
                // A hit below ground level is lifted to y = 0 before it is projected back to the
                // canvas as the shot's end.
                if (cp.y < 0)
                {
                    cp.y = 0;
                }

                ScreenEndPoint = ScreenPointToCanvasPoint(Camera.main.WorldToScreenPoint(cp));
                hitGoal = true;
                break;
            }
        }

        if (!hitGoal)
        {
            Debug.Log("Path end point not in goal plane");
            return false;
        }

        return true;
    }

    /// <summary>
    /// Solves the triangle S, E, C by the law of sines, with angle alpha at S and beta at E. It
    /// then turns the unit S-to-E vector by alpha to find C, using only x and y. With alpha = beta
    /// = 10 degrees and |SE| = 100, gamma is 160 degrees and |SC| = 100 sin 10 / sin 160, about
    /// 50.8.
    /// </summary>
    private Vector3 CalcControlPoint(Vector3 S, Vector3 E, float alpha, float beta, bool isLeft)
    {

        float gamma = Mathf.PI - alpha - beta;
        float sinGamma = Mathf.Sin(gamma);
        Vector3 ST = E - S;
        float CS = Mathf.Sin(beta) * ST.magnitude / sinGamma;

        Vector3 unitST = ST.normalized;
        if (!isLeft)
        {
            // Flipping alpha puts the control point on the other side of the line from S to E.
            alpha = -alpha;
        }
        float sinAlpha = Mathf.Sin(alpha);
        float cosAlpha = Mathf.Cos(alpha);
        // This rotates the vector clockwise by a positive alpha in x-right, y-up axes.
        Vector3 unitSC = new Vector3(unitST.x * cosAlpha + unitST.y * sinAlpha, -unitST.x * sinAlpha + unitST.y * cosAlpha);

        Vector3 SC = unitSC * CS;
        Vector3 C = S + SC;
        return C;
    }

    /// <summary>
    /// Bends the straight shot by the angle between the ball-to-end line and the swipe's early
    /// direction, capped at MaxAlpha degrees. Because alpha equals beta, C lies on the
    /// perpendicular bisector of S and E.
    /// </summary>
    private void RefinePath()
    {
        Vector3 p1 = ScreenStartPoint;
        // The point a fifth of the way through the trail gives its early direction, for example
        // index 4 of 20 points.
        Vector3 p2 = rawPath.Points[rawPath.Points.Count / 5];
        Vector3 rawPathDir = (p2 - p1).normalized;
        Vector3 p3 = ScreenEndPoint;

        //射界左右
        isLeft = GeometryUtil.Cross3(p1, p2, p3) > 0;

        //起始点是球的位置
        Vector2 ball2DScreenPos = ScreenPointToCanvasPoint(Camera.main.WorldToScreenPoint(ball.position));
        // The side is judged from the finger's own start, and only after that is the start swapped
        // for the ball.
        p1 = ball2DScreenPos;


        Vector3 S = p1;
        Vector3 E = p3;

        Vector3 V = E - S;

        float angle = Vector2.Angle(V, rawPathDir);

        // Vector2.Angle returns unsigned degrees, so the curve's side comes only from isLeft.
        float alpha1 = Mathf.Min(angle, MaxAlpha);
        float beta1 = alpha1;

        alpha1 = Mathf.Deg2Rad * alpha1;
        beta1 = Mathf.Deg2Rad * beta1;

        ScreenControlPoint = CalcControlPoint(S, E, alpha1, beta1, isLeft);
        alpha = alpha1;
        beta = beta1;
    }

    /// <summary>
    /// Samples the canvas quadratic Bezier (start, control, end) at 101 evenly spaced t values into
    /// refinedPath.
    /// </summary>
    private void DrawRefinedPath()
    {
        refinedPath.Reset();

        for (int i = 0; i <= 100; ++i)
        {
            float t = (float)i / 100;
            float t1 = 1 - t;

            Vector3 screenPoint = t1 * t1 * ScreenStartPoint + 2 * t1 * t * ScreenControlPoint + t * t * ScreenEndPoint;
 
            refinedPath.AddPoint(screenPoint);
        }

        refinedPath.UpdateLines();
    }

    //【【执行射门】】（1）
    private void PrepareShootInitializer()
    {
        // World x and z become 2D x and y, so CalcControlPoint works unchanged on the ground
        // plane.
        Vector3 S = new Vector3(ball.position.x, ball.position.z, 0); //射门起点在2D坐标上的位置
        Vector3 E = Vector3.zero;

        Vector3 endP = Vector3.zero;
       
        //射线检测是射在门的地面还是球上
        Ray ray = Camera.main.ScreenPointToRay(CanvasPointToScreenPoint(ScreenEndPoint));

        RaycastHit[] hits;
        hits = Physics.RaycastAll(ray);

        // If no GoalPlane is hit, endP and E stay at the origin. If there are several hits, the
        // last one wins.
        foreach (RaycastHit hit in hits)
        {
            if (hit.collider.gameObject.name == "GoalPlane")
            {
                endP = ActionUtils.AdjustGoalEndPosition(hit.point);

                E = new Vector3(endP.x, endP.z, 0); //射门终点在2D坐标上的位置
            }
        }

        // The angles and side found on the canvas are reused, now applied to the ground-plane
        // triangle.
        Vector3 C = CalcControlPoint(S, E, alpha, beta, isLeft); //控制点

        shootPath.startPosition = ball.position;
        shootPath.endPosition = endP;
        // 2D y maps back to world z, and the control point is placed on the ground.
        shootPath.controlPoint = new Vector3(C.x, 0, C.y);
        shootPath.ProjectedStartPoint = new Vector3(S.x, 0, S.y);
        shootPath.ProjectedEndPoint = new Vector3(E.x, 0, E.y);
    }

    /// <summary>
    /// Draws the ground-plane curve through the camera as a screen-space Bezier with 101 samples.
    /// </summary>
    private void DrawShootInitializer()
    {
        refinedPath.Reset();

        Vector3 ScreenP0 = Camera.main.WorldToScreenPoint(shootPath.startPosition.GetProjectOnGround());
        Vector3 ScreenP1 = Camera.main.WorldToScreenPoint(shootPath.endPosition.GetProjectOnGround());
        Vector3 ScreenP2 = Camera.main.WorldToScreenPoint(shootPath.controlPoint);

        for (int i = 0; i <= 100; ++i)
        {
            float t = (float)i / 100;
            float t1 = 1 - t;

            Vector3 screenPoint = t1 * t1 * ScreenP0 + 2 * t1 * t * ScreenP2 + t * t * ScreenP1;

            refinedPath.AddPoint(screenPoint);
        }

        refinedPath.UpdateLines();
    }

    private IEnumerator RemovePathImpl()
    {
        // WaitForSeconds uses scaled time, so the clear waits one game second.
        yield return new WaitForSeconds(1.0f);

        if (rawPath != null)
        {
            rawPath.Reset();
        }
    }

    public Vector2 GetBallPosOnCanvas()
    {
        return ScreenPointToCanvasPoint(Camera.main.WorldToScreenPoint(ball.position));
    }
}

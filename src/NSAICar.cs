/*
 * Drives a computer-controlled kart along a graph of NSCheckPoint nodes by feeding steering,
 * throttle, drift and handbrake commands to the sibling KartControl every frame. The car aims at
 * the closest point on the next checkpoint's line. When it passes through that checkpoint's
 * trigger, it takes the checkpoint's speed as its target and remembers the last real checkpoint as
 * its respawn spot. A timer that restarts at each checkpoint triggers a respawn when the car goes
 * too long without reaching one, then holds the car briefly before driving again. A speed scale
 * lowers both the target speed and the timer's rate, and gliding pauses the timer.
 */
using System;

using UnityEngine;

public class NSAICar : KartMonoBehaviour
{
    public float distanceToWay = 4;
    public int laps = 1;
    public float minSteerAngle = 5;
    public float minDriftAngle = 45;
    public float timeToRespawn = 12;
    public float maxFreezeTime = 1f;
    public bool useAvoidObstacles = true;

    public float sleepSpeed = 0.5f;

    /// <summary>
    /// Intro, Countdown and Reset give the car no driving commands in Update; Idle is handled the
    /// same as Driving.
    /// </summary>
    private enum CarStatus
    {
        Idle,
        Intro,
        Countdown,
        Driving,
        Drift,
        Respawn,
        Reset,
    }

    private Transform theTransform = null;
    private NSCheckPoint nextCkPoint = null;
    private NSCheckPoint curRspCkPoint = null;
    private float curRespawnTime = 0;
    private KartControl kartControl = null;
    private KartEffect kartEffect = null;
    private CarStatus curStatus = CarStatus.Idle;

    public float useItemProp;
    public float useItemInterval;
    private float lastUseItemTime;
    private float freezeTime = 0;
    private bool mIsGliding;
    
    /// <summary>
    /// 真实的最大速度...
    /// </summary>
    public float realMaxAISpeed = 15;
    /// <summary>
    /// 当前的最大速度限制，基于速度伸缩比率获得。
    /// </summary>
    private float maxAISpeed = 15.0f;
    /// <summary>
    /// 速度伸缩
    /// </summary>
    private float mSpeedScale = 1.0f;
    /// <summary>
    /// 速度伸缩最低值为 0.2。
    /// </summary>
	public float minSpeedScale = 0.2f;

    protected override void Awake()
    {
        base.Awake();
    }

    void Start()
    {
        // The route head from NSRouteManager serves as both the first target and the first respawn
        // point. onGlide is subscribed here and removed again in OnDestroy.
        maxAISpeed = realMaxAISpeed * mSpeedScale;
        theTransform = transform;
        nextCkPoint = NSRouteManager.Instance.TrackCheckPoint;
        curRspCkPoint = nextCkPoint;
        kartControl = GetComponent<KartControl>();

        mEventDispatcher.evtOnGlide += onGlide;

        kartEffect = GetComponent<KartEffect>();
    }

    void OnDestroy()
    {
        mEventDispatcher.evtOnGlide -= onGlide;
    }
	
    void Update()
    {
        switch (curStatus)
        {
            case CarStatus.Idle:
            case CarStatus.Driving:
            case CarStatus.Drift:
                move();
                checkRespawn();
                break;
            case CarStatus.Respawn:
                // After a respawn the car stays frozen for maxFreezeTime seconds, then goes
                // forward and returns to Driving.
                freezeTime += Time.deltaTime;
                if (freezeTime > maxFreezeTime)
                {
                    freezeTime = 0;
                    kartControl.GoForward();
                    curStatus = CarStatus.Driving;
                }
                break;
            case CarStatus.Reset:
                break;
            default:
                break;
        }

        // Runs in every state. Once per useItemInterval seconds it rolls Random.value against
        // useItemProp, so 0.3 gives about a 30% chance per interval, and it restarts the interval
        // whether or not an item was used.
        if (Time.time - lastUseItemTime >= useItemInterval)
        {
            if (UnityEngine.Random.value < useItemProp)
            {
                kartEffect.UseItem();
            }
            lastUseItemTime = Time.time;
        }
    }

    /// <summary>
    /// 设置速度基础伸缩比
    /// </summary>
    /// <param name="scale"></param>
    public void setSpeedScale(float scale)
    {
        // Scales below minSpeedScale are raised to it. For example, 0.1 becomes 0.2, and with
        // realMaxAISpeed 15, maxAISpeed becomes 3. The scale also slows the respawn timer in
        // checkRespawn.
        mSpeedScale = scale;
        if(mSpeedScale < minSpeedScale)
        {
            mSpeedScale = minSpeedScale;
        }
        maxAISpeed = realMaxAISpeed * mSpeedScale;
    }

    /// <summary>
    /// 到达检查点后，切换到下一个检查点...
    /// </summary>
    /// <param name="other"></param>
    void OnTriggerEnter(Collider other)
    {
        // Only colliders on layer 30 count, and only the checkpoint currently targeted, so passing
        // other checkpoints out of order doesn't advance the route.
        if (other.gameObject.layer != 30)
        {
            return;
        }

        if (null == nextCkPoint || nextCkPoint.gameObject != other.gameObject)
        {
            return;
        }

        // isUnreal checkpoints are still passed through, but they never become the respawn point.
        if(!nextCkPoint.isUnreal)
        {
            curRspCkPoint = nextCkPoint;
        }
        curRespawnTime = 0;
        // The checkpoint's speed becomes the new unscaled target, so each section of track can set
        // its own speed.
        realMaxAISpeed = nextCkPoint.speed;
        maxAISpeed = realMaxAISpeed * mSpeedScale;
        nextCkPoint = getNextCheckPoint(nextCkPoint);
    }

    void move()
    {
        Vector3 relativeVector = Vector3.zero;
        Vector3 closest = Vector3.zero;

        float newSteer = 0.0f;

        if (null == kartControl || null == nextCkPoint)
        {
            return;
        }

        // When the side rays hit something, steering for that frame comes from avoidObstacles, and
        // route following is skipped entirely, including throttle, drift and handbrake.
        if (useAvoidObstacles && avoidObstacles())
        {
            return;
        }

        // The steering angle is the bearing of the closest point on the checkpoint line in the
        // kart's local frame. A point at local (1, 0, 1) gives atan2(1, 1) = 45 degrees to the
        // right; a point straight ahead gives 0.
        closest = NSRouteHelper.getClosestDotAtLine(theTransform.position, nextCkPoint.LineStart, nextCkPoint.LineEnd);

        relativeVector = theTransform.InverseTransformPoint(closest);

        newSteer = (Mathf.Atan2(relativeVector.x, relativeVector.z)) * Mathf.Rad2Deg;
        closestPos = closest;

        // The kart drifts only past minDriftAngle. With the default 45, the 45-degree example
        // above does not drift, because the test is strictly greater.
        if (Mathf.Abs(newSteer) > minDriftAngle)
        {
            kartControl.BeginDrift();
        }
        else
        {
            kartControl.StopDrift();
        }

        // The handbrake is held whenever vertical speed is above the target speed, so it acts as
        // the speed limiter.
        if (kartControl.getVerticalSpeed > maxAISpeed)
        {
            kartControl.BeginHandBrake();

        }
        else
        {
            kartControl.StopHandBrake();
        }
        
        // Angles within minSteerAngle are ignored. Larger ones are passed as multiples of it: 20
        // degrees with the default 5 gives an input of 4, and -10 gives -2.
        if (Mathf.Abs(newSteer) > minSteerAngle)
        {
            kartControl.TurnInput(newSteer / minSteerAngle);
        }
        else
        {
            kartControl.StopTurn();
        }

        // A target at or below sleepSpeed stops the throttle. For example, a checkpoint speed of 2
        // under a 0.2 scale gives 0.4, which is below the default 0.5, so the car stops going
        // forward.
        if (maxAISpeed > sleepSpeed)
        {
            kartControl.GoForward();
        }
        else
        {
            kartControl.StopGo();
        }
    }

    /// <summary>
    /// 绕障退让
    /// </summary>
    /// <returns></returns>
    bool avoidObstacles()
    {
        // Each side distance is the largest hit distance among that side's rays, or -1 when none
        // hit. With hits on both sides the car turns toward the side whose obstacle is farther;
        // with a hit on one side it turns away from that side. Returns true whenever it steered.
        float leftDis = getHitDistance(leftOff, Vector3.left);
        float rightDis = getHitDistance(rightOff, Vector3.right);

        if (leftDis > 0 && rightDis > 0)
        {
            if (leftDis > rightDis)
            {
                kartControl.TurnLeft();
            }
            else
            {
                kartControl.TurnRight();
            }
            return true;
        }
        else if (leftDis > 0)
        {
            kartControl.TurnRight();
            return true;
        }
        else if (rightDis > 0)
        {
            kartControl.TurnLeft();
            return true;
        }
        return false;
    }

    /// <summary>
    /// 检查卡车后复位
    /// </summary>
    void checkRespawn()
    {
        // While gliding, the respawn timer is paused, not reset.
        if(mIsGliding)
        {
            return;
        }

        // The timer advances more slowly at lower speed scales. A 0.5 scale needs twice the real
        // time, 24 seconds with the default 12, before a respawn.
        curRespawnTime += Time.deltaTime * mSpeedScale;
        if (curRespawnTime < timeToRespawn)
        {
            return;
        }
        startRespawn();
    }

    void startRespawn()
    {
        Vector3 curPos = Vector3.zero;
        Vector3 tForward = Vector3.forward;

        // The car is placed on the respawn checkpoint and faced toward the next point after it. If
        // that point has no successor, nothing moves and the timer isn't reset, so the attempt
        // repeats on the next frame.
        nextCkPoint = getNextCheckPoint(curRspCkPoint);
        if (null == nextCkPoint)
        {
            return;
        }

        curPos = curRspCkPoint.theTransform.position;
        tForward = nextCkPoint.theTransform.position - curPos;

        NSRouteController.doRespawn(rigidbody, curPos, tForward);

        Debug.Log("Respawn... name = " + nextCkPoint.name + ", position = " + nextCkPoint.theTransform.position);

        // Clears every held KartControl input, so none carries over into the frozen Respawn state.
        kartControl.StopGo();
        kartControl.StopTurn();
        kartControl.StopHandBrake();
        kartControl.StopDrift();
        curRespawnTime = 0;

        freezeTime = 0;
        curStatus = CarStatus.Respawn;

        // Listeners are notified only after the position has been reset.
        mEventDispatcher.evtAfterResetPosition();
    }
		
    /// <summary>
    /// 障碍预防
    /// </summary>
    /// <param name="off"></param>
    /// <param name="dir"></param>
    /// <returns></returns>
    float getHitDistance(Vector3 off, Vector3 dir)
    {
        int i;
        Vector3 startPos;
        Vector3 endPos;
        float maxDis = -1.0f;
        float tmpLineHitDis = 0.0f;
        // Casts number rays sideways along dir. The first starts at off, and each later one starts
        // space units further forward; each ray is size units long. All offsets are in the kart's
        // local frame and are converted to world space.
        for (i = 0; i < number; i++)
        {
            startPos = this.transform.TransformPoint(off + Vector3.forward * space * i);
            endPos = this.transform.TransformPoint(off + Vector3.forward * space * i + dir * size);
            tmpLineHitDis = rayTest(startPos, endPos);
            if (tmpLineHitDis > maxDis)
            {
                maxDis = tmpLineHitDis;
            }
        }
        return maxDis;
    }

    float rayTest(Vector3 start, Vector3 end)
    {
        RaycastHit rayHit;
        // Returns the distance from start to the first hit, or -1 when the segment is clear.
        if (Physics.Linecast(start, end, out rayHit))
        {
            return rayHit.distance;
        }
        return -1;
    }

    public void setIntro()
    {
        curStatus = CarStatus.Intro;
    }

    public void setCountdown()
    {
        curStatus = CarStatus.Countdown;
    }

    public void setDriving()
    {
        curStatus = CarStatus.Driving;
    }

    /// <summary>
    /// Follows next links until it reaches a point that is not a Helper. At a fork, one successor
    /// is picked at random; Random.Range with ints excludes the upper bound, so every index is
    /// possible. Returns null as soon as a point on the way has no successors.
    /// </summary>
    NSCheckPoint getNextCheckPoint(NSCheckPoint curPoint)
    {
        NSCheckPoint tmpCp = null;
        int tmpCount = 0;
        do
        {
            tmpCount = curPoint.nextCheckPoints.Count;
            if (tmpCount == 0)
            {
                return null;
            }
            else if (tmpCount == 1)
            {
                tmpCp = curPoint.nextCheckPoints[0];
            }
            else
            {
                tmpCp = curPoint.nextCheckPoints[UnityEngine.Random.Range(0, tmpCount)];
            }
            curPoint = tmpCp;

        }while (tmpCp.cpType == NSCheckPoint.CP_Type.Helper);

        return tmpCp;
    }

    /// <summary>
    /// Side-ray layout for getHitDistance: offsets in the kart's local space, ray count, forward
    /// spacing between rays, and ray length.
    /// </summary>
    public Color showClr = Color.red;
    public Vector3 forwardOff = Vector3.zero;
    public Vector3 leftOff = Vector3.zero;
    public Vector3 rightOff = Vector3.zero;
    public int number = 2;
    public float space = 1f;
    public float size = 1f;

    private Vector3 closestPos = Vector3.zero; //for debug

    private void onGlide(GameEvents.StatusNormal status)
    {
        // Tracks glide state from the kart's event dispatcher; statuses other than Begin and End
        // leave it unchanged.
        if(status == GameEvents.StatusNormal.Begin)
        {
            mIsGliding = true;
        }
        else if(status == GameEvents.StatusNormal.End)
        {
            mIsGliding = false;
        }
    }
}

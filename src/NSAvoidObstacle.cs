/*
 * Steers a kart away from nearby obstacles every frame, using the same side-ray test as NSAICar
 * and sending turn commands straight to the sibling KartControl. When neither side hits anything
 * it calls StopTurn, so it releases the steering every frame that no obstacle is seen.
 */
using UnityEngine;

public class NSAvoidObstacle : MonoBehaviour
{
    private NSAICar mCar;
    private KartControl mKtControl;

    public Color showClr = Color.red;
    public Vector3 forwardOff = Vector3.zero;
    public Vector3 leftOff = Vector3.zero;
    public Vector3 rightOff = Vector3.zero;
    public int number = 2;
    public float space = 1f;
    public float size = 1f;

    // Use this for initialization
	void Start ()
    {
        mKtControl = GetComponent<KartControl>();
        mCar = GetComponent<NSAICar>();
        if(null == mCar)
        {
            // Without an NSAICar on the same object the component turns itself off, so Update
            // never runs.
            this.enabled = false;
        }
	}
	
	// Update is called once per frame
	void Update ()
    {
        updateAvoid();
	}

    private void updateAvoid()
    {
        float leftDis = getHitDistance(leftOff, Vector3.left);
        float rightDis = getHitDistance(rightOff, Vector3.right);

        // If both sides are blocked, it turns toward the side with the farther hit; for example,
        // left 0.8 and right 0.3 turns left. If one side is blocked, it turns away from it. Each
        // decision is also written to the log every frame.
        if (leftDis > 0 && rightDis > 0)
        {
            if (leftDis > rightDis)
            {
                Debug.Log(this.name + "--TurnLeft");
                mKtControl.TurnLeft();
            }
            else
            {
                Debug.Log(this.name + "--TurnRight");
                mKtControl.TurnRight();
            }
        }
        else if (leftDis > 0)
        {
            Debug.Log(this.name+"--TurnRight");
            mKtControl.TurnRight();
        }
        else if (rightDis > 0)
        {
            Debug.Log(this.name + "--TurnLeft");
            mKtControl.TurnLeft();
        }
        else
        {
            Debug.Log(this.name + "--StopTurn");
            mKtControl.StopTurn();
        }
    }

    float getHitDistance(Vector3 off, Vector3 dir)
    {
        int i;
        Vector3 startPos;
        Vector3 endPos;
        float maxDis = -1.0f;
        float tmpLineHitDis = 0.0f;

        // With number 2 and space 1, rays start at off and at off plus one unit forward, each
        // reaching size units along dir. The largest hit distance wins, or -1 if no ray hits.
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
        if (Physics.Linecast(start, end, out rayHit))
        {
            return rayHit.distance;
        }
        return -1;
    }
}

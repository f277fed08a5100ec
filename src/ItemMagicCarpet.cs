/*
 * Carries a kart along the checkpoint route for a timed ride. Init finds the route segment the
 * kart is on, and each LateUpdate moves a trace point from checkpoint to checkpoint while the
 * kart's ground position follows it. The kart floats above that position, tilted by an up vector
 * blended between the two current checkpoints and turned toward the trace point. Once time is up
 * and the trace point reaches an ordinary checkpoint, it stops. When the carpet catches up, the
 * kart is handed back to normal driving and this object is destroyed. Init must run before the
 * first LateUpdate, since LateUpdate reads the transform and checkpoints it sets.
 */
using UnityEngine;

public class ItemMagicCarpet : MonoBehaviour {
	/// <summary>
	/// Squared cap, a distance of 10 units, on how far the trace point may lead the carpet; beyond
	/// it the trace point waits.
	/// </summary>
	private const float kMaxTraceSqrDistance = 100.0f;
	/// <summary>
	/// The trace point moves at this multiple of the carpet speed, so it pulls ahead until the cap
	/// stops it.
	/// </summary>
	private const float kTracePointSpeedFactor = 2.0f;
	/// <summary>
	/// Rate factor for the rotation Slerp, scaled by deltaTime: 8 × 0.016 ≈ 0.13 of the remaining
	/// turn per frame at 60 fps.
	/// </summary>
	private const float kCarpetRotationDump = 8.0f;
	
	/// <summary>
	/// Once this is zero or less, the route stops extending at the next checkpoint that is neither
	/// unreal nor Helper.
	/// </summary>
	[System.NonSerialized] public float mRemainSeconds;
	
	private Transform mCarpetTransform;
	/// <summary>
	/// Ground-level point on the route; the kart transform is placed above it by the carpet height.
	/// </summary>
	private Vector3 mCarpetPosition;
	private NSCheckPoint mTargetCheckPoint;
	private Vector3 mTargetCheckPointPosition;
	private Vector3 mTargetCheckPointUp;
	private NSCheckPoint mPreviousCheckPoint;
	private Vector3 mPreviousCheckPointPosition;
	private Vector3 mPreviousCheckPointUp;
	private Vector3 mTracePoint;
	/// <summary>
	/// Cleared when the trace point reaches the final checkpoint; the ride ends once the carpet
	/// reaches that point too.
	/// </summary>
	private bool mMoveTracePoint;
		
	/// <summary>
	/// Kart speed at Init, given back as forward velocity when the ride ends.
	/// </summary>
	private float mInitSpeed;
	
	
	/// <summary>
	/// Expects the kart to carry an NSRouteController and a rigidbody. For each segment that
	/// touches the last-hit checkpoint, it checks whether the kart's projection falls between the
	/// segment's ends. It keeps the matching segment with the smallest perpendicular distance.
	/// </summary>
	public void Init(Transform owner) {
		mCarpetTransform = owner;
		mCarpetPosition = owner.position;
		
		NSRouteController nrc = owner.GetComponent<NSRouteController>();
		NSCheckPoint hitCp = nrc.LastHitCheckPoint;
		Vector3 hitCpPos = hitCp.theTransform.position;
		float shortestDist = float.PositiveInfinity;
		// These segments run from each previous checkpoint to the hit one; a match makes the hit
		// checkpoint the target.
		foreach (NSCheckPoint beforeCp in hitCp.preCheckPoints) {
			Vector3 beforeCpPos = beforeCp.theTransform.position; 
			// beforeCp <- hitCp -> carpet
			Vector3 vecCpToCp = hitCpPos - beforeCpPos;
			Vector3 vecCpToCarpet = mCarpetPosition - hitCpPos;
			Vector3 vecBeforeCpToCarpet = mCarpetPosition - beforeCpPos;
			// dot1 ≥ 0 keeps the kart short of the hit checkpoint and dot2 ≥ 0 keeps it past
			// beforeCp. E.g. beforeCp (0,0,0), hitCp (10,0,0), kart (4,1,0): dot1 = 60 and dot2 =
			// 40, so the segment is accepted at distance 1.
			float dot1 = Vector3.Dot(-vecCpToCp, vecCpToCarpet);
			float dot2 = Vector3.Dot(vecCpToCp, vecBeforeCpToCarpet);
			if ( dot1 >=0 && dot2 >=0 ) {
				float lineLength;
				float distance = GetMinDistanceBetweenPointAndLine(mCarpetPosition, beforeCpPos, hitCpPos, out lineLength);
				if (distance < shortestDist) {
					mTargetCheckPoint = hitCp;
					mPreviousCheckPoint = beforeCp;
					shortestDist = distance;
				}
			}
		}
		// These segments run from the hit checkpoint to each next one; a match makes that next
		// checkpoint the target and the hit one the previous.
		foreach (NSCheckPoint afterCp in hitCp.nextCheckPoints) {
			Vector3 afterCpPos = afterCp.theTransform.position;
			// carpet <- hitCp -> afterCp
			Vector3 vecCpToCp = hitCpPos - afterCpPos;
			Vector3 vecCpToCarpet = hitCpPos - mCarpetPosition;
			Vector3 vecAfterCpToCarpet = mCarpetPosition - afterCpPos;
			// The same test with the signs mirrored: dot1 ≥ 0 keeps the kart on afterCp's side of
			// the hit checkpoint, and dot2 ≥ 0 keeps it short of afterCp.
			float dot1 = Vector3.Dot(vecCpToCp, vecCpToCarpet);
			float dot2 = Vector3.Dot(vecCpToCp, vecAfterCpToCarpet);
			
			if (dot1 >= 0 && dot2 >= 0) {
				float lineLength;
				float distance = GetMinDistanceBetweenPointAndLine(mCarpetPosition, afterCpPos, hitCpPos, out lineLength);
				if (distance < shortestDist) {
					mTargetCheckPoint = afterCp;
					mPreviousCheckPoint = hitCp;
					shortestDist = distance;
				}
			}
		}
		// Used when no segment contains the kart's projection: the closest next checkpoint by
		// straight-line distance becomes the target.
		if (mTargetCheckPoint == null  || mPreviousCheckPoint == null) {
			// simply pick the nearest next check point
			shortestDist = float.PositiveInfinity;
			foreach (NSCheckPoint afterCp in hitCp.nextCheckPoints) {
				Vector3 afterCpPos = afterCp.theTransform.position;
				float dist = Vector3.Distance(afterCpPos, mCarpetPosition);
				if ( dist < shortestDist ) {
					mTargetCheckPoint = afterCp;
					mPreviousCheckPoint = hitCp;
					shortestDist = dist;
				}
			}
		}
		
		Transform tgTrans = mTargetCheckPoint.theTransform;	
		// GetRandomPositionOnCheckPoint returns the checkpoint's own position, so the target is
		// its centre.
		mTargetCheckPointPosition = GetRandomPositionOnCheckPoint(mTargetCheckPoint);
		mTargetCheckPointUp = tgTrans.up;

		Transform pTrans = mPreviousCheckPoint.theTransform;
		mPreviousCheckPointPosition = pTrans.position;
		mPreviousCheckPointUp = pTrans.up;
		
		// The trace point starts at the kart, so the carpet begins exactly where the kart is.
		mTracePoint = mCarpetPosition;
		mMoveTracePoint = true;
		
		mRemainSeconds = Items.sItemAttr.m_MagicCarpetDuration;
		mInitSpeed = owner.rigidbody.velocity.magnitude;
	}
	
	void LateUpdate() {
		if (KartGameManager.sGamePause) {
			return;
		}
		
		float deltaTime = Time.deltaTime;
		float moveDistance = Items.sItemAttr.m_MagicCarpetSpeed * deltaTime;
		
		Vector3 toTarget = mTracePoint - mCarpetPosition;
		// The trace point only advances while within 10 units of the carpet (squared distance ≤
		// 100).
		if (mMoveTracePoint && toTarget.sqrMagnitude <= kMaxTraceSqrDistance) {
			mTracePoint = Vector3.MoveTowards(mTracePoint, mTargetCheckPointPosition, moveDistance * kTracePointSpeedFactor);
			if (mTracePoint == mTargetCheckPointPosition) {
				// The route keeps extending past unreal and Helper checkpoints even after time is
				// up, so the ride can only end on an ordinary checkpoint.
				if (mTargetCheckPoint.isUnreal || mTargetCheckPoint.cpType == NSCheckPoint.CP_Type.Helper || mRemainSeconds > 0) {
					mPreviousCheckPoint = mTargetCheckPoint;
					mPreviousCheckPointPosition = mTargetCheckPointPosition;
					mPreviousCheckPointUp = mTargetCheckPointUp;
					// One of the next checkpoints is picked at random, so forks are chosen by
					// chance.
					mTargetCheckPoint = mTargetCheckPoint.nextCheckPoints[Random.Range(0, mTargetCheckPoint.nextCheckPoints.Count)];
					mTargetCheckPointPosition = GetRandomPositionOnCheckPoint(mTargetCheckPoint);
					mTargetCheckPointUp = mTargetCheckPoint.transform.up;
				} else {
					mMoveTracePoint = false;
				}
			}
		}
		// The carpet moves at the base speed, half the trace point's, toward wherever the trace
		// point is now.
		mCarpetPosition = Vector3.MoveTowards(mCarpetPosition, mTracePoint, moveDistance);
		
		float tgDist = Vector3.Distance(mCarpetPosition, mTargetCheckPointPosition);
		float pDist = Vector3.Distance(mCarpetPosition,mPreviousCheckPointPosition);
		// The weight is 0 at the target, giving the target's up, and 1 at the previous checkpoint.
		// E.g. tgDist 3 and pDist 7 give 0.3, leaning 30% toward the previous up.
		Vector3 carpetUp = Vector3.Slerp(mTargetCheckPointUp, mPreviousCheckPointUp, tgDist / (tgDist + pDist));
		
		if (!mMoveTracePoint && mCarpetPosition == mTracePoint) {
			// Destroy takes effect after this frame's updates, so the hand-back steps below still
			// run.
			Destroy(gameObject);
			KartMaker kartMaker = mCarpetTransform.GetComponent<KartMaker>();
			kartMaker.refreshRole();
			mCarpetTransform.GetComponent<KartControl>().StopFreeze();
			{
				DontThrough dontThrough = mCarpetTransform.GetComponent<DontThrough>();
				dontThrough.enabled = true;
				dontThrough.SendMessage("AfterResetPosition");
			}
			mCarpetTransform.rigidbody.isKinematic = false;
			
			KartScreenReference screenRef = mCarpetTransform.GetComponent<KartScreenReference>();
			if (screenRef != null) {
				// The camera returns to a CameraFollowCommonRun follower; karts without a
				// KartScreenReference skip this.
				screenRef.mFollowedCamera.follower = new CameraFollowCommonRun();
			}
			
			mCarpetTransform.GetComponent<KartEffect>().StopInvincibility();
			// Re-activates every direct child of the kart.
			foreach(Transform t in mCarpetTransform) {
				t.gameObject.SetActive(true);
			}
		
			RaycastHit hitInfo;
			// Casts along the blended down direction against layer 9 only, to set the kart on the
			// surface. If nothing is hit, the kart goes to the target checkpoint.
			if (Physics.Raycast(mCarpetTransform.position, -carpetUp, out hitInfo, Mathf.Infinity, 1 << 9 )) {
				mCarpetTransform.position = hitInfo.point;
			} else {
				mCarpetTransform.position = mTargetCheckPointPosition;
			}
			mCarpetTransform.rigidbody.velocity = mCarpetTransform.forward * mInitSpeed;
			
			KartEventManager eventManager = mCarpetTransform.GetComponent<KartEventManager>();
			if (eventManager != null && eventManager.evtOnMagicCarpet != null) 
				eventManager.evtOnMagicCarpet(GameEvents.StatusNormal.End);
			
			{
				ParticleSystem particle = Instantiate(Items.sItemAttr.m_MagicCarpetExplEffect) as ParticleSystem;
				Transform trans = particle.transform;
				trans.parent = kartMaker.m_SkMeshRole;
				trans.localPosition = Vector3.zero;
				trans.localRotation = Quaternion.Euler(-90, 0, 0);
			}

			AudioManager.sInstance.StopSound(mCarpetTransform, AudioManager.sInstance.mAudioReference.sfx28_magic_carpet_loop);
		} else {
			// The kart floats m_MagicCarpetHeight above the route point along the blended up and
			// turns toward the trace point.
			mCarpetTransform.position = mCarpetPosition + carpetUp * Items.sItemAttr.m_MagicCarpetHeight;
			Quaternion rot = Quaternion.LookRotation(mTracePoint - mCarpetPosition, carpetUp);
			mCarpetTransform.rotation = Quaternion.Slerp(mCarpetTransform.rotation, rot, kCarpetRotationDump * deltaTime);
		}

		// Keeps counting below zero; only its sign is read, in the route-extension check.
		mRemainSeconds -= deltaTime;
	}	
	
	
	
	/// <summary>
	/// Perpendicular distance from the point to the line through both points: Heron's formula gives
	/// the triangle area A, and the height is 2A / base. E.g. (4,1,0) against (0,0,0)–(10,0,0):
	/// base 10, area 5, distance 1.
	/// </summary>
	public static float GetMinDistanceBetweenPointAndLine(Vector3 point, Vector3 linePoint1, Vector3 linePoint2, out float lineLength) {
		lineLength = Vector3.Distance(linePoint1,linePoint2);
		float d1 = Vector3.Distance(point, linePoint1);
		float d2 = Vector3.Distance(point, linePoint2);
		float s = (lineLength + d1 + d2) * 0.5f;
		//use Heron's area formula
		float square = Mathf.Sqrt(s * (s - lineLength) * (s - d1) * (s - d2));
		//distance
		return 2 * square / lineLength;
	}
	
	/// <summary>
	/// Returns the transform position as is; no randomness is applied.
	/// </summary>
	public static Vector3 GetRandomPositionOnCheckPoint(NSCheckPoint cp) {
		return cp.theTransform.position;
	}
}

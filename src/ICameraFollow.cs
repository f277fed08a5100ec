using UnityEngine;

/// <summary>
/// How CameraController moves its camera after a kart: the follower is given the controller once,
/// then told the kart to follow and moved every frame (or at once, with no smoothing).
/// </summary>
public interface ICameraFollow
{
	void Init(CameraController controller);
	void SetTarget(KartControl target);
	void Move();
	void MoveImmediately();
}

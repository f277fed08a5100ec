using UnityEngine;

/// <summary>
/// Destroy the Game Object after the Animation has stopped.
/// </summary>

public class DestroyAfterAnimationStop : MonoBehaviour
{
	private Animation mAnimation = null;
	
	void Start() {
		mAnimation = animation;
	}
	
	void Update() {
		// Destroys the whole object on the first frame its Animation is not playing, including if
		// it never started.
		if (!mAnimation.isPlaying) {
			Destroy(gameObject);
		}
	}
}

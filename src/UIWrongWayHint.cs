/*
 * Drives per-player race hints. A wrong-way animation appears once a kart has been going the wrong
 * way for longer than maxWrongWayTime. A text hint shows either an off-track message after each
 * respawn or a reset-key prompt when the kart asks for one, and it is hidden after maxOffWayTime
 * seconds. Player two is handled only in KartGameManager.Mode_P2, in subscription, per-frame
 * update and unsubscription alike. Start resolves each hint's root from its label's parent and
 * subscribes to the kart's respawn event.
 */
using UnityEngine;

public class UIWrongWayHint : MonoBehaviour {
	void Start () 
	{
		// root, offTime and input are not serialized, so they are filled here from the label's
		// parent and the kart.
		p1WrongWayHint.root		= p1WrongWayHint.txtOffHint.cachedTransform.parent.gameObject;
		p1WrongWayHint.kart.evtDoRespawn	+= onP1Respawn;
		p1WrongWayHint.input				= p1WrongWayHint.kart.GetComponent<KartInput>();
		if (KartGameManager.sMode == KartGameManager.Mode_P2)
		{
			p2WrongWayHint.root		= p2WrongWayHint.txtOffHint.cachedTransform.parent.gameObject;
			p2WrongWayHint.kart.evtDoRespawn	+= onP2Respawn;
			p2WrongWayHint.input				= p2WrongWayHint.kart.GetComponent<KartInput>();
		}
	}

	void OnDestroy()
	{
		p1WrongWayHint.kart.evtDoRespawn	-= onP1Respawn;
		if (KartGameManager.sMode == KartGameManager.Mode_P2)
		{
			p2WrongWayHint.kart.evtDoRespawn	-= onP2Respawn;
		}
	}

	void Update () 
	{
		updateHintRefer(p1WrongWayHint);
		if (KartGameManager.sMode == KartGameManager.Mode_P2)
		{
			updateHintRefer(p2WrongWayHint);
		}
		updateOffWayHint();
	}

	private void updateHintRefer(HintRefer tRefer){
		GameObject tParent	= null;
		if (null != tRefer && null != tRefer.kart){
			if (tRefer.kart.isWrongWay){
				// Time builds up only across consecutive wrong-way frames, and any frame the kart
				// is not wrong-way resets it.
				tRefer.wrongWayTime	+= Time.deltaTime;
			}
			else{
				tRefer.wrongWayTime	= 0f;
			}
		}
		
		// The animation's parent is shown or hidden as a unit. Reset restarts the animation only
		// when that parent has just been shown.
		tParent	= tRefer.spriteAnim.transform.parent.gameObject;
		if (tRefer.wrongWayTime > maxWrongWayTime){
			if (!tParent.activeSelf){
				tParent.SetActive(true);
				tRefer.spriteAnim.Reset();
			}
		}
		else if(tParent.activeSelf){
			tParent.SetActive(false);
		}
		
		// While the off-track message is showing, the reset prompt is left alone. Otherwise the
		// root follows the kart's isShowResetHint.
		if (!tRefer.root.activeSelf || tRefer.txtOffHint.text != BombItLocalization.L.LB_OFF_HINT){
			bool tShow	= tRefer.kart.isShowResetHint;
			if (tShow != tRefer.root.activeSelf){
				tRefer.root.SetActive(tShow);
				if (tShow){
					// The prompt is formatted with the name of this player's reset key, looked up
					// in InputConfig.sKeyName.
					tRefer.txtOffHint.text	= string.Format(BombItLocalization.L.LB_RESET_HINT, 
															InputConfig.sKeyName[(int)tRefer.input.mInputConfig.mReset]);
				}
			}
		}
	}
	private void updateOffWayHint(){
		// offTime advances only while the root is visible. Whichever text it shows is hidden after
		// maxOffWayTime, for example 2 s after a respawn.
		if (p1WrongWayHint.root.activeSelf){
			p1WrongWayHint.offTime	+= Time.deltaTime;
			if (p1WrongWayHint.offTime >= maxOffWayTime){
				p1WrongWayHint.offTime	= 0f;
				p1WrongWayHint.root.SetActive(false);
			}
		}
		
		if (KartGameManager.sMode == KartGameManager.Mode_P2){
			if (p2WrongWayHint.root.activeSelf){
				p2WrongWayHint.offTime	+= Time.deltaTime;
				if (p2WrongWayHint.offTime >= maxOffWayTime){
					p2WrongWayHint.offTime	= 0f;
					p2WrongWayHint.root.SetActive(false);
				}
			}
		}
	}

	private void onP1Respawn()
	{
		// Restarts the timer and switches the label to the off-track text through its localization
		// id. The label must be a UILabelEx for the cast to work.
		p1WrongWayHint.offTime	= 0f;
		(p1WrongWayHint.txtOffHint as UILabelEx).LocalizationId	= "LB_OFF_HINT";
		p1WrongWayHint.root.SetActive(true);
	}
	private void onP2Respawn()
	{
		p2WrongWayHint.offTime	= 0f;
		(p2WrongWayHint.txtOffHint as UILabelEx).LocalizationId	= "LB_OFF_HINT";
		p2WrongWayHint.root.SetActive(true);
	}

	[System.Serializable]
	public class HintRefer{
		public string				name;
		public UISpriteAnimation	spriteAnim;
		public NSRouteController	kart;
		public float				wrongWayTime	= 0f;
		public UILabel				txtOffHint;

		[System.NonSerialized]
		public GameObject			root;
		[System.NonSerialized]
		public float				offTime;
		[System.NonSerialized]
		public KartInput			input;
	}

	public HintRefer	p1WrongWayHint;
	public HintRefer	p2WrongWayHint;
	/// <summary>
	/// Seconds of continuous wrong-way driving before the animation appears.
	/// </summary>
	public float		maxWrongWayTime	= 2.0f;
	/// <summary>
	/// Seconds the text hint stays visible before updateOffWayHint hides it.
	/// </summary>
	public float		maxOffWayTime	= 2.0f;
}

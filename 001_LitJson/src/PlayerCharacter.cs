/*
 * Moves a 2D character around inside a camera's view by alternating idle and wandering phases.
 * Awake picks a random starting phase, direction and phase length; the MotionChange coroutine then
 * waits out each phase, draws a new length and toggles the phase. FixedUpdate turns the current
 * phase into rigidbody velocity, bounces off the view edges and mirrors the sprite by horizontal
 * direction. Pause and Resume stop and restart the same coroutine.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class PlayerCharacter : MonoBehaviour {

	public enum AnimationState {IDLE, ACTIVE};

	[SerializeField]
	private float timer;
	[SerializeField]
	private float _amountOfX,_amountOfY;
	[SerializeField]
	public Vector2 direction;
	[SerializeField]
	private float duration;

	AnimationState m_AnimationState;

	public float speed;

	public float minDuration = 1.0f, maxDuration = 3.0f;

	public GameObject moveRangeControlCameraSet;

	Camera moveRangeControl;

	bool isPause = false;

	public AnimationState animationState{

		get{return m_AnimationState;}

		private set{m_AnimationState = value;}

	}

	void Awake(){

		moveRangeControl = moveRangeControlCameraSet.GetComponent<Camera>();

		CharacterAnimationInitialize ();

	}

	Vector3 scale;

	Vector2 min,max,mypos;

	IEnumerator coroutine;

	void Start(){

		scale = this.transform.localScale;

		coroutine = MotionChange();

		StartCoroutine(coroutine);

	}


	void FixedUpdate () {

		if (isPause) {

			Idle();

			return;

		}

		timer += Time.deltaTime;

		// Wraps back to 0 once a full phase length has passed.
		if (timer >= duration) {

			timer = 0;

		}

		switch (animationState) {
		case AnimationState.IDLE:
			Idle ();
			break;

		case AnimationState.ACTIVE:
			MoveAround ();
			break;
		}

		Flip ();
	
	}

	void CharacterAnimationInitialize(){

		// The int overload excludes the upper bound, so n is 0 or 1 and each start state is
		// equally likely.
		var n = UnityEngine.Random.Range(0, 2);

		if (n > 0) {
				
				animationState = AnimationState.ACTIVE;

		} else {

				animationState = AnimationState.IDLE;

		}

		MoveRangeRandomizer ();

		DurationRandomizer ();

	}

	void MoveRangeRandomizer(){

		_amountOfX = UnityEngine.Random.Range(-1.0f, 1.0f);

		_amountOfY = UnityEngine.Random.Range(-1.0f, 1.0f);

	}

	void Clamp(){

		min = moveRangeControl.ViewportToWorldPoint (new Vector2(0.0f,0.0f));
		max = moveRangeControl.ViewportToWorldPoint (new Vector2(1.0f,1.0f));
		
		mypos = transform.position;
		mypos.x = Mathf.Clamp (mypos.x, min.x, max.x);
		mypos.y = Mathf.Clamp (mypos.y, min.y, max.y);
		transform.position = mypos;

		// Reverses the component once the position sits on an edge, e.g. 0.6 at the right edge
		// becomes -0.6, so the next velocity points back inward.
		if (max.x <= mypos.x || min.x >= mypos.x) {

			_amountOfX  *= -1.0f;

		}

		if (max.y <= mypos.y || min.y >= mypos.y) {
			
			_amountOfY  *= -1.0f;
			
		}
		
	}

	void Flip(){
	
		if (_amountOfX > 0) {
			
			scale.x = -1.0f;
			
		} else{
			
			scale.x = 1.0f;
			
		}
		
		transform.localScale = scale;

	}

	public void DurationRandomizer(){
	
		duration = UnityEngine.Random.Range(minDuration, maxDuration);

	}

	void MoveAround(){

		Clamp ();
		
		direction = new Vector2(_amountOfX, _amountOfY).normalized;
		
		rigidbody2D.velocity = direction * speed;
		
	}

	public IEnumerator MotionChange(){
		
		while(true){
			
			yield return new WaitForSeconds(duration);

			DurationRandomizer();

			switch(animationState){

			case AnimationState.IDLE:
				animationState = AnimationState.ACTIVE;
				MoveRangeRandomizer();
				break;

			default:
				animationState = AnimationState.IDLE;
				break;

			}
			
		}
	}

	void Idle(){
	
		direction = new Vector2(0, 0);
		
		rigidbody2D.velocity = direction * speed;

	}

	public void Pause(){

		isPause = true;

		StopCoroutine (coroutine);

	}

	public void Resume(){

		isPause = false;

		// Restarting the same enumerator resumes after its interrupted wait, so the phase toggles
		// at once on resume.
		StartCoroutine (coroutine);

	}

}

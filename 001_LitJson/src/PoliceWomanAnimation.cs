/*
 * Runs a character that walks across the stage and triggers fever mode when tapped. Start switches
 * fever time counting off and starts a five-second tween from local x 350 to -350; if untapped,
 * the object is destroyed at the end and OnDestroy switches counting back on. The first press
 * starts fever mode, stops the tween in favour of physics movement that bounces between the
 * camera's horizontal edges, and clears the fever tutorial. OutStage later tweens it to the goal
 * and destroys it.
 */
using UnityEngine;

public class PoliceWomanAnimation : MonoBehaviour {
	public const float ANIMATION_DURATION = 5f;
	[SerializeField]
	private float _amountOfX;
	[SerializeField]
	public Vector2 direction;
	public float moveSpeed = 0.0f;

	private Vector3 minPoint;
	private Vector3 maxPoint;
	private Vector3 mypos;
	Vector3 startPosition;
	Vector3 goalPosition;

	bool onceTap;
	bool is_dancing;


	void Awake() {
		startPosition = new Vector3(350f, transform.localPosition.y, transform.localPosition.z);
		goalPosition = new Vector3(-350f, transform.localPosition.y, transform.localPosition.z);
	}
	void Start() {
		SingletonMonoBehaviour<TimeManager>.Instance.SwitchCountFeverTime(false);
		Debug.Log("Switch");
		AppearOnStage();
	}

	void FixedUpdate () {
		if (!is_dancing) { return; }
		MoveAround ();	
	}

	/// <summary>
	/// //チュートリアルをとる
	/// </summary>
	void ClearTutorial(){
		PersonalData.ClearTutorial(TutorialMaster.FEVER, delegate {
			// Freezes game time while the tutorial runs; its finish callback sets it back to 1.
			Time.timeScale = 0f;
			SingletonMonoBehaviour<TutorialSceneManager>.Instance.StartTutorial (TutorialMaster.FEVER, delegate{
				Time.timeScale = 1f;
			});
		});   
	}

	void Clamp(){
		minPoint = Camera.main.ViewportToWorldPoint (new Vector3(0f,0f,0f));
		maxPoint = Camera.main.ViewportToWorldPoint (new Vector3(1f,1f,1f));

		mypos = transform.position;
		mypos.x = Mathf.Clamp (mypos.x, minPoint.x, maxPoint.x);
		transform.position = mypos;

		if (maxPoint.x <= mypos.x || minPoint.x >= mypos.x) {
			
			_amountOfX  *= -1.0f;
			
		}
	}

	void MoveAround(){

		Clamp ();
		
		direction = new Vector3(_amountOfX, 0, 0).normalized;
		
		rigidbody.velocity = direction * moveSpeed;
		
	}

	void OnPress(bool isPress) {
		// onceTap makes only the first press count; later presses and the walk-end destroy are
		// skipped.
		if (onceTap) { return; }
		if (isPress) {
			SingletonMonoBehaviour<FeverSceneManager>.Instance.ResetEncount();
			onceTap = true;
			SingletonMonoBehaviour<FeverSceneManager>.Instance.StartFeverMode();
			Dancing();
			ClearTutorial();
		}
	}

	public void Dancing(){
		is_dancing = true;
		_amountOfX = UnityEngine.Random.Range(-1.0f, 1.0f);

		TweenPosition tp = this.GetComponent<TweenPosition>();
		tp.enabled = false;
	}

	public void StopAnimation() {
		gameObject.SetActive(false);
	}

	public void AppearOnStage() {
		TweenPosition tp = this.GetComponent<TweenPosition>();
		tp.from = startPosition;
		tp.to = goalPosition;
		tp.duration = ANIMATION_DURATION;
		// The true argument registers the handler as one-shot, so repeated tweens do not stack
		// callbacks.
		EventDelegate.Add(tp.onFinished, OnCompleteWalking, true);
		tp.ResetToBeginning();
	}

	public void OutStage() {
		is_dancing = false;
		float distance = Mathf.Abs((goalPosition.x - transform.localPosition.x) / 2f);
		// Trace: speed is 350 / 5 = 70 per second; from x = 0 the distance is |(-350 - 0) / 2| =
		// 175, giving a 2.5 second tween.
		float speed = startPosition.x / ANIMATION_DURATION;
		float duration = distance / speed;

		TweenPosition tp = this.GetComponent<TweenPosition>();
		tp.enabled = true;
		tp.from = transform.localPosition;
		tp.to = goalPosition;
		tp.duration = duration;
		EventDelegate.Add(tp.onFinished, OnCompleteOutStage, true);
		tp.ResetToBeginning();
	}

	private void OnCompleteWalking() {
		if (!onceTap) {
			Destroy(gameObject);
		}
	}

	void OnDestroy() {
		SingletonMonoBehaviour<TimeManager>.Instance.SwitchCountFeverTime(true);
	}

	private void OnCompleteOutStage() {
		Destroy(gameObject);
	}
}

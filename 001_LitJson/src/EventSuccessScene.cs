using UnityEngine;

/// <summary>
/// Shown after a successful event. Start loads the character's full image, sets the game state and
/// plays the clear sound. Taps are ignored until that sound has stopped and the animator has
/// reached OnCompleteAnimation. The tap then closes the event with a reward and unloads resources.
/// </summary>
public class EventSuccessScene : MonoBehaviour 
{

	[SerializeField] private UI2DSprite characterSprite;
	[SerializeField] private Animator eventSuccessAnimation;

	private bool isSkipable {
		get {
			return eventSuccessAnimation.GetCurrentAnimatorStateInfo (0).IsName ("OnCompleteAnimation");
		}
	}

	
	void Awake () {
		
	}
	
	void Start () {
		characterSprite.sprite2D = Resources.Load<Sprite>(string.Format("Character/Full/{0}", PersonalData.characterData.fullImage));
		SingletonMonoBehaviour<GameStateManager>.Instance.GameStateUpdate(GameStateManager.GameState.EventSuccessScene);	
		SingletonMonoBehaviour<AudioManager>.Instance.PlaySE ("se_eventclear");
	}
	
	void Update ()
	{
	}

	public void TapWindow()
	{
		if (SingletonMonoBehaviour <AudioManager>.Instance.IsPlayingSE("se_eventclear"))
		{
			return;
		}

		if (!isSkipable) 
		{
			return;
		}
		// Passing true makes CloseScene grant the exp and DP reward after it fades back in.
		SingletonMonoBehaviour <EventSceneManager>.Instance.CloseScene (true);
		Utils.UnloadResources();

	}
	
}

/*
 * Handles the two evolution choices. Each handler takes the first or last key of
 * PersonalData.evolutionList.evolutionNameKey, levels up the character found for that key, and
 * grants its rewardDP. It then queues a callback that marks evolution complete in GameStateManager
 * and closes the modal.
 */
using UnityEngine;
using System.Linq;

public class EvolutionModal : MonoBehaviour
{
    void Awake()
    {

    }

    void OnEnable()
    {
    }
    // Use this for initialization
    void Start()
    {
    }

    public void OnClickEvolutionChoiceFirst()
    {
        SingletonMonoBehaviour<AudioManager>.Instance.PlaySE("se_submit");

        // First throws InvalidOperationException if the key list is empty, and Last in the other
        // handler does the same. With a single key, both buttons pick the same character.
        string firstEvolutionKey = PersonalData.evolutionList.evolutionNameKey.First();
        var resultData = PersonalData.GetCharaDataFromKey(firstEvolutionKey);
        PersonalData.LevelUp(resultData.id);

        PersonalData.GainDP(resultData.rewardDP);

        SingletonMonoBehaviour<ModalManager>.Instance.WaitForModalClosed(new EventDelegate(
            () =>
            {
                SingletonMonoBehaviour<GameStateManager>.Instance.SwitchIsCompleteEvolution(true);
            }
        ));

        SingletonMonoBehaviour<ModalManager>.Instance.CloseModal("EvolutionModal");
    }

    public void OnClickEvolutionChoiceLast()
    {
        SingletonMonoBehaviour<AudioManager>.Instance.PlaySE("se_submit");

        string lastEvolutionKey = PersonalData.evolutionList.evolutionNameKey.Last();
        var resultData = PersonalData.GetCharaDataFromKey(lastEvolutionKey);
        PersonalData.LevelUp(resultData.id);

        PersonalData.GainDP(resultData.rewardDP);

        SingletonMonoBehaviour<ModalManager>.Instance.WaitForModalClosed(new EventDelegate(
            () =>
            {
                SingletonMonoBehaviour<GameStateManager>.Instance.SwitchIsCompleteEvolution(true);
            }
        ));

        SingletonMonoBehaviour<ModalManager>.Instance.CloseModal("EvolutionModal");
    }
}

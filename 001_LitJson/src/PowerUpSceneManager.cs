/*
 * Opens the power-up menu and its shop sub-screens, each a named child found once in Awake. The
 * power-up and evidence entries check a tutorial flag first. When the flag is not cleared, it is
 * cleared, the tutorial runs inside that callback, and the screen opens only when the tutorial
 * ends. Shop screens open through OpenMenue, and then their controller's DrawPage builds the page
 * on the screen that is now open.
 */
using UnityEngine;

public class PowerUpSceneManager : BaseMenueManager {

    private const TutorialMaster TUTORIAL = TutorialMaster.POWER_UP;
    private const TutorialMaster TUTORIAL_EVIDENCE = TutorialMaster.EVIDENCE;

    private GameObject powerUpScene;
    private GameObject eventShopScene;
    private GameObject evidenceShopScene;
    private GameObject foodShopScene;
    private GameObject foodNumberShopScene;

    protected override void Start () {
        base.Start ();
    }

    protected override void Awake () {
        // The child lookups happen here, so all five children must exist under these exact names
        // before any menu method is called.
        InitializeGameObjects ();
    }

    private void InitializeGameObjects () {
        powerUpScene = gameObject.transform.FindChild ("PowerUp").gameObject;
        eventShopScene = gameObject.transform.FindChild ("EventShop").gameObject;
        evidenceShopScene = gameObject.transform.FindChild ("EvidenceShop").gameObject;
        foodShopScene = gameObject.transform.FindChild("FoodShop").gameObject;
        foodNumberShopScene = gameObject.transform.FindChild ("FoodNumberShop").gameObject;
    }

    // チュートリアル済みならPowerUpUIをOPEN
    // 未プレイならチュートリアルフローへ
	public void PowerUpMenue () {
        // パワーアップチュートリアル終わっていない時
		if ( ! PersonalData.IsClearedTutorial (TutorialMaster.POWER_UP)) {
            // The nested callbacks fix the order: first ClearTutorial, then the tutorial, then the
            // menu opens when the tutorial finishes.
            PersonalData.ClearTutorial (TutorialMaster.POWER_UP, () =>
                SingletonMonoBehaviour<TutorialSceneManager>.Instance.StartTutorial (TUTORIAL, () => 
                    OpenMenue (powerUpScene)));
			return;
		}

        OpenMenue (powerUpScene);
	}

	public void EventShop () {
		OpenMenue (eventShopScene);
		eventShopScene.GetComponent<EventShopController> ().DrawPage ();
	}

	public void EvidenceShop () {
        // 証拠品チュートリアル終わっていない時
        if ( ! PersonalData.IsClearedTutorial (TutorialMaster.EVIDENCE)) {
            PersonalData.ClearTutorial (TutorialMaster.EVIDENCE, () =>
            SingletonMonoBehaviour<TutorialSceneManager>.Instance.StartTutorial (TUTORIAL_EVIDENCE, () => {
                OpenMenue (evidenceShopScene);
                evidenceShopScene.GetComponent<EvidenceShopController> ().DrawPage ();
            }));
            return;
        }

        OpenMenue (evidenceShopScene);
        evidenceShopScene.GetComponent<EvidenceShopController> ().DrawPage ();
	}

    public void FoodShop() {
        OpenMenue(foodShopScene);
        foodShopScene.GetComponent<FoodShopController>().DrawPage();
    }

    public void FoodNumberShop() {
        OpenMenue (foodNumberShopScene);
        foodNumberShopScene.GetComponent<FoodNumberShopController> ().DrawPage ();
    }
}

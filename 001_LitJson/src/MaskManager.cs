/*
 * Singleton overlay that is hidden on Awake and is then shown or hidden with a message written to
 * its Container/Label child.
 */
using UnityEngine;

public class MaskManager : SingletonMonoBehaviour<MaskManager> {

	public GameObject mask;

	protected override void Awake () 
	{
		base.Awake ();
		mask.SetActive (false);
	}

    public void Mask(bool show)
    {
        Mask (show, string.Empty);
    }

	public void Mask(bool show, string message) 
	{
		mask.SetActive (show);
		mask.transform.FindChild ("Container/Label").GetComponent<UILabel> ().text = message;
	}
}

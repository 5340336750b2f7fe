using UnityEngine;

public class PreferenceManager : MonoBehaviour {

	public int skinIdx;
	public Material[] skinMaterials;
	public GameObject skin;

	// Use this for initialization
	void Start () {
		// On first run the inspector value is saved as the default. A saved index must fall within
		// skinMaterials.
		if (PlayerPrefs.HasKey ("SkinIdx")) {
			skinIdx = PlayerPrefs.GetInt ("SkinIdx");
			Debug.Log ("SkinIdx:" + skinIdx);
		} else {
			PlayerPrefs.SetInt ("SkinIdx", skinIdx);
			PlayerPrefs.Save ();
		}
		skin.renderer.material = skinMaterials [skinIdx];
	}
		
	
	// Update is called once per frame
	void Update () {
	
	}
}

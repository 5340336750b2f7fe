using UnityEngine;

public class ChangeSkin : MonoBehaviour {

	public Material[] materials;
	public GameObject skin;
	public int idx;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	/// <summary>
	/// Stores idx under SkinIdx, which PreferenceManager reads on the next start.
	/// </summary>
	void OnClick() {
		Debug.Log ("ChangeSkin");
		skin.renderer.material = materials[idx];

		PlayerPrefs.SetInt ("SkinIdx", idx);
		PlayerPrefs.Save ();
		Debug.Log ("Saved SkinIdx:" + idx);
	}
}

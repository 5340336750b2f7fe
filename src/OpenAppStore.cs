using UnityEngine;

public class OpenAppStore : MonoBehaviour {

	public string url;
	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	/// <summary>
	/// Hands the inspector-set url to the platform on a UI click.
	/// </summary>
	void OnClick() {
		Debug.Log ("Open PlayStore");
		Application.OpenURL (url);
	}
}

/*
 * Hides the assigned window by deactivating it and all its children whenever OnClick runs.
 */
using UnityEngine;

[System.Serializable]
public partial class CloseWindow : MonoBehaviour
{

	/// <summary>
	/// Must be assigned before OnClick, which dereferences it.
	/// </summary>
	public GameObject window;

	public CloseWindow()
	{
	}

	public virtual void Start()
	{
	}

	public virtual void Update()
	{
	}

	public virtual void OnClick()
	{
		window.SetActiveRecursively(false);
	}

	public virtual  void Main()
	{
	}

}

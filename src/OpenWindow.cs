/*
 * Shows the assigned window by activating it and all its children whenever OnClick runs.
 */
using UnityEngine;

[System.Serializable]
public partial class OpenWindow : MonoBehaviour
{

	/// <summary>
	/// Must be assigned before OnClick, which dereferences it.
	/// </summary>
	public GameObject window;

	public OpenWindow()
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
		window.SetActiveRecursively(true);
	}

	public virtual  void Main()
	{
	}

}

/*
 * On Android, releasing Escape, which Unity maps to the back button, loads the scene named
 * "selectyourteam". Elsewhere Update does nothing.
 */
using System;
using UnityEngine;
[Serializable]
public class tournament_status : MonoBehaviour
{
	public tournament_status()
	{
	}
	public virtual void Start()
	{
	}
	public virtual void Update()
	{
		if (Application.platform == RuntimePlatform.Android && Input.GetKeyUp(KeyCode.Escape))
		{
			Application.LoadLevel("selectyourteam");
		}
	}
	public virtual void Main()
	{
	}
}

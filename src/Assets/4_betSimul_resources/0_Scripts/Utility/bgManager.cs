/*
 * Pauses and resumes the background animation by toggling bgObj's TweenColor component.
 */
using UnityEngine;

public class bgManager : MonoBehaviour 
{
	public	GameObject bgObj;

	// bg ani paused
	public	void bgAni_pause()
	{
		bgObj.GetComponent<TweenColor> ().enabled = false;
	}
	public	void bgAni_resume()
	{
		bgObj.GetComponent<TweenColor> ().enabled = true;
	}
}

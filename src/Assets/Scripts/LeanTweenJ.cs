/*
 * Thin wrappers over LeanTween: each starts a tween of local x, local y or y rotation toward `to`
 * over `time` seconds, sets the ease and returns the LTDescr.
 */
using UnityEngine;

public class LeanTweenJ {

	public static LTDescr Move_local_x (GameObject obj, float to, float time, LeanTweenType ease) {
		return LeanTween.moveLocalX(obj, to, time).setEase(ease);
	}

	public static LTDescr Move_local_y (GameObject obj, float to, float time, LeanTweenType ease) {
		return LeanTween.moveLocalY(obj, to, time).setEase(ease);
	}

	public static LTDescr Rotate_y (GameObject obj, float to, float time, LeanTweenType ease) {
		return LeanTween.rotateY(obj, to, time).setEase(ease);
	}
}

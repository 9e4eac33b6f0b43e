/*
 * Removes the tapped tutorial button object, then unloads unused assets.
 */
using UnityEngine;

public class TutorialManager : MonoBehaviour {


	void onClick_tutorial_btn(GameObject btnObj){
		DestroyImmediate(btnObj);
		Resources.UnloadUnusedAssets();
	}

}

/*
 * Only holds two UITexture fields and a score UILabel; it runs no code.
 */
using UnityEngine;

public class historyObj_manager : MonoBehaviour {

	public UITexture tex_teamA;
	public UITexture tex_teamB;
	public UILabel label_score;
}

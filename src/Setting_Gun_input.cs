/*
 * Receives edits to recoil values: each handler parses the attached Text as a float and writes it
 * into slot index of one of four GameStatuas arrays. When gSelectSetNum is 0 it uses the plain
 * array, otherwise the _2 array. It then saves that whole array to ES2 under its tag, so handlers
 * depend on Start having set index.
 */
using UnityEngine;
using UnityEngine.UI;

public class Setting_Gun_input : MonoBehaviour {
	public	int		index;
	public	Text	text;

	void Start () {
		// The parent's name must be an integer. For example, a parent named "4" makes every
		// handler write slot 4; any other name makes int.Parse throw here.
		index = int.Parse(this.transform.parent.gameObject.name);
	}

	public void Input_d_Top () {
		if (GameStatuas.gSelectSetNum == 0) {
			// float.Parse throws on empty or non-numeric text, so nothing is stored or saved for
			// that entry. Any gSelectSetNum other than 0 selects set 2.
			GameStatuas.gFireRandVec_Top[index] = float.Parse(text.text);
			ES2.Save(GameStatuas.gFireRandVec_Top, "GameStatuas?tag=FireRandVec_Top");
		} else {
			GameStatuas.gFireRandVec_Top_2[index] = float.Parse(text.text);
			ES2.Save(GameStatuas.gFireRandVec_Top_2, "GameStatuas?tag=FireRandVec_Top_2");
		}
	}
	public void Input_h_Top () {
		if (GameStatuas.gSelectSetNum == 0) {
			GameStatuas.gFireRandCamMove_Top[index] = float.Parse(text.text);
			ES2.Save(GameStatuas.gFireRandCamMove_Top, "GameStatuas?tag=FireRandCamMove_Top");
		} else {
			GameStatuas.gFireRandCamMove_Top_2[index] = float.Parse(text.text);
			ES2.Save(GameStatuas.gFireRandCamMove_Top_2, "GameStatuas?tag=FireRandCamMove_Top_2");
		}
	}
	public void Input_h_Right () {
		if (GameStatuas.gSelectSetNum == 0) {
			GameStatuas.gFireRandCamMove_Right[index] = float.Parse(text.text);
			ES2.Save(GameStatuas.gFireRandCamMove_Right, "GameStatuas?tag=FireRandCamMove_Right");
		} else {
			GameStatuas.gFireRandCamMove_Right_2[index] = float.Parse(text.text);
			ES2.Save(GameStatuas.gFireRandCamMove_Right_2, "GameStatuas?tag=FireRandCamMove_Right_2");
		}
	}
	public void Input_h_Left () {
		if (GameStatuas.gSelectSetNum == 0) {
			GameStatuas.gFireRandCamMove_Left[index] = float.Parse(text.text);
			ES2.Save(GameStatuas.gFireRandCamMove_Left, "GameStatuas?tag=FireRandCamMove_Left");
		} else {
			GameStatuas.gFireRandCamMove_Left_2[index] = float.Parse(text.text);
			ES2.Save(GameStatuas.gFireRandCamMove_Left_2, "GameStatuas?tag=FireRandCamMove_Left_2");
		}
	}
}

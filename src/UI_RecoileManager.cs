/*
 * Switches between two stored recoil sets. Press_Set1 and Press_Set2 set gSelectSetNum, which
 * decides which arrays the input handlers write, and colour the active label white and the other
 * black. They then load that set's four arrays from ES2 or, on first use, save the current
 * in-memory arrays to create them, and finally ask mSetList to redraw. Press_Reset replaces the
 * selected set with the Base arrays.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class UI_RecoileManager : MonoBehaviour {
	public List<Text> mListSet;
	/// <summary>
	/// SetList1 is called after every change to set 1 and SetList2 after every change to set 2.
	/// </summary>
	public Setting_Gun mSetList;
	
	public void Press_Set1 () {
		// This is set first, so any edit after this press goes to set 1's arrays and keys.
		GameStatuas.gSelectSetNum = 0;
		
		mListSet [0].color = new Vector4 (1, 1, 1, 1);
		mListSet [1].color = new Vector4 (0, 0, 0, 1);
		
		// The FireRandVec_Top key alone stands for all four keys; the else branch writes the four
		// together.
		if (ES2.Exists("GameStatuas?tag=FireRandVec_Top")) {
			GameStatuas.gFireRandVec_Top		= ES2.LoadArray<float>("GameStatuas?tag=FireRandVec_Top");
			GameStatuas.gFireRandCamMove_Top	= ES2.LoadArray<float>("GameStatuas?tag=FireRandCamMove_Top");
			GameStatuas.gFireRandCamMove_Right	= ES2.LoadArray<float>("GameStatuas?tag=FireRandCamMove_Right");
			GameStatuas.gFireRandCamMove_Left	= ES2.LoadArray<float>("GameStatuas?tag=FireRandCamMove_Left");
		} else {
			// On first use, the current in-memory values become the stored set, so later presses
			// take the load branch.
			ES2.Save(GameStatuas.gFireRandVec_Top,			"GameStatuas?tag=FireRandVec_Top");
			ES2.Save(GameStatuas.gFireRandCamMove_Top,		"GameStatuas?tag=FireRandCamMove_Top");
			ES2.Save(GameStatuas.gFireRandCamMove_Right,	"GameStatuas?tag=FireRandCamMove_Right");
			ES2.Save(GameStatuas.gFireRandCamMove_Left,		"GameStatuas?tag=FireRandCamMove_Left");
		}

		mSetList.SetList1 ();
	}
	public void Press_Set2 () {
		GameStatuas.gSelectSetNum = 1;
		
		mListSet [0].color = new Vector4 (0, 0, 0, 1);
		mListSet [1].color = new Vector4 (1, 1, 1, 1);
		
		// Set 2 follows the same rule with its own _2 keys; only FireRandVec_Top_2 is checked.
		if (ES2.Exists("GameStatuas?tag=FireRandVec_Top_2")) {
			GameStatuas.gFireRandVec_Top_2		= ES2.LoadArray<float>("GameStatuas?tag=FireRandVec_Top_2");
			GameStatuas.gFireRandCamMove_Top_2	= ES2.LoadArray<float>("GameStatuas?tag=FireRandCamMove_Top_2");
			GameStatuas.gFireRandCamMove_Right_2	= ES2.LoadArray<float>("GameStatuas?tag=FireRandCamMove_Right_2");
			GameStatuas.gFireRandCamMove_Left_2	= ES2.LoadArray<float>("GameStatuas?tag=FireRandCamMove_Left_2");
		} else {
			ES2.Save(GameStatuas.gFireRandVec_Top_2,		"GameStatuas?tag=FireRandVec_Top_2");
			ES2.Save(GameStatuas.gFireRandCamMove_Top_2,	"GameStatuas?tag=FireRandCamMove_Top_2");
			ES2.Save(GameStatuas.gFireRandCamMove_Right_2,	"GameStatuas?tag=FireRandCamMove_Right_2");
			ES2.Save(GameStatuas.gFireRandCamMove_Left_2,	"GameStatuas?tag=FireRandCamMove_Left_2");
		}

		mSetList.SetList2 ();
	}

	/// <summary>
	/// Acts on the currently selected set. It takes copies of the Base values, so later edits leave
	/// the Base alone, saves all four keys and then refreshes that set's list.
	/// </summary>
	public void Press_Reset () {
		if (GameStatuas.gSelectSetNum == 0) {
			GameStatuas.gFireRandVec_Top			= (float[])GameStatuas.gFireRandVec_TopBase.Clone ();
			GameStatuas.gFireRandCamMove_Top		= (float[])GameStatuas.gFireRandCamMove_TopBase.Clone ();
			GameStatuas.gFireRandCamMove_Right		= (float[])GameStatuas.gFireRandCamMove_RightBase.Clone ();
			GameStatuas.gFireRandCamMove_Left		= (float[])GameStatuas.gFireRandCamMove_LeftBase.Clone ();
			ES2.Save(GameStatuas.gFireRandVec_Top,			"GameStatuas?tag=FireRandVec_Top");
			ES2.Save(GameStatuas.gFireRandCamMove_Top,		"GameStatuas?tag=FireRandCamMove_Top");
			ES2.Save(GameStatuas.gFireRandCamMove_Right,	"GameStatuas?tag=FireRandCamMove_Right");
			ES2.Save(GameStatuas.gFireRandCamMove_Left,		"GameStatuas?tag=FireRandCamMove_Left");
			
			mSetList.SetList1 ();
			
		} else {
			// Set 2 is reset from the same Base arrays as set 1, so both sets hold equal values
			// after each is reset.
			GameStatuas.gFireRandVec_Top_2			= (float[])GameStatuas.gFireRandVec_TopBase.Clone ();
			GameStatuas.gFireRandCamMove_Top_2		= (float[])GameStatuas.gFireRandCamMove_TopBase.Clone ();
			GameStatuas.gFireRandCamMove_Right_2	= (float[])GameStatuas.gFireRandCamMove_RightBase.Clone ();
			GameStatuas.gFireRandCamMove_Left_2		= (float[])GameStatuas.gFireRandCamMove_LeftBase.Clone ();
			ES2.Save(GameStatuas.gFireRandVec_Top_2,		"GameStatuas?tag=FireRandVec_Top_2");
			ES2.Save(GameStatuas.gFireRandCamMove_Top_2,	"GameStatuas?tag=FireRandCamMove_Top_2");
			ES2.Save(GameStatuas.gFireRandCamMove_Right_2,	"GameStatuas?tag=FireRandCamMove_Right_2");
			ES2.Save(GameStatuas.gFireRandCamMove_Left_2,	"GameStatuas?tag=FireRandCamMove_Left_2");
			
			mSetList.SetList2 ();
		}
	}
}

/*
 * Fills four columns of input fields with the 30 recoil values from one of two sets stored in
 * GameStatuas, each formatted to three decimal places.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class Setting_Gun : MonoBehaviour
{
    public List<InputField> mList_d_Top;

    public List<InputField> mList_h_Top;
    public List<InputField> mList_h_Left;
    public List<InputField> mList_h_Right;

    public void SetList1()
    {
        // The count is fixed at 30, so every list and array read here needs at least 30 entries or
        // the indexing throws.
        for (int i = 0; i < 30; i++)
        {
            mList_d_Top[i].text = GameStatuas.gFireRandVec_Top[i].ToString("N3");

            mList_h_Top[i].text = GameStatuas.gFireRandCamMove_Top[i].ToString("N3");
            mList_h_Left[i].text = GameStatuas.gFireRandCamMove_Left[i].ToString("N3");
            mList_h_Right[i].text = GameStatuas.gFireRandCamMove_Right[i].ToString("N3");
        }
    }

    /// <summary>
    /// Same as SetList1, but reads the second set from the _2 arrays.
    /// </summary>
    public void SetList2()
    {
        for (int i = 0; i < 30; i++)
        {
            mList_d_Top[i].text = GameStatuas.gFireRandVec_Top_2[i].ToString("N3"); 

            mList_h_Top[i].text = GameStatuas.gFireRandCamMove_Top_2[i].ToString("N3");
            mList_h_Left[i].text = GameStatuas.gFireRandCamMove_Left_2[i].ToString("N3");
            mList_h_Right[i].text = GameStatuas.gFireRandCamMove_Right_2[i].ToString("N3");
        }
    }
}

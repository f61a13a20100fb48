/*
 * Handles a single layout element. A press selects it: every element is first deselected through
 * the manager, and then this one registers itself as the manager's selectUI. A drag moves the
 * selected element within fixed bounds, and SelectClear dims its image to mark it unselected.
 * Neither a press nor a drag works in slot 0.
 */
using UnityEngine;
using UnityEngine.UI;

public class UI_Status : MonoBehaviour {
    public UI_SettingManager mManager;

    public bool mIsSelect = false;

    public Image mImg;

    public void UI_Press()
    {
        if (GameStatuas.gUISelect == 0)
        {
            return;
        }

        if (!mIsSelect)
        {
            mManager.UI_SelectClear();
            mIsSelect = true;
            mImg.color = new Color(1.0f,1.0f,1.0f,1.0f);
            mManager.selectUI = this;

        }
    }

    public void UI_Drag(float horizontal,float vertical)
    {
        if (GameStatuas.gUISelect == 0)
        {
            return;
        }

        if (mIsSelect)
        {
            // Each input unit moves the element 40 local units, and the result is then clamped to
            // -400..400 on x and -230..230 on y.
            float posx = this.transform.localPosition.x + horizontal * 40.0f;
            float posy = this.transform.localPosition.y + vertical * 40.0f;


            if (posx < -400.0f)
            {
                posx = -400.0f;
            }
            if (posx > 400.0f)
            {
                posx = 400.0f;
            }
            if (posy < -230.0f)
            {
                posy = -230.0f;
            }
            if (posy > 230.0f)
            {
                posy = 230.0f;
            }

            this.transform.localPosition = new Vector3(posx,posy,0.0f);
        }
    }

    public void SelectClear()
    {
        mIsSelect = false;
        mImg.color = new Color(1.0f, 1.0f, 1.0f, 0.5882353f);
    }
}

/*
 * Drives the title and mode-select screen. The object it sits on spins about its y axis each
 * frame. Awake either reopens the screen requested by GameStatuas.gModeType or loads the app data,
 * and Start preloads an interstitial ad through the nend plugin. Press_Title swaps the title for
 * mode select, selects Annihilate, and shows the ad by counting gADShowCnt down. Each
 * Press_Button_ method shows one mode's panel, moves the others to x = -2000, and shifts its own
 * button 20 units right of the rest to mark it as selected.
 */
using UnityEngine;
using NendUnityPlugin.AD;
using UnityEngine.UI;

public class Manager_Top : MonoBehaviour
{
    /// <summary>
    /// Degrees added to the y rotation each frame, so the spin speed follows the frame rate: 0.25
    /// at 60 fps is 15 degrees per second.
    /// </summary>
    public float angle = 0.25f;

    public RectTransform mTop;
    public RectTransform mModeSelect;
	public RectTransform mMode_Annihilate;
	public RectTransform mMode_Indoor;
	public RectTransform mMode_TheStairs;
	public RectTransform mMode_UrbanArea;
    public RectTransform mMode_Sniping;
	public RectTransform mButton_Annihilate;
	public RectTransform mButton_Indoor;
	public RectTransform mButton_TheStairs;
	public RectTransform mButton_UrbanArea;
    public RectTransform mButton_Sniping;

    private void Update()
    {
        transform.Rotate(new Vector3(0, angle, 0));
    }

    /// <summary>
    /// Runs before Start. When gIsDatLoad is set, Load_StartApp is skipped and gModeType picks the
    /// screen: 1 reopens mode select, 2 reopens it on TheStairs, and any other value stays on the
    /// title. gModeType is then reset to 0, which Open_Setting also reads as being on this menu.
    /// </summary>
    private void Awake()
    {
        if (GameStatuas.gIsDatLoad)
        {
            if(GameStatuas.gModeType == 1)
            {
                Press_Title();
            }
            else if (GameStatuas.gModeType == 2)
            {
                Press_Title();
                // Press_Title selects Annihilate first, so TheStairs has to be pressed after it to
                // stay selected.
                Press_Button_TheStairs();
            }
            GameStatuas.gModeType = 0;
        }
        else
        {
            GameStatuas.Load_StartApp();
        }
    }

    /// <summary>
    /// Loads the interstitial so the later Show in Press_Title has an ad ready.
    /// </summary>
    void Start()
    {
        // 広告読み込み
        NendAdInterstitial.Instance.Load("YOUR_NEND_API_KEY", "YOUR_NEND_SPOT_ID");
    }

	/// <summary>
	/// The ad shows when the counter is at or below 0, and the counter is then reset to
	/// gADShowInterval. With an interval of 3, the presses go: show, 3→2, 2→1, 1→0, show, so one
	/// press in every interval + 1 shows the ad.
	/// </summary>
	public void Press_Title()
	{
		mTop.localPosition = new Vector3(-2000f,0f,0f);
		mModeSelect.localPosition = new Vector3(0f,0f,0f);

        Press_Button_Annihilate();

        // ブログラムにて広告表示

        // 設定した表示頻度を満たしているかどうか
        if (GameStatuas.gADShowCnt <= 0)
        {
            // 表示頻度を満たしていたら、広告を表示する
            NendAdInterstitial.Instance.Show();

            // 表示したので、カウントを初期化
            GameStatuas.gADShowCnt = GameStatuas.gADShowInterval;
        }
        else
        {
            //表示頻度を満たしていなかったら、実行ごとにカウントを１減らす
            --GameStatuas.gADShowCnt;
        }
    }

	/// <summary>
	/// The selected button sits at x -260 and the rest at -280. The y values fix the list order
	/// from top to bottom: Annihilate 137, TheStairs 62, Sniping -13, Indoor -88, UrbanArea -163.
	/// </summary>
	public void Press_Button_Annihilate()
	{
		mMode_Annihilate.localPosition = new Vector3(0f,0f,0f);
		mMode_Indoor.localPosition = new Vector3(-2000f,0f,0f);
        mMode_TheStairs.localPosition = new Vector3(-2000f, 0f, 0f);
        mMode_UrbanArea.localPosition = new Vector3(-2000f, 0f, 0f);
        mMode_Sniping.localPosition = new Vector3(-2000f, 0f, 0f);

        mButton_Annihilate.localPosition = new Vector3(-260f, 137f, 0f);
        mButton_Indoor.localPosition = new Vector3(-280f, -88f, 0f);
        mButton_TheStairs.localPosition = new Vector3(-280f, 62f, 0f);
        mButton_UrbanArea.localPosition = new Vector3(-280f, -163f, 0f);
        mButton_Sniping.localPosition = new Vector3(-280f, -13f, 0f);
    }

    /// <summary>
    /// Same layout as Annihilate, with Indoor selected.
    /// </summary>
    public void Press_Button_Indoor()
    {
        mMode_Annihilate.localPosition = new Vector3(-2000f, 0f, 0f);
        mMode_Indoor.localPosition = new Vector3(0f, 0f, 0f);
        mMode_TheStairs.localPosition = new Vector3(-2000f, 0f, 0f);
        mMode_UrbanArea.localPosition = new Vector3(-2000f, 0f, 0f);
        mMode_Sniping.localPosition = new Vector3(-2000f, 0f, 0f);

        mButton_Annihilate.localPosition = new Vector3(-280f, 137f, 0f);
        mButton_Indoor.localPosition = new Vector3(-260f, -88f, 0f);
        mButton_TheStairs.localPosition = new Vector3(-280f, 62f, 0f);
        mButton_UrbanArea.localPosition = new Vector3(-280f, -163f, 0f);
        mButton_Sniping.localPosition = new Vector3(-280f, -13f, 0f);
    }

    /// <summary>
    /// Same layout, with TheStairs selected; Awake also calls this for gModeType 2.
    /// </summary>
    public void Press_Button_TheStairs()
    {
        mMode_Annihilate.localPosition = new Vector3(-2000f, 0f, 0f);
        mMode_Indoor.localPosition = new Vector3(-2000f, 0f, 0f);
        mMode_TheStairs.localPosition = new Vector3(0f, 0f, 0f);
        mMode_UrbanArea.localPosition = new Vector3(-2000f, 0f, 0f);
        mMode_Sniping.localPosition = new Vector3(-2000f, 0f, 0f);

        mButton_Annihilate.localPosition = new Vector3(-280f, 137f, 0f);
        mButton_Indoor.localPosition = new Vector3(-280f, -88f, 0f);
        mButton_TheStairs.localPosition = new Vector3(-260f, 62f, 0f);
        mButton_UrbanArea.localPosition = new Vector3(-280f, -163f, 0f);
        mButton_Sniping.localPosition = new Vector3(-280f, -13f, 0f);
    }

    /// <summary>
    /// Same layout, with UrbanArea selected.
    /// </summary>
    public void Press_Button_UrbanArea()
    {
        mMode_Annihilate.localPosition = new Vector3(-2000f, 0f, 0f);
        mMode_Indoor.localPosition = new Vector3(-2000f, 0f, 0f);
        mMode_TheStairs.localPosition = new Vector3(-2000f, 0f, 0f);
        mMode_UrbanArea.localPosition = new Vector3(0f, 0f, 0f);
        mMode_Sniping.localPosition = new Vector3(-2000f, 0f, 0f);

        mButton_Annihilate.localPosition = new Vector3(-280f, 137f, 0f);
        mButton_Indoor.localPosition = new Vector3(-280f, -88f, 0f);
        mButton_TheStairs.localPosition = new Vector3(-280f, 62f, 0f);
        mButton_UrbanArea.localPosition = new Vector3(-260f, -163f, 0f);
        mButton_Sniping.localPosition = new Vector3(-280f, -13f, 0f);
    }

    /// <summary>
    /// Same layout, with Sniping selected.
    /// </summary>
    public void Press_Button_Sniping()
    {
        mMode_Annihilate.localPosition = new Vector3(-2000f, 0f, 0f);
        mMode_Indoor.localPosition = new Vector3(-2000f, 0f, 0f);
        mMode_TheStairs.localPosition = new Vector3(-2000f, 0f, 0f);
        mMode_UrbanArea.localPosition = new Vector3(-2000f, 0f, 0f);
        mMode_Sniping.localPosition = new Vector3(0f, 0f, 0f);

        mButton_Annihilate.localPosition = new Vector3(-280f, 137f, 0f);
        mButton_Indoor.localPosition = new Vector3(-280f, -88f, 0f);
        mButton_TheStairs.localPosition = new Vector3(-280f, 62f, 0f);
        mButton_UrbanArea.localPosition = new Vector3(-280f, -163f, 0f);
        mButton_Sniping.localPosition = new Vector3(-260f, -13f, 0f);
    }



}

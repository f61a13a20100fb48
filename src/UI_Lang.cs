using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

/// <summary>
/// Fills fixed text slots for the current language, where gLangFlag 0 is Japanese and 1 is English.
/// mListText needs at least 53 entries and mListImgSw at least 2, or indexing throws.
/// </summary>
public class UI_Lang : MonoBehaviour {
	public	List<Image> mListImgSw;
	public	List<Text> mListText;
	
	void Start () {
		// Texts are rewritten at start only when the flag is not 0, so the scene's own texts must
		// already be the Japanese ones.
		if (GameStatuas.gLangFlag != 0) {
			SetLangTextList ();
		}
	}

	public void Press_Lang_JP () {
		// Choosing the current language returns early, with no save and no rewrite.
		if (GameStatuas.gLangFlag == 0) {
			return;
		}
		
		GameStatuas.gLangFlag = 0;
		// Saved before the rewrite, so the choice persists across scenes and sessions.
		ES2.Save (GameStatuas.gLangFlag, "GameStatuas?tag=LangFlag");
		SetLangTextList ();
	}
	public void Press_Lang_Eng () {
		if (GameStatuas.gLangFlag == 1) {
			return;
		}
		
		GameStatuas.gLangFlag = 1;
		ES2.Save (GameStatuas.gLangFlag, "GameStatuas?tag=LangFlag");
		SetLangTextList ();
	}
	
	public void SetLangTextList () {
		// Any value other than 1 falls to the Japanese branch.
		if (GameStatuas.gLangFlag == 1) {
			// Image 0 is lit for Japanese and image 1 for English.
			mListImgSw [0].color	= new Vector4 (1, 1, 1, 0);	//	言語
			mListImgSw [1].color	= new Vector4 (1, 1, 1, 1);

			// Both branches must set the same slot numbers. A new text needs the same index in
			// both.
			mListText [0].text	= "R u s h";						//	ラッシュ
			mListText [1].text	= "The Stairs";					//	階　段
			mListText [2].text	= "Sniping";						//	スナイプ
			mListText [3].text	= "Indoor";							//	屋　内
			mListText [4].text	= "Urban Area";						//	市　街　地

			mListText [5].text	= "Time Limit";						//	制限時間
			mListText [6].text	= "30sec";							//	30秒
			mListText [7].text	= "60sec";							//	60秒
			mListText [8].text	= "90sec";							//	90秒
			mListText [9].text	= "Enemy Fire";						//	敵の攻撃
			mListText [10].text	= "Obstacle";						//	マップ障害物
			
			mListText [11].text	= "Start";							//	スタート
			mListText [12].text	= "Rotation";						//	階段の向き
			mListText [13].text	= "Turn Right";						//	右回り
			mListText [14].text	= "Turn Left";						//	左回り
			
			mListText [15].text	= "Destination";					//	目的地
			mListText [16].text	= "Up";								//	上
			mListText [17].text	= "Down";							//	下

			// Slots 9 and 18, 11 and 19, and 34 and 44 are separate Text objects sharing a
			// caption. Each one must be set.
			mListText [18].text	= "Enemy Fire";						//	敵の攻撃
			
			mListText [19].text	= "Start";							//	スタート
			mListText [20].text	= "in preparation";					//	準備中です

			mListText [21].text	= "in preparation";					//	準備中です
			mListText [22].text	= "in preparation";					//	準備中です
			
			mListText [23].text	= "Setting";						//	設　定
			mListText [24].text	= "UI Custom";						//	UIカスタマイズ
			mListText [25].text	= "Recoil Setting";					//	反 動 設 定
			mListText [26].text	= "Language";						//	言語
			mListText [27].text	= "Japanese";						//	日本語
			mListText [28].text	= "English";						//	英語
			mListText [29].text	= "View Sensitivity";				//	視点移動感度

			mListText [30].text	= "Move Speed";						//	移動速度
			mListText [31].text	= "BGM Volume";						//	BGM音量
			mListText [32].text	= "SE Volume";						//	効果音音量
			
			mListText [33].text	= "Default";						//	デフォルト
			mListText [34].text	= "Set 1";							//	セット１
			mListText [35].text	= "Set 2";							//	セット２
			mListText [36].text	= "Set 3";							//	セット３
			mListText [37].text	= "Reset";							//	初期化
			mListText [38].text	= "Save";							//	保存
			mListText [39].text	= "End";							//	終了
			mListText [40].text	= "Scatter";						//	集弾
			mListText [41].text	= "Recoil\nUp";						//	反動\n上
			mListText [42].text	= "Recoil\nLeft";					//	反動\n左
			mListText [43].text	= "Recoil\nRight";					//	反動\n右
			
			mListText [44].text	= "Set 1";							//	セット１
			mListText [45].text	= "Set 2";							//	セット２
			mListText [46].text	= "Reset";							//	初期化
			mListText [47].text	= "End";							//	終了

			// The help text for the recoil list explains that row numbers 1–30 are shot counts
			// within a burst.
			mListText [48].text	= "num 1〜30：Firing Count\nThe 5 Firing, The 5 collection / rebound is reflected\nScatter：The larger the number the more the bullet gets scattered\nRecoil：The larger the numerical value, the larger the recoil";
														//	左の数字 1〜30：連射カウント\n5連射した時は5番目の集弾/反動が反映される\n集弾：数値が大きいほど弾が散る\n反動：数値が大きいほどブレる

			mListText [49].text	= "Enemy Killed";					//	倒した敵の数
			mListText [50].text	= "Shot";							//	発射数
			mListText [51].text	= "Hit";							//	命中数
			mListText [52].text	= "Accuracy";						//	命中率

		} else {

			mListImgSw [0].color	= new Vector4 (1, 1, 1, 1);	//	言語
			mListImgSw [1].color	= new Vector4 (1, 1, 1, 0);

			mListText [0].text	= "ラッシュ";						//	ラッシュ
			mListText [1].text	= "階　段";							//	階　段
			mListText [2].text	= "スナイプ";						//	スナイプ
			mListText [3].text	= "屋　内";							//	屋　内
			mListText [4].text	= "市 街 地";						//	市　街　地

			mListText [5].text	= "制限時間";						//	制限時間
			mListText [6].text	= "30秒";							//	30秒
			mListText [7].text	= "60秒";							//	60秒
			mListText [8].text	= "90秒";							//	90秒
			mListText [9].text	= "敵の攻撃";						//	敵の攻撃
			mListText [10].text	= "マップ障害物";						//	マップ障害物
			
			mListText [11].text	= "スタート";						//	スタート
			mListText [12].text	= "階段の向き";						//	階段の向き
			mListText [13].text	= "右回り";							//	右回り
			mListText [14].text	= "左回り";							//	左回り
			
			mListText [15].text	= "目的地";							//	目的地
			mListText [16].text	= "上";								//	上
			mListText [17].text	= "下";								//	下

			mListText [18].text	= "敵の攻撃";						//	敵の攻撃
			
			mListText [19].text	= "スタート";						//	スタート
			mListText [20].text	= "準備中です";						//	準備中です

			mListText [21].text	= "準備中です";						//	準備中です
			mListText [22].text	= "準備中です";						//	準備中です
			
			mListText [23].text	= "設　定";							//	設　定
			mListText [24].text	= "UIカスタマイズ";					//	UIカスタマイズ
			mListText [25].text	= "反 動 設 定";					//	反 動 設 定
			mListText [26].text	= "言語";							//	言語
			mListText [27].text	= "日本語";							//	日本語
			mListText [28].text	= "英語";							//	英語
			mListText [29].text	= "視点移動感度";						//	視点移動感度

			mListText [30].text	= "移動速度";						//	移動速度
			mListText [31].text	= "BGM音量";						//	BGM音量
			mListText [32].text	= "効果音音量";						//	効果音音量
			
			mListText [33].text	= "デフォルト";						//	デフォルト
			mListText [34].text	= "セット１";						//	セット１
			mListText [35].text	= "セット２";						//	セット２
			mListText [36].text	= "セット３";						//	セット３
			mListText [37].text	= "初期化";							//	初期化
			mListText [38].text	= "保存";							//	保存
			mListText [39].text	= "終了";							//	終了
			mListText [40].text	= "集弾";							//	集弾
			mListText [41].text	= "反動\n上";						//	反動\n上
			mListText [42].text	= "反動\n左";						//	反動\n左
			mListText [43].text	= "反動\n右";						//	反動\n右
			
			mListText [44].text	= "セット１";						//	セット１
			mListText [45].text	= "セット２";						//	セット２
			mListText [46].text	= "初期化";							//	初期化
			mListText [47].text	= "終了";							//	終了

			mListText [48].text	= "左の数字 1〜30：連射カウント\n5連射した時は5番目の集弾/反動が反映される\n集弾：数値が大きいほど弾が散る\n反動：数値が大きいほどブレる";
														//	左の数字 1〜30：連射カウント\n5連射した時は5番目の集弾/反動が反映される\n集弾：数値が大きいほど弾が散る\n反動：数値が大きいほどブレる

			mListText [49].text	= "倒した敵の数";					//	倒した敵の数
			mListText [50].text	= "発射数";							//	発射数
			mListText [51].text	= "命中数";							//	命中数
			mListText [52].text	= "命中率";							//	命中率
		}
	}
}

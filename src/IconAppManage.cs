using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
#if (UNITY_IOS || UNITY_ANDROID)
using NendUnityPlugin.AD;
using NendUnityPlugin.Platform;
#endif

public class IconAppManage : MonoBehaviour {

	Image[] iconImage; //アイコン用配列
	public string[] IconURL_iOS;
	public string[] IconURL_android;
    readonly List<int> list = new List<int>() { 0, 1, 2, 3, 4, 5, 6 };


	void Start () {
		iconImage = GetComponentsInChildren<Image>();
        //アイコン シャッフル
        list.Shuffle ();
		for (int i = 0; i < iconImage.Length; i++) {
			iconImage[i].sprite = Resources.Load<Sprite>("picture/common/other_app_icon/Icon" + list[i]);
		}
	}

	/// <summary>
	/// アプリ・ストアへ飛ぶ処理
	/// 表示グループ１
	/// </summary>
	public void Icon_0(){
		OpenURL(0);
	}
	/// <summary>
	/// アプリ・ストアへ飛ぶ処理
	/// 表示グループ２
	/// </summary>
	public void Icon_1(){
		OpenURL(1);
	}
	/// <summary>
	/// アプリ・ストアへ飛ぶ処理
	/// 表示グループ３
	/// </summary>
	public void Icon_2(){
		OpenURL(2);
	}
	/// <summary>
	/// アプリ・ストアへ飛ぶ処理
	/// 表示グループ４
	/// </summary>
	public void Icon_3(){
		OpenURL(3);
	}
	/// <summary>
	/// アプリ・ストアへ飛ぶ処理
	/// 表示グループ５
	/// </summary>
	public void Icon_4(){
		OpenURL(4);
	}
	private void OpenURL(int num){		
		Application.OpenURL(IconURL_android[list[num]]);
	}
}

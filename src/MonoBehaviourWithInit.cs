using UnityEngine;

//初期化処理を一度だけ行うMonoBehaviourクラス
public class MonoBehaviourWithInit : MonoBehaviour
{
	//初期化済みかどうか
	private bool _isInitialized;

	//必要に応じて初期化する
	public void InitIfNeeded()
	{
		//初期化済みなら
		if (_isInitialized)
		{
			//終了
			return;
		}

		//初期化メソッドを呼ぶ
		Init();

		//初期化済み
		_isInitialized = true;
	}

	//初期化を実行
	protected virtual void Init()
	{
	}
    //オブジェクト生成時に呼ばれる
	protected virtual void Awake()
	{	
	}
}

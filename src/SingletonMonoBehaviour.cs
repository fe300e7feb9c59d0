/*
 * Gives each subclass T one scene-wide instance, found lazily by Instance and initialised once
 * through InitIfNeeded; Awake reads Instance so that duplicates are reported.
 */
using UnityEngine;

// シングルトンパターンを実装したクラス
public class SingletonMonoBehaviour<T> : MonoBehaviourWithInit where T : MonoBehaviourWithInit
{	
    // インスタンス
	private static T _instance;

    // インスタンスを外部へ露出させるプロパティ
    public static T Instance
    {
        get
        {
            // まだインスタンスが生成されていない場合は、シーンからスクリプトのインスタンスを探し、
            // インスタンスに設定する
            if (_instance == null)
            {
				// FindObjectOfType returns one active loaded object of type T. _instance is static
				// per closed generic type, so each subclass caches its own instance.
				_instance = (T) FindObjectOfType(typeof(T));
				if (_instance == null)
                {
					Debug.LogError (typeof(T) + " is nothing");
                }
				else
                {
					_instance.InitIfNeeded ();
                }
			}

			return _instance;
        }
    }

    // Awake()メソッドは、オブジェクトが初期化される際に呼び出される
	protected sealed override void Awake()
    {
        // 自分自身がインスタンスなら処理を終了し、そうでなければ重複をエラーとして出力する
        if (this == Instance)
        {
            return;
        }

        // A duplicate is only logged; it is neither destroyed nor disabled, and the cached
        // instance stays in place.
        Debug.LogError (typeof(T) + " is duplicated");
    }

}

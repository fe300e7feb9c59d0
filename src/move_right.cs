/*
 * Asks AreaMoveManager to move to area 2 and plays the move sound. This arrow icon is hidden when
 * the manager invokes rightmoveCallBack.
 */
using UnityEngine;

public class move_right : MonoBehaviour {

	[SerializeField] SEManager _seManager;
	public void RightMove(){
		AreaMoveManager areaMove = new AreaMoveManager ();
		areaMove.del = new AreaMoveManager.Delegate (rightmoveCallBack);
		areaMove.MoveForArea2 ();
		Debug.Log("rightmove");
		_seManager.moveSound();

	}

	public void rightmoveCallBack(){
		IconDelete ();
	}

	public void IconDelete(){
		this.gameObject.SetActive(false);
	}
		
}

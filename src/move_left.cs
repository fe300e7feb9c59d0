/*
 * Asks AreaMoveManager to move to area 1 and plays the move sound. This icon is hidden when the
 * manager invokes leftmoveCallBack.
 */
using UnityEngine;

public class move_left : MonoBehaviour {
	[SerializeField] SEManager _seManager;
	public void LeftMove(){
		AreaMoveManager areaMove = new AreaMoveManager ();
		areaMove.del = new AreaMoveManager.Delegate (leftmoveCallBack);
		areaMove.MoveForArea1 ();
		Debug.Log("lefttmove");
		_seManager.moveSound();
	}

	public void leftmoveCallBack(){
		IconDelete ();
	}

	public void IconDelete(){
		this.gameObject.SetActive(false);
	}
		
}

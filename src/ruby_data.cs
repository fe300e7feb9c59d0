using UnityEngine;

/// <summary>
/// This is a struct, so assigning or passing it copies every field.
/// </summary>
public struct ruby_data
{
	//ルビ用のやつ
	public int num1;
	public int num2;//ルビの場所
	public string txt;//ルビ
}

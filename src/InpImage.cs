/*
 * Handles one coin. f_ScaleUp records where the coin was picked, and f_returnToStart walks it back
 * there; on arrival it resets the cash box's flags and restores the coin's scale. make and toStart
 * are static and shared by all coins, so toStart holds the last recorded position.
 */
using UnityEngine;
using System.Collections.Generic;
using OBTAVEL;

public class InpImage : MonoBehaviour{
	public static bool make = false;
	public static Vector3 toStart;
	public int _ekvivalent;
	Vector3 start_scale;
	public List<AudioClip> ml_clip = new List<AudioClip>();
	void Start(){
		toStart = transform.position;
		start_scale = transform.localScale;
	}
	public InpImage f_ScaleUp(){
		AudioController.PlaySound (ml_clip [Random.Range(0, 3)]);
		
		transform.position = new Vector3 (transform.position.x, transform.position.y,transform.position.z);
		toStart = transform.position;
		return this;
	}
	public void f_Move(){
		Ray toMouse = Camera.main.ScreenPointToRay(Input.mousePosition);
		transform.position  = Vector3.Lerp(transform.position , new Vector3 (toMouse.origin.x, toMouse.origin.y, transform.position.z), Time.deltaTime * 10);
	}
	public void f_returnToStart(){
		make = true;
		// Moves at most deltaTime*10 units per call, which is about 0.17 per frame at 60 fps, so
		// it must be called every frame until it reaches toStart.
		transform.position  = Vector3.MoveTowards(transform.position , toStart, Time.deltaTime * 10);
		if (transform.position == toStart) {
			C_CashBoxControll.Instance.make = false;
			C_CashBoxControll.Instance.image = null;
			transform.localScale = start_scale;
			make = false;
			C_CashBoxControll.Instance.play_s = false;
		}
	}
}

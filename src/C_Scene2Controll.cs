/*
 * Plays the cutscene of arriving at a shop and picks its backdrop. If C_Scene3Controll._win is
 * false, a shop index is rolled; otherwise background 3 is shown. Escape, or the end of the
 * coroutine, calls SkipScene, which uses the same flag to enter the shop or go to the second
 * living room.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Core;
using OBTAVEL;
using DG.Tweening;

public class C_Scene2Controll : MonoBehaviour
{

	public List<Sprite> ml_Background = new List<Sprite> ();
	public C_Person mv_peppa, mv_george;
	public SpriteRenderer backgroundRenderer;
	public static int _numShop;
	public ParticleSystem smokeParticle;
	void Awake(){

		// Range(0, 3) yields 0 to 2. When not won, the value is rotated by one (0→1, 1→2, 2→0),
		// and static _numShop keeps it for C_Scene4Controll's backdrop.
		_numShop = Random.Range (0, 3);

		if (!C_Scene3Controll._win) {
			if (_numShop == 2) {
				_numShop = 0;
			} else {
				_numShop++;
			}
			backgroundRenderer.sprite = ml_Background [_numShop];
		} else {
			backgroundRenderer.sprite = ml_Background[3];
		}
	}

	void Start () {
		KeyListener.OnKeyPressed += KeyListener_OnKeyPressed;
		StartCoroutine(CutsceneAction ());
	}
	
	void OnDisable () {
		KeyListener.OnKeyPressed -= KeyListener_OnKeyPressed;
	}

	void KeyListener_OnKeyPressed (KeyCode key)
	{
		if (key == KeyCode.Escape) {
			SkipScene ();
		}
	}
	/// <summary>
	/// The steps run on fixed delays: 0.8 s before both characters get out, 5 s before the smoke
	/// stops, and 0.7 s more before leaving.
	/// </summary>
	IEnumerator CutsceneAction(){
		AudioController.PlaySound ("car_stop");
		mv_peppa.Animation.SetBool ("car_idle", true);
		mv_george.Animation.SetBool ("car_idle", true); 
		yield return new WaitForSeconds(0.8f);
		mv_peppa.Animation.SetBool ("car_out", true);
		mv_george.Animation.SetBool ("car_out", true);
		yield return new WaitForSeconds (5);
		smokeParticle.Stop ();
		yield return new WaitForSeconds(0.7f);
		SkipScene ();
	}
	public void SkipScene () {
		if (!C_Scene3Controll._win) {
			OBTAVEL.SceneLoader.SwitchToScene (OBTAVEL.Scenes.shop_inside);
		} else {
			OBTAVEL.SceneLoader.SwitchToScene (OBTAVEL.Scenes.LivingRoom2);
		}
	}
}

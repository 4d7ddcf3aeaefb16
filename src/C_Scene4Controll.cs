/*
 * Plays the car-departure cutscene over a backdrop chosen by PlayerPrefs "LastScene". After Scene1
 * it uses index 3; otherwise it uses the shop index left in C_Scene2Controll._numShop. The
 * coroutine moves on to ride_to_shop by itself, and Escape jumps there early with a half-second
 * fade.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using OBTAVEL;

public class C_Scene4Controll : MonoBehaviour
{
	public List<Sprite> ml_Background = new List<Sprite>(); 
	public Animator _car;
	public GameObject car;
	public SpriteRenderer backgroundRenderer;

	void Awake(){
	if(PlayerPrefs.GetString ("LastScene").Equals ("Scene1")) {
			backgroundRenderer.sprite = ml_Background [3];
		}
	else { backgroundRenderer.sprite = ml_Background [C_Scene2Controll._numShop]; }
	
	}

	void Start(){
		StartCoroutine (CutsceneAction ());
		OBTAVEL.KeyListener.OnKeyPressed += KeyListener_OnKeyPressed;
	}

	void OnDisable(){
		OBTAVEL.KeyListener.OnKeyPressed -= KeyListener_OnKeyPressed;
	}

	void KeyListener_OnKeyPressed (KeyCode key)
	{
		if (key == KeyCode.Escape) {
			SkipScene ();
		}
	}

	System.Collections.IEnumerator CutsceneAction(){
		_car.Play ("car_startin");

		// Coming from Scene1, the car waits for half the seconds PlayVoice returns, so it pulls
		// away partway through the narration.
		if(PlayerPrefs.GetString ("LastScene").Equals ("Scene1"))
			yield return new WaitForSeconds(AudioController.PlayVoice("dp - Father, Hippy and Gi go to buy holiday clothes") / 2);
		
		_car.enabled = true;

		AudioController.PlaySound("car_start");

		// Gives the start animation and sound 2.8 s before the scene switches.
		yield return new WaitForSeconds (2.8f);
		car.transform.localPosition =	new Vector3 (car.transform.localPosition.x, 20f, car.transform.localPosition.z);
		SceneLoader.SwitchToScene (Scenes.ride_to_shop);
	}
	public void SkipScene () {

		SceneLoader.SwitchToScene (Scenes.ride_to_shop, OBTAVEL.SceneManagement.TransitionMethod.fade,0.5f);
	}
}

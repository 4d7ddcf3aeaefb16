/*
 * Runs a paying minigame. The player taps coins and releases them near a centre panel, and the
 * panel's summed value is compared with the amount shown in leftText. Update handles input and a
 * hint pulse until _done is set. Each release recomputes the total in f_TextChange, which either
 * waits for more coins, ends the scene through f_NextScene, or starts a change chain in which
 * f_ReturnDelivery and f_TextChange2 call each other from tween callbacks. The static Instance
 * lets InpImage clear this object's make, image and play_s flags.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using System.Collections.Generic;
using OBTAVEL;
using DG.Tweening;
public class C_CashBoxControll : MonoBehaviour { 
	/// <summary>
	/// Set in Awake and cleared in OnDestroy, so it refers to this object only while the scene
	/// holds it.
	/// </summary>
	public static C_CashBoxControll Instance;
	/// <summary>
	/// Static, so a value assigned before the scene loads is what Start copies into leftText; 15 is
	/// the value otherwise.
	/// </summary>
	public static int _money = 15;
	public Text rightText;
	public Text centerText;
	public Text leftText;
	public Image pricePanelRenderer;
	public List<GameObject> ml_money = new List<GameObject> ();
	/// <summary>
	/// Coin stacks by value: 0 holds 1s, 1 holds 2s, 2 holds 5s and 3 holds 10s, matching the
	/// switch in f_Click and the ml_money prefabs.
	/// </summary>
	public Transform [] money;
	public InpImage image {get;set;}
	public bool make{get;set;}
	public GameObject mv_CentrePanel, mv_DeliverySpawn;
	public List<AudioClip> ml_clip = new List<AudioClip>();
	public bool play_s{ get; set;}
	public bool _done { get; set;}
	public Text wellDoneText;
	public CanvasGroup wellDoneGroup;
	private float time;
	public float period;
	void Awake(){
		Instance = this;
	}

	void Start () {
		time = Time.time;
		leftText.text = _money.ToString ();
	}

	void OnDestroy () {
		Instance = null;
	}

	/// <summary>
	/// Once _done is set by overpaying or an exact match, coins can no longer be picked while
	/// change is paid or the scene closes.
	/// </summary>
	void Update () {
		if (_done == false) {
			f_Click ();
			f_Blink ();
		}
	}

	void f_Blink(){
		// Pulses the largest coin that fits the shortfall, left minus right. For example, price 15
		// with 7 on the panel gives 8, so money[2] grows to 1 and shrinks back to 0.8 over one
		// second. A shortfall of 0 or less pulses nothing.
		if (Time.time > time + period) {
			int randNumb = int.Parse (leftText.text) - int.Parse (rightText.text);
			time = Time.time;
			if (randNumb >= 10) {
				money [3].DOScale (new Vector3(1,1,1) , 0.5f).SetEase (Ease.Linear).OnComplete(()=>
				{ 
						money [3].DOScale (new Vector3(0.8f,0.8f,0.8f) , 0.5f).SetEase (Ease.Linear);
				});
			} else {
				if (randNumb >= 5 && randNumb < 10) {
					money [2].DOScale (new Vector3(1,1,1) , 0.5f).SetEase (Ease.Linear).OnComplete(()=>
					{ 
							money [2].DOScale (new Vector3(0.8f,0.8f,0.8f) , 0.5f).SetEase (Ease.Linear);
					});
				} else {
					if (randNumb >= 2 && randNumb < 5) {
						money [1].DOScale (new Vector3(1,1,1) , 0.5f).SetEase (Ease.Linear).OnComplete(()=>
						{ 
								money [1].DOScale (new Vector3(0.8f,0.8f,0.8f) , 0.5f).SetEase (Ease.Linear);
						});
					} 
				}
			}
			if (randNumb == 1) {
				money [0].DOScale (new Vector3(1,1,1) , 0.5f).SetEase (Ease.Linear).OnComplete(()=>
				{ 
						money [0].DOScale (new Vector3(0.8f,0.8f,0.8f) , 0.5f).SetEase (Ease.Linear);
				});
			}
		}
	}

	void f_Click(){		
		// Picking is ignored over UI elements and while make is set, so a coin that is still
		// returning isn't replaced.
		if (!EventSystem.current.IsPointerOverGameObject ()) {
			if (Input.GetMouseButtonDown (0)) {
				if (make == false) {
					RaycastHit2D hit = Physics2D.Raycast (Camera.main.ScreenToWorldPoint (Input.mousePosition), Vector2.zero);
						if (hit.collider != null) {
							image = image = hit.collider.GetComponent<InpImage> ();
							if (image) {
								image.f_ScaleUp ();
							} 
					    }

				}

			}
		}
		if (Input.GetMouseButtonUp (0)) {
			if (image != null) {
				// Releasing within 15 world units of the centre panel pays the coin. It joins the
				// panel at a random local offset and the total is recomputed.
				if (Vector3.Distance (image.transform.position, mv_CentrePanel.transform.position) < 15) {
					image.transform.SetParent (mv_CentrePanel.transform, false);
					image.transform.localPosition = new Vector3 (Random.Range(-3,3), Random.Range(-0.5f,0.5f), 0);
					image = null;
					f_TextChange ();
				}
				else {
						// Otherwise the coin goes back to the stack for its value. A value other
						// than 1, 2, 5 or 10 keeps its current parent but still gets the small
						// offset.
						switch(image._ekvivalent){
						case 1:
							image.transform.SetParent (money [0], false);
							break;
						case 2:
							image.transform.SetParent (money [1], false);
							break;
						case 5:
							image.transform.SetParent (money [2], false);
							break;
						case 10:
							image.transform.SetParent (money [3], false);
							break;
						}
						image.transform.localPosition = new Vector3 (Random.Range(-0.1f, 0.1f), Random.Range(-0.1f, 0.1f), 0);
						make = false;
						image = null;
						f_TextChange ();
					}
			}
		if (make && play_s == false) {
				play_s = true;
		}
	}
		// While make is set, the held coin steps toward its start every frame until
		// f_returnToStart clears make and image on arrival.
		if(make){
			image.f_returnToStart ();
		}
		
	}
	void f_TextChange(){
		pricePanelRenderer.color = Color.yellow;
		// Sums the panel's children each time, so each child needs InpImage. For example, 10 + 10
		// against a price of 15 gives 20, which is over.
		int randNumb = 0;

		for (int i = 0; i < mv_CentrePanel.transform.childCount; i++) {
			randNumb += mv_CentrePanel.transform.GetChild (i).GetComponent<InpImage> ()._ekvivalent;
		}

		rightText.text = randNumb.ToString ();
		if (randNumb > int.Parse (leftText.text)) {
			_done = true;
			centerText.text = ">";
			pricePanelRenderer.color = Color.red;
			// With 20 paid against 15, the 5 difference is paid back as change.
			f_ReturnDelivery (randNumb - int.Parse (leftText.text));
			
		} else 	if (randNumb < int.Parse (leftText.text)) {
			centerText.text = "<";
			pricePanelRenderer.color = Color.yellow;
		} else {
			_done = true;
			centerText.text = "=";
			pricePanelRenderer.color = Color.green;
			StartCoroutine ("f_NextScene");
		}
	}
	/// <summary>
	/// Disabling the component stops Update, but this coroutine keeps running. Alpha rises by twice
	/// the frame time each frame, so the fade takes about half a second; the next scene loads one
	/// second after that.
	/// </summary>
	IEnumerator f_NextScene(){
		AudioController.PlaySound (ml_clip [0]);
		this.enabled = false;
		wellDoneGroup.gameObject.SetActive (true);
		if (Languages.GetLanguage ().ToString() == "Russian") {
			wellDoneText.text = "Отлично!";
		}
		else {
			wellDoneText.text = "Well Done!";
		}
		while (wellDoneGroup.alpha < 1) {
			wellDoneGroup.alpha += Time.deltaTime * 2f;
			yield return null;
		}
		yield return new WaitForSeconds (1f);
		_done = false;
		SkipScene ();
	}

	public void SkipScene () {
		SceneLoader.SwitchToScene (Scenes.ride_from_shop);
	}

	/// <summary>
	/// Pays change one coin at a time by choosing the largest value that fits. The coin flies from
	/// the delivery spawn to its stack in one second, and the callback subtracts it and calls
	/// f_TextChange2. For example, 8 is paid as 5, then 2, then 1.
	/// </summary>
	void f_ReturnDelivery(int delivery){
		if (delivery >= 10) {
			Transform newMon = Instantiate (ml_money [3]).transform;
			newMon.parent = money [3];
			newMon.position = mv_DeliverySpawn.transform.position;
			newMon.localScale = Vector3.one;
			newMon.DOLocalMove (Vector3.zero, 1).OnComplete (()=>{delivery = delivery - 10; f_TextChange2 (delivery);  AudioController.PlaySound(ml_clip[Random.Range(4, 7)]);});
		} else 	if (delivery >= 5 && delivery < 10) {
			Transform newMon = Instantiate (ml_money [2]).transform;
			newMon.parent = money [2];
			newMon.position = mv_DeliverySpawn.transform.position;
			newMon.localScale = Vector3.one;
			newMon.DOLocalMove (Vector3.zero, 1).OnComplete (()=>{delivery = delivery - 5; f_TextChange2 (delivery); AudioController.PlaySound(ml_clip[Random.Range(4, 7)]);});
		} else{ if (delivery >= 2 && delivery < 5) {
				Transform newMon = Instantiate (ml_money [1]).transform;
				newMon.parent = money [1];
				newMon.position = mv_DeliverySpawn.transform.position;
				newMon.localScale = Vector3.one;
				newMon.DOLocalMove (Vector3.zero, 1).OnComplete (()=>{delivery = delivery - 2; f_TextChange2 (delivery); AudioController.PlaySound(ml_clip[Random.Range(1, 4)]);});
			}else { if (delivery == 1) {
					Transform newMon = Instantiate (ml_money [0]).transform;
					newMon.parent = money [0];
					newMon.position = mv_DeliverySpawn.transform.position;
					newMon.localScale = Vector3.one;
					newMon.DOLocalMove (Vector3.zero, 1).OnComplete (()=>{delivery -= 1; f_TextChange2 (delivery); AudioController.PlaySound(ml_clip[Random.Range(1, 4)]);});
				}
			}
		}
	}
	/// <summary>
	/// Shows the price plus what is still owed, so the figure counts down. With price 12 and 8 owed
	/// it reads 15, 13 and then 12, when the finishing branch runs.
	/// </summary>
	void f_TextChange2(int delivery){
		if (delivery == 0) {
			rightText.text = (int.Parse (leftText.text) + delivery).ToString ();
			_done = true;
			centerText.text = "=";
			pricePanelRenderer.color = Color.green;
			StartCoroutine ("f_NextScene");
		} else {
			rightText.text = (int.Parse (leftText.text) + delivery).ToString ();
			f_ReturnDelivery (delivery);
		}
	}
}

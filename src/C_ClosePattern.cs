/*
 * Dresses a character from one costume index: a JSON list of per-costume placements is loaded from
 * Resources, then the head, body, held item and each leg get the sprite at that index plus the
 * position and scale from the matching JSON entry. Awake picks a random index below the head
 * sprite count.
 */
using UnityEngine;
using System.Collections.Generic;
using LitJson;

public class C_ClosePattern : MonoBehaviour {
	public List<C_FamilyProperties> ml_closeProperties = new List<C_FamilyProperties> ();
	public string json_name;

	public GameObject mv_head;	
	public GameObject mv_body;
	public GameObject mv_thing;

	public List<GameObject> ml_leg = new List<GameObject> (); 

	public List<Sprite> ml_HeadItems = new List<Sprite> ();
	public List<Sprite> ml_BodyItems = new List<Sprite> ();
	public List<Sprite> ml_ThingItems = new List<Sprite> ();
	public List<Sprite> ml_LegItems = new List<Sprite> ();

	void Awake () {
		f_DressPattern (Random.Range (0, ml_HeadItems.Count));
	}

	/// <summary>
	/// Dresses the character in the outfit at index ii; the callers pass a costume number 41–47.
	/// </summary>
	public void f_DressPattern (int ii) {
		// Loaded and parsed again on each call, from the Resources path Jsons/ plus json_name.
		TextAsset txtAsset = Resources.Load (string.Format("Jsons/{0}",json_name)) as TextAsset;
		ml_closeProperties = JsonMapper.ToObject<List<C_FamilyProperties>> (txtAsset.text);

		// ii must be a valid index into all four sprite lists and the JSON list, which must share
		// one costume order.
		mv_head.GetComponent<SpriteRenderer> ().sprite = ml_HeadItems [ii];
		mv_head.transform.localPosition = ml_closeProperties [ii].mp_head;
		mv_head.transform.localScale = ml_closeProperties [ii].ms_head;

		mv_body.GetComponent<SpriteRenderer> ().sprite = ml_BodyItems [ii];
		mv_body.transform.localPosition = ml_closeProperties [ii].mp_body;
		mv_body.transform.localScale = ml_closeProperties [ii].ms_body;

		mv_thing.GetComponent<SpriteRenderer> ().sprite = ml_ThingItems [ii];
		mv_thing.transform.localPosition = ml_closeProperties [ii].mp_thing;
		mv_thing.transform.localScale = ml_closeProperties [ii].ms_thing;
		// Only z comes from the JSON entry; x and y keep the item's current rotation.
		mv_thing.transform.localEulerAngles = new Vector3 (mv_thing.transform.eulerAngles.x, mv_thing.transform.eulerAngles.y, ml_closeProperties [ii].mr_z);

		int _countLegs = ml_leg.Count;
		for (int g = 0; g < _countLegs; g++) {
			// Each leg gets the same sprite, position and scale.
			ml_leg [g].GetComponent<SpriteRenderer> ().sprite = ml_LegItems [ii];
			ml_leg [g].transform.localPosition = ml_closeProperties [ii].mp_leg;
			ml_leg [g].transform.localScale = ml_closeProperties [ii].ms_leg;
		}
	}
}

/*
 * Holds references to the sprite renderers of each dressable body part; Start and Update are
 * empty.
 */
using UnityEngine;

public class DressItems : MonoBehaviour
{ 
    public SpriteRenderer Head;
    public SpriteRenderer Body;
    public SpriteRenderer HendLeft;
    public SpriteRenderer HendRight;
    public SpriteRenderer ItemInHend;
    public SpriteRenderer ShoeLeft;
    public SpriteRenderer ShoeRight;




	void Start () {
	
	}
	
	void Update () {
	
	}
}

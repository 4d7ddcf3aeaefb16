/*
 * Shows or hides a highlight made of recoloured outline sprites plus a candy sprite that spins
 * about y while shown. Start tints and hides everything. SetEnableOutline toggles visibility,
 * resets the candy's rotation and starts or stops the spin.
 */
using System.Collections.Generic;
using UnityEngine;

public class OutlineSprites : MonoBehaviour
{
    public Color outlineColor;

    public List<SpriteRenderer> outlineSprites = new List<SpriteRenderer>();

    public SpriteRenderer candyRenderer;
    public Transform candyTransform;
    bool isActive;



    void Start()
    {
        // The inspector value is replaced by the candy renderer's own transform.
        candyTransform = candyRenderer.transform;

        foreach (var spriteRenderer in outlineSprites)
        {
            spriteRenderer.color = outlineColor;
            spriteRenderer.enabled = false;
        }

        candyRenderer.enabled = false;
    }

    void Update()
    {
        if (isActive)
        {
            // The candy spins at 100 degrees per second; once y passes 359 it goes back to zero.
            float newAngle = candyTransform.eulerAngles.y + Time.deltaTime * 100;
            candyTransform.eulerAngles = new Vector3(0, newAngle, 0);
            if (candyTransform.eulerAngles.y > 359)
                candyTransform.eulerAngles = Vector3.zero;
        }
    }

    public void SetEnableOutline(bool isOutline)
    {
        foreach (var spriteRenderer in outlineSprites)
        {
            spriteRenderer.enabled = isOutline;
        }

        candyRenderer.enabled = isOutline;
        candyTransform.eulerAngles = Vector3.zero;
        isActive = isOutline;
    }
}

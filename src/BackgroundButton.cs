/*
 * On start, tints the attached sprite by whether the premium item is owned, then picks one of four
 * sprites by how far the object sits beyond the main camera along z.
 */
using UnityEngine;

public class BackgroundButton : MonoBehaviour {
     public Sprite nearSprite;
     public Sprite mediumNearSprite;
     public Sprite mediumSprite;
     public Sprite farSprite;
     private SpriteRenderer spriteRenderer;
	private void Start(){
        spriteRenderer = this.GetComponent(typeof(SpriteRenderer)) as SpriteRenderer;

        if (DataStore.instance.getNonConsItem(DataKey.PREMIUM_LICENSE_NONCONS_PRODUCT_ID))
        {
            // When owned, red is scaled by 1.2, green is kept and blue is set to zero.
            spriteRenderer.color = new Color(spriteRenderer.color.r* 1.2f, spriteRenderer.color.g, 0f, 1f);
        }
        else
        {
            // When not owned, the old red moves into green, the old green into blue, and red
            // becomes zero.
            spriteRenderer.color = new Color(0, spriteRenderer.color.r, spriteRenderer.color.g, 1f);
        }
        float zDist =  this.transform.position.z - Camera.main.transform.position.z;
        // For example, a z distance of 60 is at least 45 but under 75, so it gets
        // mediumNearSprite.
        if (zDist < 45f)
        {
            spriteRenderer.sprite = nearSprite;
        }
        else if (zDist < 75f)
        {
            spriteRenderer.sprite = mediumNearSprite;
        }
        else if (zDist < 100f)
        {
            spriteRenderer.sprite = mediumSprite;
        }
        else
        {
            spriteRenderer.sprite = farSprite;
        }
   }
}

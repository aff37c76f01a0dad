/*
 * Assigns a bubble background sprite and an item sprite to its two serialized renderers in one
 * call.
 */
using UnityEngine;

public class RewardBubble : MonoBehaviour
{
    [SerializeField] private SpriteRenderer bubbleSpriteRenderer;
    [SerializeField] private SpriteRenderer itemSpriteRenderer;

    public void SetSprites(Sprite bubbleSprite, Sprite itemSprite)
    {
        bubbleSpriteRenderer.sprite = bubbleSprite;
        itemSpriteRenderer.sprite = itemSprite;
    }
}

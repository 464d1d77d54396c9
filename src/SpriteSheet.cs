/*
 * Cycles a UISprite through SpriteNames, advancing one name whenever more than FramePerSecond
 * seconds have passed. If Start finds no sprite or no names, later frames change nothing.
 */
using UnityEngine;

public class SpriteSheet : MonoBehaviour 
{
    UISprite Sprite;
    /// <summary>
    /// Seconds per frame: 0.25 gives about four frames a second.
    /// </summary>
    public float FramePerSecond = 0.25f;

    public string[] SpriteNames;

    float timer;

    int count;

    int index;

    void Start()
    {
        if (Sprite == null)
        {
            Sprite = GetComponent<UISprite>();
            if (Sprite == null)
            {
                Debug.LogError("Sprite is null", this.gameObject);
                return;
            }
        }
        
        if (SpriteNames == null || SpriteNames.Length == 0)
        {
            Debug.LogError("Sprite Names is null or empty", this.gameObject);
            return;
        }

        count = SpriteNames.Length;
    }

    void Update()
    {
        timer += Time.deltaTime;
        if (timer > FramePerSecond)
        {
            index++;
            // Wraps to the first name after the last, so the sequence loops.
            if (index >= count)
                index = 0;

            if (Sprite != null && SpriteNames != null && SpriteNames.Length > index)
                Sprite.spriteName = SpriteNames[index];

            timer = 0.0f;
        }
    }
}

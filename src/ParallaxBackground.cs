/*
 * Scrolls a renderer's main texture horizontally over time, keeping its vertical offset, and
 * restores the starting offset when disabled. Because sharedMaterial is changed, every renderer
 * using that material scrolls too.
 */
using UnityEngine;

public class ParallaxBackground : MonoBehaviour
{    
    public float scrollSpeed;

    private Vector2 savedOffset;
    public Renderer rend;

    private void Start()
    {        
        savedOffset = rend.sharedMaterial.GetTextureOffset("_MainTex");
    }

    void Update()
    {        
        // Repeat wraps the value into [0, 1). For example, scrollSpeed 0.1 at Time.time 12.5 gives
        // 1.25, which wraps to 0.25.
        float x = Mathf.Repeat(Time.time * scrollSpeed, 1);        
        Vector2 offset = new Vector2(x, savedOffset.y);        
        rend.sharedMaterial.SetTextureOffset("_MainTex", offset);        
    }

    void OnDisable()
    {
        rend.sharedMaterial.SetTextureOffset("_MainTex", savedOffset);
    }
}

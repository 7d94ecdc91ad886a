/*
 * Scrolls a texture by adding uvAnimationRate per second to its offset. If no material is
 * assigned, it uses the renderer's material.
 */
using UnityEngine;

public class scrollUv : MonoBehaviour 
{
    public Material mat;
    public Vector2 uvAnimationRate = new Vector2(1.0f, 0.0f);
    public string textureName = "_MainTex";

    Vector2 uvOffset = Vector2.zero;
	void Start () 
    {
        if(mat == null)
            mat = GetComponent<Renderer>().material;
	}
	
	void LateUpdate()
    {
        uvOffset += (uvAnimationRate * Time.deltaTime);
        // The offset keeps growing; wrap-mode repeat textures make it loop on screen.
        mat.SetTextureOffset(textureName, uvOffset);
    }
}

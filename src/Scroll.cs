/*
 * Scrolls the renderer's main texture horizontally every frame, for a moving background.
 */
using UnityEngine;

public class Scroll : MonoBehaviour {

	float aVelocidadScroll = 0.3f;
	
	void Update () {
		MoverScroll(aVelocidadScroll);
	}
	
	public void MoverScroll(float scrollSpeed)
	{
		// The field is multiplied by the argument, so Update's call moves the offset by 0.3 × 0.3
		// = 0.09 per second.
		renderer.material.mainTextureOffset = new Vector2(renderer.material.mainTextureOffset.x + aVelocidadScroll * scrollSpeed * Time.deltaTime,renderer.material.mainTextureOffset.y);
	}
}

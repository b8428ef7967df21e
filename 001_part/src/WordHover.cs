using UnityEngine;

public class WordHover : MonoBehaviour {

	//Int value for randomness in hover texture.
	public int random;

	//Normal texture
	public Texture2D texture1;

	//Different texture 1 for hover
	public Texture2D texture2;

	//Different texture 2 for hover
	public Texture2D texture3;

	//Different texture 3 for hover
	public Texture2D texture4;

	//Different texture 4 for hover
	public Texture2D texture5;

	//Different texture 5 for hover
	public Texture2D texture6;


	/// <summary>
	/// OnMouseOver runs every frame while the cursor hovers, so a new random image is picked each
	/// frame.
	/// </summary>
	void OnMouseOver(){


		//random output within range 1-5
		random = Random.Range(1, 6);


		//If Random value == 1, texture will equal texture 2
		if (random == 1) {
			// Random.Range with ints excludes the upper bound, so values run from 1 to 5 and the
			// final branch only takes 5.
			GetComponent<GUITexture> ().texture = texture2;
		} 

		//If Random value == 2, texture will equal texture 3
		else if (random == 2) {
			GetComponent<GUITexture> ().texture = texture3;
		
		} 

		//If Random value == 3, texture will equal texture 4
		else if (random == 3) {
			GetComponent<GUITexture> ().texture = texture4;
		
		} 

		//If Random value == 4, texture will equal texture 5
		else if (random == 4) {
			GetComponent<GUITexture> ().texture = texture5;
		
		} 

		//If Random value > 4, texture will equal texture 6
		else {
			GetComponent<GUITexture> ().texture = texture6;
		}

	}

	//Changes texture back to normal texture when mouse not hovering over button
	void OnMouseExit(){
		GetComponent<GUITexture> ().texture = texture1;
	}
}

using UnityEngine;

public class ChangeToMixColourOrangeGreen : MonoBehaviour
{
	public Texture m_MainTexture;
	public Material m_NewMaterial;
	public Material m_GlassMaterial;
	// Array index to be traversed 
	public static int indexMixed;

	private Renderer m_Renderer;
	public static bool orangeAndGreenColourChanged = false;

	public void ChangeColor()
	{
		// use foreach which itterates over a list of game objects in the array container 
		foreach (GameObject obj in createObjectList.objectList) 
		{
			if(obj.tag == ButtonManager.buttonTag)
			{
				//Store all renderers in the children of the selected object 
				Renderer[] rs = obj.GetComponentsInChildren<Renderer>();
				foreach (Renderer r in rs)
				{
					// Copy all the current material 
					Material[] materials = new Material[r.materials.Length];

					// Loop works until any material is available or present
					for (int j = 0; j < r.materials.Length; j++)
					{
						materials[j] = m_NewMaterial;
					}

					// Add all the materials to the mesh renderer.
					r.materials = materials;
				}

				// Wheel parts keep their existing texture; only the material swap above applies to
				// them.
				if(obj.tag != "planeWheel")
				{
					m_Renderer = obj.GetComponent<Renderer>();
					m_Renderer.material.SetTexture("_MainTex", m_MainTexture);
				}
			}
			else 
			{
				Renderer[] rs = obj.GetComponentsInChildren<Renderer>();
				foreach (Renderer r in rs)
				{
					// Copy all the current material 
					Material[] materials = new Material[r.materials.Length];

					// Loop works until any material is available or present
					for (int j = 0; j < r.materials.Length; j++)
					{
						materials[j] = m_GlassMaterial;
					}

					// Add all the materials to the mesh renderer.
					r.materials = materials;
				}
			}
		}
		orangeAndGreenColourChanged  = true;
	}

	public void RevertColorBack()
	{
		// loop through every element in the array
		foreach (GameObject obj in createObjectList.objectList) 
		{
			// Get all renderers as an array
			Renderer[] rs = obj.GetComponentsInChildren<Renderer>();
			// Restore all actual materials applied on all objects 
			foreach (Renderer r in rs)
			{
				// Return back the array list stored with the materials Ex: Sharbati parts, Leather parts
				r.materials = createObjectList.materialArrayList[indexMixed];
				// increment counter to traverse
				indexMixed++;
			}
		}
		// Unlike the green and orange reverts, textures and colours from textureList and colourList
		// are not restored here.
		orangeAndGreenColourChanged = false;
		// Reset index counter 
		indexMixed = 0;
	}
}

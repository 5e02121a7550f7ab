using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Static state is shared with the other colour scripts. indexGreen walks the flat
/// materialArrayList of saved material arrays, one entry per renderer in objectList order.
/// </summary>
public class changeToGreen : MonoBehaviour
{
	// Array index to be traversed 
	public static int indexGreen;
	// Save Material
	public Material m_GlassMaterial;
	// a renderer object used to access materials.
	private Renderer m_Renderer;
	// Check if color is applied 
	public static bool greenColourChanged  = false;

	// If conditions are true 
	public void ChangeColor()
	{
		// Expects createObjectList.objectList to be filled before this runs; the loop relies on
		// that.
		foreach (GameObject obj in createObjectList.objectList) 
		{
			if(obj.tag == ButtonManager.buttonTag)
			{
				// Changing sharedMaterial.color alters the material asset, so every renderer
				// sharing it turns green. RevertColorBack restores the colour from colourList.
				obj.GetComponent<Renderer>().sharedMaterial.color = Color.green;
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
						// Parts that are not selected get the glass material in every slot. The
						// renderer keeps its slot count, so for 3 submeshes it gets 3 glass
						// entries.
						materials[j] = m_GlassMaterial;
					}

					// Add all the materials to the mesh renderer.
					r.materials = materials;
				}
			}
		}
		
		greenColourChanged = true;
	}
	// If conditions are true 
	public void RevertColorBack()
	{
		// Loop through the array and revert back all the materials 
		int z = 0;
		// colourList and textureList are indexed by z, the position of the object in objectList;
		// materialArrayList is indexed per renderer. All of these must follow the same order as
		// this loop.
		foreach (GameObject obj in createObjectList.objectList) 
		{
			Color color = createObjectList.colourList[z];
			Renderer[] rs = obj.GetComponentsInChildren<Renderer>();
			foreach (Renderer r in rs)
			{
				// List array packed with all materials comes back into place
				r.materials = createObjectList.materialArrayList[indexGreen];
				// Increment counter 
				indexGreen++;
			}
			
			// Loop back & assign all materials with the object prefabs during instansiate state
			m_Renderer = obj.GetComponent<Renderer>();
			m_Renderer.material.SetTexture("_MainTex", createObjectList.textureList[z]);
			obj.GetComponent<Renderer>().sharedMaterial.color = color;

			z++;	// counter to increment array index
		}
		greenColourChanged = false;
		// Reset index counter 
		indexGreen = 0;
	}
}

using UnityEngine;

public class changeToYellow : MonoBehaviour
{
	public Texture m_MainTexture;
	public Material m_NewMaterial;
	public Material m_GlassMaterial;
	// Array index to be traversed 
	public static int indexYellow;

	private Renderer m_Renderer;
	public static bool yellowColourChanged = false;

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

				// Needs a Renderer on obj itself, not only on its children, or GetComponent
				// returns null and the call fails.
				m_Renderer = obj.GetComponent<Renderer>();
				m_Renderer.material.SetTexture("_MainTex", m_MainTexture);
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
		yellowColourChanged  = true;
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
				r.materials = createObjectList.materialArrayList[indexYellow];
				// increment counter to traverse
				indexYellow++;
			}
		}
		yellowColourChanged = false;
		// Reset index counter 
		indexYellow = 0;
	}
}

using System.Collections.Generic;
using UnityEngine;

public class changeToOrange : MonoBehaviour
{
	public Texture m_MainTexture;
	public Material m_GlassMaterial;
	// Array index to be traversed 
	public static int indexOrange;

	private Renderer m_Renderer;
	public static bool orangeColourChanged = false;

	public void ChangeColor()
	{
		// use foreach which itterates over a list of game objects in the array container 
		foreach (GameObject obj in createObjectList.objectList) 
		{
			// Orange in RGB is (1, 0.3, 0); white (1, 1, 1) is the neutral tint for parts that
			// keep their texture colour.
			Color color = new Color (1, 0.3f, 0);
			Color defaultColor = new Color (1, 1, 1);

			// Objects named "Window" are left out of the selection, so they fall through to the
			// glass branch below.
			if((obj.tag == ButtonManager.buttonTag) && (obj.name != "Window"))
			{
				// Apply the texture to the selected object 
				m_Renderer = obj.GetComponent<Renderer>();
				m_Renderer.material.SetTexture("_MainTex", m_MainTexture);

				// Body, tire, interior and consumer parts and the two "Plane" meshes get the
				// texture without the orange tint.
				if(obj.tag != "planeBody" && obj.tag != "Tires" && obj.name !="Plane" && obj.name !="Plane_001" && obj.tag !="Consumer" && obj.tag !="planeInterior")
				{
					// Change colour on all objects to orange 
					obj.GetComponent<Renderer>().sharedMaterial.color = color;
				}
				else if(obj.tag == "Tires" || obj.tag == "planeInterior" && obj.name !="Plane" && obj.name !="Plane_001")
				{
					obj.GetComponent<Renderer>().sharedMaterial.color = defaultColor;
				}
			}

			else if(ButtonManager.buttonTag != "Body" || obj.tag == "Neon")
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
		orangeColourChanged = true;
	}

	public void RevertColorBack()
	{
		// Loop through the array and revert back all the materials 
		int z = 0;
		foreach (GameObject obj in createObjectList.objectList) 
		{
			//Revert back all the original color
			Color color = createObjectList.colourList[z]; 

			// Loop through all the renderers of the object 
			Renderer[] rs = obj.GetComponentsInChildren<Renderer>();
			foreach (Renderer r in rs)
			{
				// List array packed with materials comes back into view 
				r.materials = createObjectList.materialArrayList[indexOrange];
				// Increment counter 
				indexOrange++;
			}
			// Loop back & assign all materials with the object prefabs during instansiate state
			m_Renderer = obj.GetComponent<Renderer>();
			m_Renderer.material.SetTexture("_MainTex", createObjectList.textureList[z]);
			obj.GetComponent<Renderer>().sharedMaterial.color = color;

			z++;	// counter to increment array index
		}
		orangeColourChanged = false;
		// Reset index counter 
		indexOrange = 0;
	}
}

/*
 * On Start, each object adds itself, its renderer's colour and main texture, and the material
 * arrays of every renderer beneath it to shared static lists. OnDestroy removes the entries that
 * this object added.
 */
using System.Collections.Generic;
using UnityEngine;
using Vuforia;

public class createObjectList : MonoBehaviour {

	public static List <GameObject> objectList = new List<GameObject>();
	public static List<Color> colourList = new List<Color>();
	public static List <Texture> textureList = new List<Texture>();
	public static List <Material> materialList = new List<Material>();
	public static List<Material[]> materialArrayList = new List<Material[]>();
	// The arrays this object added to materialArrayList: each read of materials returns a new
	// array.
	private List<Material[]> addedMaterials;
	// Use this for initialization
	void Start () {
		objectList.Add (this.gameObject);
		// Needs a Renderer on this object itself. The colour is read from the shared material, and
		// the texture from the object's own material.
		colourList.Add(this.gameObject.GetComponent<Renderer>().sharedMaterial.color);
		textureList.Add (this.gameObject.GetComponent<Renderer> ().material.mainTexture);


		// GetComponentsInChildren includes this object's own renderer, so its materials are added
		// here as well.
		Renderer[] renderers = this.gameObject.GetComponentsInChildren<Renderer>();
        foreach (Renderer rend in renderers)
        {
            materialArrayList.Add(rend.materials);
		}
		addedMaterials = materialArrayList.GetRange(materialArrayList.Count - renderers.Length, renderers.Length);

	}

	void OnDestroy(){
		// colourList and textureList line up with objectList, so this object's colour and texture
		// go by its index, whatever its colour or texture is now.
		int index = objectList.IndexOf(this.gameObject);
		objectList.RemoveAt(index);
		colourList.RemoveAt(index);
		textureList.RemoveAt(index);


        foreach (Material[] materials in addedMaterials)
        {
            materialArrayList.Remove(materials);
		}

	}


}

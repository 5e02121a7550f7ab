/*
 * On Start, each object adds itself, its renderer's colour and main texture, and the material
 * arrays of every renderer beneath it to shared static lists. OnDestroy removes the entries that
 * this object added.
 */
using System.Collections.Generic;
using UnityEngine;
using Vuforia;

public class createObjectList : MonoBehaviour {

	public static List <GameObject> listA = new List<GameObject>();
	public static List<Color> listB = new List<Color>();
	public static List <Texture> listC = new List<Texture>();
	public static List <Material> listD = new List<Material>();
	public static List<Material[]> listE = new List<Material[]>();
	// The arrays this object added to listE: each read of materials returns a new array.
	private List<Material[]> addedMaterials;
	// Use this for initialization
	void Start () {
		listA.Add (this.gameObject);
		// Needs a Renderer on this object itself. The colour is read from the shared material, and
		// the texture from the object's own material.
		listB.Add(this.gameObject.GetComponent<Renderer>().sharedMaterial.color);
		listC.Add (this.gameObject.GetComponent<Renderer> ().material.mainTexture);


		// GetComponentsInChildren includes this object's own renderer, so its materials are added
		// here as well.
		Renderer[] renderers = this.gameObject.GetComponentsInChildren<Renderer>();
        foreach (Renderer rend in renderers)
        {
            listE.Add(rend.materials);
		}
		addedMaterials = listE.GetRange(listE.Count - renderers.Length, renderers.Length);

	}

	void OnDestroy(){
		// listB and listC line up with listA, so this object's colour and texture go by its index,
		// whatever its colour or texture is now.
		int index = listA.IndexOf(this.gameObject);
		listA.RemoveAt(index);
		listB.RemoveAt(index);
		listC.RemoveAt(index);


        foreach (Material[] materials in addedMaterials)
        {
            listE.Remove(materials);
		}

	}


}

/*
 * On Start, each object adds itself, its renderer's colour and main texture, and the material
 * arrays of every renderer beneath it to shared static lists. OnDestroy removes the same kinds of
 * entry.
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

	}

	void OnDestroy(){
		listA.Remove(this.gameObject);
		// Color is a struct, so Remove drops the first equal colour in the list, whichever object
		// added it.
		listB.Remove(this.gameObject.GetComponent<Renderer>().sharedMaterial.color);
		listC.Remove (this.gameObject.GetComponent<Renderer> ().material.mainTexture);


		Renderer[] renderers = this.gameObject.GetComponentsInChildren<Renderer>();
        foreach (Renderer rend in renderers)
        {
            listE.Remove(rend.materials);
		}

	}


}

/*
 * Resets a product view to its default state and restores saved materials after a colour change.
 * Reset shows the A variant of three product groups and hides B and C, sets the main light
 * intensity to 1 and hides the object lights. It then switches on or off fixed children of four
 * layer objects, each only when that layer has the expected name. If a colour-change flag on
 * changeToOrange, changeToGreen, changeToYellow or ChangeToMixColourOrangeGreen is set, it copies
 * material arrays from createObjectList's static lists back onto every renderer, then clears that
 * flag and its index.
 */
using UnityEngine;
public class Refresh : MonoBehaviour
{
    /// <summary>
    /// Each layer is changed only when its name matches the one Reset checks for, so an object with
    /// any other name is left untouched.
    /// </summary>
    public GameObject gameObjLayer_1;
    public GameObject gameObjLayer_2;
    public GameObject gameObjLayer_3;
    public GameObject gameObjLayer_4;
    public GameObject subLayer_1;
    /// <summary>
    /// Reset always turns each A variant on and its B and C variants off; any of these may be left
    /// unassigned because each is null-checked.
    /// </summary>
    public GameObject product_1_A;
    public GameObject product_1_B;
    public GameObject product_1_C;
    public GameObject product_2_A;
    public GameObject product_2_B;
    public GameObject product_2_C;
    public GameObject product_3_A;
    public GameObject product_3_B;
    public GameObject product_3_C;
    public Light m_Main_Lights;
    public GameObject m_Object_Lights;
    public Texture m_MainTexture;
    /// <summary>
    /// Holds the last object's own renderer during the colour loops; nothing else reads it.
    /// </summary>
    Renderer m_Renderer;

    /// <summary>
    /// Every step is guarded, so unassigned fields are skipped, but the colour branches expect
    /// createObjectList's lists to be filled.
    /// </summary>
    public void Reset ()
    {
        if (product_1_A != null)
            product_1_A.SetActive(true);
        if (product_1_B != null)
            product_1_B.SetActive(false);
        if (product_1_C != null)
            product_1_C.SetActive(false);

        if (product_2_A != null)
            product_2_A.SetActive(true);
        if (product_2_B != null)
            product_2_B.SetActive(false);
        if (product_2_C != null)
            product_2_C.SetActive(false);

        if (product_3_A != null)
            product_3_A.SetActive(true);
        if (product_3_B != null)
            product_3_B.SetActive(false);
        if (product_3_C != null)
            product_3_C.SetActive(false);

        if (m_Main_Lights != null)
            m_Main_Lights.intensity = 1f;

        if (m_Object_Lights != null)
            m_Object_Lights.SetActive(false);

        // The name check guards the hard-coded child index, so an Interior_Seats object needs at
        // least 28 children for child 27 to exist.
        if (gameObjLayer_2 != null && gameObjLayer_2.name == "Interior_Seats")
        {
            gameObjLayer_2.transform.GetChild(27).gameObject.SetActive(false);
        }
        if (gameObjLayer_1 != null && gameObjLayer_1.name == "Body_Plane")
        {
            gameObjLayer_1.transform.GetChild(14).gameObject.SetActive(true);
            gameObjLayer_1.transform.GetChild(15).gameObject.SetActive(true);
        }

        if (gameObjLayer_4 != null && gameObjLayer_4.name == "Wheels_Plane")
        {
            gameObjLayer_4.transform.GetChild(2).gameObject.SetActive(true);
            gameObjLayer_4.transform.GetChild(3).gameObject.SetActive(true);
        }
        if (gameObjLayer_3 != null && gameObjLayer_3.name == "Engine")
        {
            gameObjLayer_3.transform.GetChild(1).gameObject.SetActive(true);           
        }

        // The branches are chained with else, so one call handles only the first set flag in the
        // order orange, green, yellow, mixed, and any other set flag stays set for a later call.
        if (changeToOrange.orangeColourChanged)
        {
            int x = 0;

            // objectList, colourList and textureList are read with the same index x, so colourList
            // and textureList need at least as many entries as objectList.
            foreach (GameObject obj in createObjectList.objectList)
            {

                // Each object's colour is taken from colourList before its renderers get their new
                // materials.
                Color objectColour = createObjectList.colourList[x];


                Renderer[] allRenderer = obj.GetComponentsInChildren<Renderer>();

                // indexOrange walks materialArrayList across all child renderers of all objects in
                // order, so materialArrayList must hold one material array per renderer, in
                // hierarchy order.
                foreach (Renderer rendr in allRenderer)
                {
                    // For example, with two objects that have 3 and 2 child renderers, arrays 0 to
                    // 2 go to the first object and 3 to 4 to the second, and the index ends at 5.
                    rendr.materials = createObjectList.materialArrayList[changeToOrange.indexOrange];
                    changeToOrange.indexOrange++;
                }

                // The object itself must carry a Renderer, because its material is reached
                // directly with no null check.
                m_Renderer = obj.GetComponent<Renderer>();
                // Going through material gives this renderer its own copy before the texture from
                // textureList at the same index x is set on it.
                m_Renderer.material.SetTexture("_MainTex", createObjectList.textureList[x]);
                // The colour is set after the texture, on the root renderer's material only; child
                // renderers keep their restored materials.
                obj.GetComponent<Renderer>().sharedMaterial.color = objectColour;
                x++;

            }
            // Clearing the flag and zeroing the index lets the next colour change start again from
            // the start of materialArrayList.
            changeToOrange.orangeColourChanged = false;
            changeToOrange.indexOrange = 0;
        }

     else   if (changeToGreen.greenColourChanged)
        {
            // Does the same as the orange branch but counts through materialArrayList with
            // changeToGreen's own index.
            int x = 0;

            foreach (GameObject obj in createObjectList.objectList)
            {

                Color objectColour = createObjectList.colourList[x];


                Renderer[] allRenderer = obj.GetComponentsInChildren<Renderer>();

                foreach (Renderer rendr in allRenderer)
                {
                    rendr.materials = createObjectList.materialArrayList[changeToGreen.indexGreen];
                    changeToGreen.indexGreen++;
                }

                m_Renderer = obj.GetComponent<Renderer>();
                m_Renderer.material.SetTexture("_MainTex", createObjectList.textureList[x]);
                obj.GetComponent<Renderer>().sharedMaterial.color = objectColour;
                x++;

            }
            changeToGreen.greenColourChanged = false;
            changeToGreen.indexGreen = 0;
        }

     else   if (changeToYellow.yellowColourChanged)
        {
            // The yellow branch restores only the material arrays; it sets no texture or colour,
            // so colourList and textureList are not read here.
            foreach (GameObject obj in createObjectList.objectList)
            {
                Renderer[] allRenderer = obj.GetComponentsInChildren<Renderer>();

                foreach (Renderer rendr in allRenderer)
                {
                    rendr.materials = createObjectList.materialArrayList[changeToYellow.indexYellow];
                    changeToYellow.indexYellow++;
                }
            }
            changeToYellow.yellowColourChanged = false;
            changeToYellow.indexYellow = 0;
        }

     else   if (ChangeToMixColourOrangeGreen.orangeAndGreenColourChanged)
        {
           
            // The mixed branch also restores only materials, walking materialArrayList with
            // indexMixed and zeroing it afterwards.
            foreach (GameObject obj in createObjectList.objectList)
            {             

                Renderer[] allRenderer = obj.GetComponentsInChildren<Renderer>();

                foreach (Renderer rendr in allRenderer)
                {
                    rendr.materials = createObjectList.materialArrayList[ChangeToMixColourOrangeGreen.indexMixed];
                    ChangeToMixColourOrangeGreen.indexMixed++;
                }

            }
            ChangeToMixColourOrangeGreen.orangeAndGreenColourChanged = false;
            ChangeToMixColourOrangeGreen.indexMixed = 0;
        }     
    }

}

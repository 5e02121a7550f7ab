using UnityEngine;

public class ButtonManager : MonoBehaviour
{
	public GameObject gameObjLayer_1;		// Base Layer   (Parent)
	public GameObject gameObjLayer_2;		// Second Layer (Child of gameObjLayer_1) 	 	 (Interior)
	public GameObject gameObjLayer_3;	 	// Third Layer  (Child of gameObjLayer_1) 		 (Engine Layer)		
	public GameObject gameObjLayer_4;	 	// Fourth Layer (Child of gameObjLayer_1) 		 (Wheels Layer)			

	public GameObject gameObjLayer_5; 		// Indipendent Layer  (Horn Component)
	public GameObject subLayer_1; 			// Sub Layer 1 

	public Light m_Main_Lights;
	public GameObject m_Object_Lights;

	public GameObject product_1_A;        // 2 Way Button Arrow Right 
	public GameObject product_1_B;        // 2 Way Button Arrow Left   
	public GameObject product_1_C;        // 2 Way Button Arrow Buffer   

	public GameObject product_2_A;        // 2 Way Button Arrow Right 
	public GameObject product_2_B;        // 2 Way Button Arrow Left   
	public GameObject product_2_C;        // 2 Way Button Arrow Buffer   

	public GameObject product_3_A;        // 2 Way Button Arrow Right 
	public GameObject product_3_B;        // 2 Way Button Arrow Left   
	public GameObject product_3_C;        // 2 Way Button Arrow Buffer   
	
	/// <summary>
	/// Starts at 1, so the first press hides layer 1. Counts 1 to 4 hide one layer each; the fifth
	/// press shows all four again and the counter wraps back to 1.
	/// </summary>
	private int count = 1;				  // Used for the layer-hiding button 
	/// <summary>
	/// Static, so the colour scripts read the part picked last. It stays null until a Show method
	/// or showRunner sets it.
	/// </summary>
	public static string buttonTag; 	  // To track button tag across all scripts

	/// <summary>
	/// Each press hides one more layer. Hiding layer 1 also hides layers 2 to 4, since they are its
	/// children.
	/// </summary>
	public void TurnObjectsOff()
	{ 
		// Each obj is visible by default.
		if(count == 1)
		{ 
			gameObjLayer_1.SetActive(false);
		}
		else if(count == 2)
		{
			gameObjLayer_2.SetActive(false);
		}
		else if(count == 3)
		{
			gameObjLayer_3.SetActive(false);
		}
		else if(count == 4)
		{
			gameObjLayer_4.SetActive(false);
		}
		else
		{
			gameObjLayer_1.SetActive(true);
			gameObjLayer_2.SetActive(true);
			gameObjLayer_3.SetActive(true);
			gameObjLayer_4.SetActive(true);
			// Set to 0 because the increment below brings it to 1, which starts the cycle again.
			count = 0;
		}

		count++; // Increment counter 
	}

	// Show the whole Body on the aircraft
	public void ShowBody()
	{
		if (subLayer_1 != null)
		{
			subLayer_1.SetActive(false);
		}

		// Child indices 27, 14, 15, 2, 3 and 1 are fixed positions in the model hierarchy.
		// Reordering children in the model breaks these calls.
		if(gameObjLayer_1.tag == "planeBody")
		{
			// Undoes the hiding done in ShowSeatPlanes by hiding child 27 and showing the parts
			// that method hid.
			gameObjLayer_2.transform.GetChild(27).gameObject.SetActive(false);

			// Show the children at index 14 and 15 of this game object. 
			gameObjLayer_1.transform.GetChild(14).gameObject.SetActive(true);
			gameObjLayer_1.transform.GetChild(15).gameObject.SetActive(true);

			// Show the children at index 2 and 3 of the wheels layer. 
			gameObjLayer_4.transform.GetChild(2).gameObject.SetActive(true);
			gameObjLayer_4.transform.GetChild(3).gameObject.SetActive(true);

			gameObjLayer_3.transform.GetChild(1).gameObject.SetActive(true);
		}

		// Light naming is inverted: turnLightsOff sets the main light to full and turns off the
		// object lights.
		turnLightsOff();
		buttonTag = gameObjLayer_1.tag;

		// Transition buttons	
		product_1_A.SetActive(false);
		product_1_B.SetActive(true);
		product_1_C.SetActive(false);

		product_2_A.SetActive(false);
		product_2_B.SetActive(false);
		product_2_C.SetActive(true);

		product_3_A.SetActive(false);
		product_3_B.SetActive(false);
		product_3_C.SetActive(true);
	}

	// Demostrate Onboard Sensor Peripheral
	public void ShowOnboardSensor()
	{

		// Only this method shows subLayer_1; all the others hide it when it is assigned.
		if (subLayer_1 != null)
		{
			subLayer_1.SetActive(true);
		}	
		
		// buttonTag is left unchanged here, so the colour scripts still target the part chosen
		// before.
		turnLightsOff();

		// Transition buttons	
		product_1_A.SetActive(false);
		product_1_B.SetActive(false);
		product_1_C.SetActive(true);

		product_2_A.SetActive(false);
		product_2_B.SetActive(true);
		product_2_C.SetActive(false);

		product_3_A.SetActive(false);
		product_3_B.SetActive(false);
		product_3_C.SetActive(true);
	}

	public void ShowInteriorMaterial()
	{
		if (subLayer_1 != null)
		{
			subLayer_1.SetActive(false);
		}

		turnLightsOff();
		// Uses a literal tag rather than a layer's tag, so objects in objectList must be tagged
		// "Interior" to be matched.
		buttonTag = "Interior";

		// Transition buttons	
		product_1_A.SetActive(false);
		product_1_B.SetActive(false);
		product_1_C.SetActive(true);

		product_2_A.SetActive(false);
		product_2_B.SetActive(false);
		product_2_C.SetActive(true);

		product_3_A.SetActive(false);
		product_3_B.SetActive(true);
		product_3_C.SetActive(false);
	}

	public void ShowSeatFabricesLeather()
	{
		if (subLayer_1 != null)
		{
			subLayer_1.SetActive(false);
		}

		turnLightsOff();
		buttonTag = gameObjLayer_2.tag;

		// ShowSeatFabricesLeather scene. Transition buttons	
		product_1_A.SetActive(false);
		product_1_B.SetActive(true);
		product_1_C.SetActive(false);

		product_2_A.SetActive(false);
		product_2_B.SetActive(true);
		product_2_C.SetActive(false);

		product_3_A.SetActive(false);
		product_3_B.SetActive(false);
		product_3_C.SetActive(true);
	}

	// Show Seat Graphene Planes commponent
	public void ShowSeatPlanes()
	{
		if (subLayer_1 != null)
		{
			subLayer_1.SetActive(false);
		}

		turnLightsOff();
		buttonTag = gameObjLayer_2.tag;
		// Shows child 27 of the interior layer and hides the body, wheel and engine children that
		// would block the view of it. ShowBody, ShowEngine and ShowWheels undo this.
		gameObjLayer_2.transform.GetChild(27).gameObject.SetActive(true);
		gameObjLayer_1.transform.GetChild(14).gameObject.SetActive(false);
		gameObjLayer_1.transform.GetChild(15).gameObject.SetActive(false);
		gameObjLayer_4.transform.GetChild(2).gameObject.SetActive(false);
		gameObjLayer_4.transform.GetChild(3).gameObject.SetActive(false);
		gameObjLayer_3.transform.GetChild(1).gameObject.SetActive(false);

		// Transition buttons	
		product_1_A.SetActive(false);
		product_1_B.SetActive(true);
		product_1_C.SetActive(false);

		product_2_A.SetActive(false);
		product_2_B.SetActive(true);
		product_2_C.SetActive(false);

		product_3_A.SetActive(false);
		product_3_B.SetActive(false);
		product_3_C.SetActive(true);
	}

	//Show Clycer Battery 
	public void ShowBattery()
	{
		if (subLayer_1 != null)
		{
			subLayer_1.SetActive(false);
		}
		
		turnLightsOff();
		buttonTag = gameObjLayer_3.tag;

		// Transition buttons	
		product_1_A.SetActive(false);
		product_1_B.SetActive(true);
		product_1_C.SetActive(false);

		product_2_A.SetActive(false);
		product_2_B.SetActive(false);
		product_2_C.SetActive(true);

		product_3_A.SetActive(false);
		product_3_B.SetActive(false);
		product_3_C.SetActive(true);
	}

	// Show Engine
	public void ShowEngine()
	{
		if (subLayer_1 != null)
		{
			subLayer_1.SetActive(false);
		}
		
		turnLightsOff();
		buttonTag = gameObjLayer_3.tag;

		// The visibility reset runs only when layer 3 carries the "Engine" tag; buttonTag is set
		// either way.
		if(gameObjLayer_3.tag == "Engine")
		{
			gameObjLayer_2.transform.GetChild(27).gameObject.SetActive(false);
			gameObjLayer_1.transform.GetChild(14).gameObject.SetActive(true);
			gameObjLayer_1.transform.GetChild(15).gameObject.SetActive(true);
			gameObjLayer_4.transform.GetChild(2).gameObject.SetActive(true);
			gameObjLayer_4.transform.GetChild(3).gameObject.SetActive(true);
			gameObjLayer_3.transform.GetChild(1).gameObject.SetActive(true);
		}

		// Transition buttons	
		product_1_A.SetActive(false);
		product_1_B.SetActive(false);
		product_1_C.SetActive(true);

		product_2_A.SetActive(false);
		product_2_B.SetActive(false);
		product_2_C.SetActive(true);

		product_3_A.SetActive(false);
		product_3_B.SetActive(true);
		product_3_C.SetActive(false);
	}

	public void ShowWheels()
	{
		if (subLayer_1 != null)
		{
			subLayer_1.SetActive(false);
		}
		
		turnLightsOff();
		buttonTag = gameObjLayer_4.tag;

		// Same reset as ShowBody, except wheel children 2 and 3 stay hidden so the wheels area is
		// open.
		if(gameObjLayer_4.tag == "planeWheel")
		{
			gameObjLayer_2.transform.GetChild(27).gameObject.SetActive(false);
			gameObjLayer_1.transform.GetChild(14).gameObject.SetActive(true);
			gameObjLayer_1.transform.GetChild(15).gameObject.SetActive(true);
			gameObjLayer_4.transform.GetChild(2).gameObject.SetActive(false);
			gameObjLayer_4.transform.GetChild(3).gameObject.SetActive(false);
			gameObjLayer_3.transform.GetChild(1).gameObject.SetActive(true);

		}

		// Transition buttons	
		product_1_A.SetActive(false);
		product_1_B.SetActive(true);
		product_1_C.SetActive(false);

		product_2_A.SetActive(false);
		product_2_B.SetActive(true);
		product_2_C.SetActive(false);

		product_3_A.SetActive(false);
		product_3_B.SetActive(false);
		product_3_C.SetActive(true);
	}

	// Activate the horn sound object
	public void playHorn()
	{
		// Activating the object lets its AudioSource play if Play On Awake is set. Update turns
		// the object off again once the clip ends.
		if (gameObjLayer_5 != null && gameObjLayer_5.GetComponent<AudioSource>() != null)
		{
			gameObjLayer_5.SetActive(true);
		}

		if(m_Object_Lights != null)
		{
			m_Object_Lights.SetActive(false);
		}
	}

	// Light controller 
	public void turnLightsOn()
	{
		if(m_Main_Lights != null)
		{
			// Light naming is inverted: "on" sets the main light to 0 and shows the object lights.
			m_Main_Lights.intensity = 0;
		}

		if(m_Object_Lights != null)
		{
			m_Object_Lights.SetActive(true);
		}
	}

	public void turnLightsOff()
	{
		if(m_Main_Lights != null)
		{
			m_Main_Lights.intensity = 1;
		}

		if(m_Object_Lights != null)
		{
			m_Object_Lights.SetActive(false);
		}
	}

	public void showRunner()
	{
		// Transition buttons	
		product_1_A.SetActive(false);
		product_1_B.SetActive(true);
		product_1_C.SetActive(false);

		product_2_A.SetActive(false);
		product_2_B.SetActive(true);
		product_2_C.SetActive(false);

		product_3_A.SetActive(false);
		product_3_B.SetActive(false);
		product_3_C.SetActive(true);

		// A literal tag, so objectList objects tagged "Consumer" become the colour target.
		buttonTag = "Consumer";
	}

	void Update()
	{
		// Runs every frame. Once the horn clip stops, the object is turned off so the next
		// playHorn call can turn it on and play it again.
		if(gameObjLayer_5 != null && gameObjLayer_5.GetComponent<AudioSource>() != null)
		{
			if(!gameObjLayer_5.GetComponent<AudioSource>().isPlaying)
			{
				gameObjLayer_5.SetActive(false);
			}
		}
	}
}

/*
 * Runs a cake-decorating scene in stages: pick a cream and pipe it over the Masks children, drop a
 * decoration onto the cake with a jump tween, paint toppings by dragging, add a couple figure,
 * flowers and fruit, then tap the cake to eat it. Progress and choices live in fields on
 * GameManager_A.Instance, which Start resets and which the button handlers, tween callbacks and
 * Update read and write. Next1 uses Count_Click to move from one stage to the next. Each landing
 * callback reopens its spawn gate and clears a Create_ flag, and Update watches those flags to
 * slide the Next button back in.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using DG.Tweening;
using System.Collections;
using System.Collections.Generic;


/// <summary>
/// Most handlers take a 1-based choice number and index arrays with it minus one, so a button
/// passing 3 selects element 2, and passing 0 would index -1 and throw.
/// </summary>
public class Scene5_A : MonoBehaviour {



	public GameObject[] Buttons;

	public GameObject Cake1, Cake2, Cake3, Cake4, Stand;
	public GameObject[] Panels;

	public GameObject Piping;

	public Color[] MyColor;

	public Sprite[] CakeColr;

	public ParticleSystem.MainModule MyCol;

	public GameObject Next;

	public Color Newclr, ColorY, ColorW;

	public Vector3 Position;

	/// <summary>
	/// Holds the most recently instantiated object, and each spawn overwrites it; the landing
	/// callbacks reach spawned objects through their parent transforms, not through this field.
	/// </summary>
	GameObject Myobj;

	public GameObject[] Rebins, Toppings, Couple, Flowers, Fruits;

	public GameObject Bg1, Eat_Mask, Text1;

	public Sprite[] CakeColors;
	public Material[] Mymaterial;

	public GameObject Replay, Home, Rate;


	/// <summary>
	/// Counts eat taps in the final stage; Update acts when it reaches 20.
	/// </summary>
	int Count_Eat;




	void Start ()
	{

		// Scene progress is kept on GameManager_A.Instance, so every flag is put back to its
		// starting value before any handler runs; Create_1 to Create_4 start true and are cleared
		// as each decoration step is done.
		GameManager_A.Instance.Count_Mask = 0;
		GameManager_A.Instance.CreamVal = 0;

		GameManager_A.Instance.Count_Click = 0;

		GameManager_A.Instance.Cakeone = false;

		GameManager_A.Instance.Create_Top = true;
		GameManager_A.Instance.Create_Couple = false;

		GameManager_A.Instance.Create_1 = true;
		GameManager_A.Instance.Create_2 = true;
		GameManager_A.Instance.Create_3 = true;
		GameManager_A.Instance.Create_4 = true;


		// While Eat_It is true, Update ignores eat taps; the last Next1 stage sets it to false.
		GameManager_A.Instance.Eat_It = true;
		Count_Eat = 0;


		Stand.transform.DOMove (new Vector3 (-0.07f, -2.24f, 0f), 0.5f).SetEase(Ease.Linear).SetDelay(0.4f);

		// Yoyo loops with a count of -1 repeat forever, so the Next button pulses between its
		// scene scale and 0.55 for as long as the scene runs.
		Next.transform.DOScale (new Vector3 (0.55f, 0.55f, 0f), 0.5f).SetEase (Ease.OutBack).SetLoops(-1,LoopType.Yoyo);


		// Flavour is 1-based: Flavour 1 selects CakeColors[0].
		Cake1.GetComponent<SpriteRenderer>().sprite = CakeColors[GameManager_A.Instance.Flavour - 1];
		Cake2.GetComponent<SpriteRenderer>().sprite = CakeColors[GameManager_A.Instance.Flavour - 1];


		Replay.transform.DOScale (new Vector3 (0.55f, 0.55f, 0f), 0.5f).SetEase (Ease.InBounce).SetLoops(-1,LoopType.Yoyo);
		Home.transform.DOScale (new Vector3 (0.55f, 0.55f, 0f), 0.7f).SetEase (Ease.Linear).SetLoops(-1,LoopType.Yoyo);
		Rate.transform.DOScale (new Vector3 (0.55f, 0.55f, 0f), 0.6f).SetEase (Ease.OutBack).SetLoops(-1,LoopType.Yoyo);

		AdsHandler.Instance.ShowUnityAd ();

	}



	/// <summary>
	/// Hides Panels 0 to 5 and then shows only the 1-based panel one, so Panels needs at least six
	/// entries.
	/// </summary>
	void Select_One(int one)
	{

		for (int a = 0; a < 6; a++) {

			Panels [a].SetActive (false);

		}

		Panels [one - 1].SetActive (true);


		GameObject.Find ("Click_S").GetComponent<AudioSource> ().Play ();

	}




	public void Click_Cream(int cream)
	{


		GameManager_A.Instance.CreamVal = cream;


		// main returns a module struct whose setters write through to the particle system, so
		// setting startColor on this copy still recolors Particle_C; cream 2 gives MyColor[1].
		MyCol = GameObject.Find("Particle_C").GetComponent<ParticleSystem>().main;

		MyCol.startColor = MyColor [cream - 1];




		// Cakeone chooses the cake that takes the cream: it is false before the first Next1 stage
		// and true after it.
		if (GameManager_A.Instance.Cakeone == false) {


			Cake2.GetComponent<SpriteRenderer> ().sprite = CakeColr [cream - 1];



			for (int a = 0; a < GameObject.Find ("Masks").transform.childCount; a++) {


				// The masks get sorting order 5 for the first cake and 8 for the second, and their
				// colliders are turned back on.
				GameObject.Find ("Masks").transform.GetChild (a).GetComponent<Renderer> ().sortingOrder = 5;

				GameObject.Find ("Masks").transform.GetChild (a).GetComponent<BoxCollider> ().enabled = true;

			}


		} else {


			Cake4.GetComponent<SpriteRenderer> ().sprite = CakeColr [cream - 1];



			for (int b = 0; b < GameObject.Find ("Masks").transform.childCount; b++) {

				GameObject.Find ("Masks").transform.GetChild (b).GetComponent<Renderer> ().sortingOrder = 8;

				GameObject.Find ("Masks").transform.GetChild (b).GetComponent<BoxCollider> ().enabled = true;


			}

		}





		// Piping slides into place here; Update removes its Drag_A and slides it out to x 7 when
		// the cream step ends.
		Piping.transform.DOMove(new Vector3(1.67f, 1.79f , -0.32f),0.5f).SetEase(Ease.Linear);



		// The check keeps Piping to a single Drag_A when a cream is picked more than once.
		if (!Piping.GetComponent<Drag_A> ()) {

			Piping.AddComponent<Drag_A> ();

		}


		// Resetting the counter restarts the cream step, so Update's check for 95, 96, 101 or 102
		// counts from this pick.
		GameManager_A.Instance.Count_Mask = 0;


		GameObject.Find ("Click_S2").GetComponent<AudioSource> ().Play ();



		// Stops this button's looping pulse, snaps it back to full scale in 0.001 s and tints it
		// ColorW to mark the choice as made.
		Buttons [0].transform.DOPause ();
		Buttons [0].transform.DOScale (new Vector3 (1f, 1f, 1f), 0.001f);
		Buttons [0].GetComponent<SpriteRenderer> ().color = ColorW;

	}





	/// <summary>
	/// Spawns decoration rebin (1-based) at the pointer and jumps it onto the current cake. Rebin
	/// stays true until Do_False runs at the landing, so clicks made while the decoration is in the
	/// air do nothing.
	/// </summary>
	public void Create_Rebin(int rebin)
	{


		Ray Mymouse = Camera.main.ScreenPointToRay (Input.mousePosition);

		// The spawn point is the ray origin with its z kept, whereas Update forces z to 0.
		Position = new Vector3 (Mymouse.origin.x,Mymouse.origin.y,Mymouse.origin.z);




		if (GameManager_A.Instance.Rebin == false) {



			Myobj = Instantiate (Rebins [rebin - 1], Position, Quaternion.identity) as GameObject;

			Myobj.transform.DORotate (new Vector3 (0f, 0f, 360f), 0.5f, RotateMode.WorldAxisAdd);


			if (GameManager_A.Instance.Cakeone == false) {


				Myobj.transform.SetParent (GameObject.Find ("Rebin1").transform);

				// First cake: a world-space jump to (0, -2.36, -1) at full scale. The second cake
				// uses a local jump under Rebin2 to (0, 1.32, -1) at scale 0.8. With one loop,
				// OnStepComplete fires once, when the jump lands.
				Myobj.transform.DOJump (new Vector3 (0f,-2.36f, -1f),2f, 1, 0.5f, false).OnStepComplete(Do_False);
				Myobj.transform.DOScale (new Vector3 (1f, 1f, 0f), 0.5f).SetEase (Ease.Linear);


			} else {


				Myobj.transform.SetParent (GameObject.Find ("Rebin2").transform);

				Myobj.transform.DOLocalJump(new Vector3(0f,1.32f, -1f),2f, 1, 0.5f, false).OnStepComplete(Do_False);
				Myobj.transform.DOScale (new Vector3 (0.8f, 0.8f, 0f), 0.5f).SetEase (Ease.Linear);


			}



			GameManager_A.Instance.Rebin = true;

			GameObject.Find("Click_S2").GetComponent<AudioSource>().Play();




			Buttons [1].transform.DOPause ();
			Buttons [1].transform.DOScale (new Vector3 (1f, 1f, 1f), 0.001f);
			Buttons [1].GetComponent<SpriteRenderer> ().color = ColorW;


		}



	}




	/// <summary>
	/// Runs when a decoration lands and deletes every child of the active Rebin parent except the
	/// last one, which is the one just added, so each cake keeps a single decoration.
	/// </summary>
	void Do_False()
	{



		if (GameManager_A.Instance.Cakeone == false) {


			// Destroy takes effect at the end of the frame, so childCount and the child indices
			// stay the same while this loop runs. Stopping at childCount - 1 spares the newest
			// child: with three children, indices 0 and 1 are destroyed and 2 stays.
			for (int a = 0; a < GameObject.Find ("Rebin1").transform.childCount - 1; a++) {

				Destroy (GameObject.Find ("Rebin1").transform.GetChild (a).gameObject);	

			}


		} else {



			for (int a = 0; a < GameObject.Find ("Rebin2").transform.childCount - 1; a++) {

				Destroy (GameObject.Find ("Rebin2").transform.GetChild (a).gameObject);	

			}


		}






		// Reopening the gate lets Create_Rebin spawn again, and Next slides back in so the player
		// can move on.
		GameManager_A.Instance.Rebin = false;



		Play_Part ();

		Next.transform.DOMove (new Vector3 (2.52f, 2.72f, 0f), 0.3f).SetEase (Ease.InOutBounce).SetDelay(0.4f);

	}






	/// <summary>
	/// Advances one stage per call, using Count_Click as the stage number (0, 1, 2, then any larger
	/// value). It then increments the counter and slides Next off to x 4.52 until a later step
	/// brings it back.
	/// </summary>
	IEnumerator Next1()
	{



		GameObject.Find("Click_S").GetComponent<AudioSource>().Play();




		if (GameManager_A.Instance.Count_Click == 0) {




			// Stage 0 switches to the second cake by setting Cakeone, pulses the cream button, and
			// disables the decoration button until Update sees the cream step finish.
			Panels [0].SetActive (true);
			Panels [1].SetActive (false);




			Buttons [0].transform.DOScale (new Vector3 (1.1f, 1.1f, 0f), 0.5f).SetEase (Ease.Linear).SetLoops(-1,LoopType.Yoyo);
			Buttons [0].GetComponent<SpriteRenderer> ().color = ColorY;

			GameManager_A.Instance.Cakeone = true;

			Buttons [1].GetComponent<tk2dButton> ().enabled = false;



			GameObject.Find ("Abc").transform.DOMove (new Vector3 (5.67f, 0.94f, 0f), 0.2f, false).SetEase (Ease.Linear);

			GameObject.Find ("Masks").transform.DOMove (new Vector3 (7.11f, 0.76f, 0f), 0.2f, false).SetEase (Ease.Linear);



			// Sorting order 8 matches what Click_Cream uses for the second cake.
			for (int a = 0; a < GameObject.Find ("Masks").transform.childCount; a++) {


				GameObject.Find ("Masks").transform.GetChild (a).GetComponent<Renderer> ().sortingOrder = 8;
				GameObject.Find ("Masks").transform.GetChild (a).GetComponent<BoxCollider> ().enabled = true;


			}




		} else if (GameManager_A.Instance.Count_Click == 1) {



			// Stage 1 hides all six buttons and panels, shows the topping and couple buttons, and
			// destroys the masks because the cream steps are over.
			for (int a = 0; a < 6; a++) {

				Buttons [a].SetActive (false);

				Panels [a].SetActive (false);

			}


			Buttons [2].SetActive(true);
			Buttons [3].SetActive(true);




			Buttons [2].transform.DOScale (new Vector3 (1.1f, 1.1f, 0f), 0.5f).SetEase (Ease.Linear).SetLoops(-1,LoopType.Yoyo);
			Buttons [2].GetComponent<SpriteRenderer> ().color = ColorY;


			Buttons [3].transform.DOScale (new Vector3 (1.1f, 1.1f, 0f), 0.5f).SetEase (Ease.Linear).SetLoops(-1,LoopType.Yoyo);
			Buttons [3].GetComponent<SpriteRenderer> ().color = ColorY;




			for (int a = 0; a < GameObject.Find ("Masks").transform.childCount; a++) {



				Destroy (GameObject.Find ("Masks").transform.GetChild (a).gameObject);

			}


		} else if (GameManager_A.Instance.Count_Click == 2) {




			for (int a = 0; a < 6; a++) {

				Buttons [a].SetActive (false);

				Panels [a].SetActive (false);

			}


			Buttons [4].SetActive(true);
			Buttons [5].SetActive(true);



			Buttons [4].transform.DOScale (new Vector3 (1.1f, 1.1f, 0f), 0.5f).SetEase (Ease.Linear).SetLoops(-1,LoopType.Yoyo);
			Buttons [4].GetComponent<SpriteRenderer> ().color = ColorY;


			Buttons [5].transform.DOScale (new Vector3 (1.1f, 1.1f, 0f), 0.5f).SetEase (Ease.Linear).SetLoops(-1,LoopType.Yoyo);
			Buttons [5].GetComponent<SpriteRenderer> ().color = ColorY;


			// Stage 2 sets Create_Top to true, which stops drag painting in Update, and turns off
			// the colliders on Abc and on every painted topping so later raycasts pass through
			// them.
			GameManager_A.Instance.Create_Top = true;

			GameObject.Find ("Abc").GetComponent<BoxCollider> ().enabled = false;



			for (int a = 0; a < GameObject.Find ("C_Parent").transform.childCount; a++) {


				GameObject.Find ("C_Parent").transform.GetChild (a).gameObject.GetComponent<BoxCollider> ().enabled = false;


			}


		} else {




			for (int a = 0; a < 6; a++) {

				Buttons [a].SetActive (false);

				Panels [a].SetActive (false);

			}


			// The final stage clears Eat_It so taps count as bites and brings Text1 into view;
			// Update moves Text1 away on the first bite.
			Bg1.SetActive (false);


			GameManager_A.Instance.Eat_It = false;

			Text1.transform.DOMove (new Vector3 (0f, 3.86f, 0f), 0.2f, false).SetEase (Ease.Linear);



		}




		GameManager_A.Instance.Count_Click++;



		Next.transform.DOMove (new Vector3 (4.52f, 2.72f, 0f), 0.2f, false).SetEase (Ease.Linear);

		// The wait comes after all the work, so it only delays the end of the coroutine.
		yield return new WaitForSeconds (0.5f);


	}







	/// <summary>
	/// Records the 1-based topping choice and clears Create_Top, which turns on drag painting in
	/// Update, and re-enables the Abc collider that stage 2 turns off.
	/// </summary>
	public void Select_Top(int top)
	{




		GameManager_A.Instance.Top = top;




		GameManager_A.Instance.Create_Top = false;

		GameObject.Find ("Abc").GetComponent<BoxCollider> ().enabled = true;



		GameObject.Find ("Click_S2").GetComponent<AudioSource> ().Play ();





		Buttons [2].transform.DOPause ();
		Buttons [2].transform.DOScale (new Vector3 (1f, 1f, 1f), 0.001f);
		Buttons [2].GetComponent<SpriteRenderer> ().color = ColorW;





	}




	/// <summary>
	/// Spawns couple figure c (1-based) and jumps it to (0, 1.53, 0). Create_Couple then blocks
	/// further spawns from this handler and from the flower and fruit handlers until a landing
	/// callback clears it.
	/// </summary>
	public void Create_C(int c)
	{


		Ray Mymouse = Camera.main.ScreenPointToRay (Input.mousePosition);

		Position = new Vector3 (Mymouse.origin.x,Mymouse.origin.y,Mymouse.origin.z);




		if (GameManager_A.Instance.Create_Couple == false) {


			Myobj = Instantiate (Couple [c - 1], Position, Quaternion.identity) as GameObject;


			Myobj.transform.DOJump (new Vector3 (0f, 1.53f, 0f), 2f, 1, 0.7f, false).OnStepComplete(Do_False2);
			Myobj.transform.DORotate (new Vector3 (0f, 0f, 360f), 0.5f, RotateMode.WorldAxisAdd);



			GameManager_A.Instance.Create_Couple = true;



			Myobj.transform.DOScale (new Vector3 (1f, 1f, 0f), 0.5f).SetEase (Ease.Linear);



			Myobj.transform.SetParent (GameObject.Find ("Cp_Parent").transform);




			Myobj.AddComponent<_2dxFX_Jelly> ();


			Myobj.GetComponent<_2dxFX_Jelly> ().Inside = 1f;



			GameObject.Find ("Click_S2").GetComponent<AudioSource> ().Play ();



			Buttons [3].transform.DOPause ();
			Buttons [3].transform.DOScale (new Vector3 (1f, 1f, 1f), 0.001f);
			Buttons [3].GetComponent<SpriteRenderer> ().color = ColorW;




		}

	}






	/// <summary>
	/// Keeps only the newest figure under Cp_Parent, using the same deferred-Destroy loop as
	/// Do_False. It also clears Create_1, which Update pairs with Create_2 to bring Next back.
	/// </summary>
	void Do_False2()
	{


		for (int a = 0; a < GameObject.Find ("Cp_Parent").transform.childCount - 1; a++) {

			Destroy (GameObject.Find ("Cp_Parent").transform.GetChild (a).gameObject);		

		}



		GameManager_A.Instance.Create_Couple = false;

		GameManager_A.Instance.Create_1 = false;



		Play_Part ();


	}



	/// <summary>
	/// Works like Create_C, but earlier flowers are kept rather than trimmed, and each new flower
	/// gets a Drag_A component.
	/// </summary>
	public void Create_Flower(int F)
	{



		Ray Mymouse = Camera.main.ScreenPointToRay (Input.mousePosition);

		Position = new Vector3 (Mymouse.origin.x,Mymouse.origin.y,Mymouse.origin.z);




		if (GameManager_A.Instance.Create_Couple == false) {


			Myobj = Instantiate (Flowers [F - 1], Position, Quaternion.identity) as GameObject;

			Myobj.transform.DOJump (new Vector3 (0f, 1.53f, 0f), 2f, 1, 0.7f, false).OnStepComplete(Do_False3);

			Myobj.AddComponent<Drag_A>();




			Myobj.transform.DOScale (new Vector3 (1f, 1f, 0f), 0.5f).SetEase (Ease.Linear);



			Myobj.transform.SetParent (GameObject.Find ("Fl_Parent").transform);



			Myobj.transform.DORotate (new Vector3 (0f, 0f, 360f), 0.5f, RotateMode.WorldAxisAdd);
			GameManager_A.Instance.Create_Couple = true;



			GameObject.Find ("Click_S2").GetComponent<AudioSource> ().Play ();




			Buttons [4].transform.DOPause ();
			Buttons [4].transform.DOScale (new Vector3 (1f, 1f, 1f), 0.001f);
			Buttons [4].GetComponent<SpriteRenderer> ().color = ColorW;




		}




	}




	/// <summary>
	/// Reopens the spawn gate and clears Create_3; once Create_4 is also false, Update slides Next
	/// in.
	/// </summary>
	void Do_False3()
	{


		GameManager_A.Instance.Create_Couple = false;

		GameManager_A.Instance.Create_3 = false;




		Play_Part ();


	}



	public void Create_fruit(int F1)
	{



		Ray Mymouse = Camera.main.ScreenPointToRay (Input.mousePosition);

		Position = new Vector3 (Mymouse.origin.x,Mymouse.origin.y,Mymouse.origin.z);




		if (GameManager_A.Instance.Create_Couple == false) {


			Myobj = Instantiate (Fruits [F1 - 1], Position, Quaternion.identity) as GameObject;

			// Each fruit lands at a random point with x in [-1.45, 2.07] and y in [-2, 1.55].
			Myobj.transform.DOJump (new Vector3 (Random.Range(-1.45f,2.07f), Random.Range(-2f,1.55f), 0f), 2f, 1, 0.7f, false).OnStepComplete(Do_False4);

			Myobj.AddComponent<Drag_A>();




			Myobj.transform.DOScale (new Vector3 (1f, 1f, 0f), 0.5f).SetEase (Ease.Linear);



			Myobj.transform.SetParent (GameObject.Find ("Fruit_Parent").transform);



			Myobj.transform.DORotate (new Vector3 (0f, 0f, 360f), 0.5f, RotateMode.WorldAxisAdd);
			GameManager_A.Instance.Create_Couple = true;



			GameObject.Find ("Click_S2").GetComponent<AudioSource> ().Play ();




			Buttons [5].transform.DOPause ();
			Buttons [5].transform.DOScale (new Vector3 (1f, 1f, 1f), 0.001f);
			Buttons [5].GetComponent<SpriteRenderer> ().color = ColorW;




		}





	}




	void Do_False4()
	{


		GameManager_A.Instance.Create_Couple = false;

		// Create_4 pairs with Create_3 in Update.
		GameManager_A.Instance.Create_4 = false;




		Play_Part ();


	}




	/// <summary>
	/// Plays the click sound, waits 0.5 s, then loads build index 1.
	/// </summary>
	IEnumerator Replay1()
	{




		GameObject.Find("Click_S").GetComponent<AudioSource>().Play();



		yield return new WaitForSeconds (0.5f);



		SceneManager.LoadScene (1);



	}




	/// <summary>
	/// Same as Replay1, but it loads build index 0.
	/// </summary>
	IEnumerator Home1()
	{



		GameObject.Find("Click_S").GetComponent<AudioSource>().Play();



		yield return new WaitForSeconds (0.5f);



		SceneManager.LoadScene (0);



	}




	/// <summary>
	/// Plays the click sound and opens a fixed store URL after 0.5 s.
	/// </summary>
	IEnumerator Rate1()
	{




		GameObject.Find("Click_S").GetComponent<AudioSource>().Play();



		yield return new WaitForSeconds (0.5f);





		Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.dessertapp");



	}





	void Play_Part()
	{


		// Random.Range with int arguments excludes the upper bound, so one of Mymaterial[0] to
		// Mymaterial[5] is picked, and the array needs six materials.
		GameObject.Find ("Particle_1").GetComponent<Renderer> ().material = Mymaterial [Random.Range (0, 6)];




		GameObject.Find("Particle_1").GetComponent<ParticleSystem>().Play();


		GameObject.Find("Particle_S").GetComponent<AudioSource>().Play();




	}








	void Update () 
	{




		// When Count_Eat reaches 20, Replay, Home and Rate slide into view. Dropping the count to
		// 19 keeps this from repeating every frame, but the next bite returns it to 20 and runs
		// the moves again.
		if (Count_Eat == 20) {


			Replay.transform.DOMove (new Vector3 (-1.52f, 3.87f, -1f), 0.2f, false).SetEase (Ease.Linear);
			Home.transform.DOMove (new Vector3 (0f, 3.87f, -1f), 0.2f, false).SetEase (Ease.OutBack);
			Rate.transform.DOMove (new Vector3 (1.53f, 3.87f, -1f), 0.2f, false).SetEase (Ease.InBounce);


			Count_Eat--;


		}





		// Both a placed couple figure (Create_1) and at least one painted topping (Create_2) are
		// needed. Setting Create_1 back to true makes the Next slide run only once.
		if (GameManager_A.Instance.Create_1 == false && GameManager_A.Instance.Create_2 == false) {


			Next.transform.DOMove (new Vector3 (2.52f, 2.72f, 0f), 0.3f).SetEase (Ease.InOutBounce).SetDelay(0.4f);
			GameManager_A.Instance.Create_1 = true;



		}







		if (GameManager_A.Instance.Create_3 == false && GameManager_A.Instance.Create_4 == false) {


			Next.transform.DOMove (new Vector3 (2.52f, 2.72f, 0f), 0.3f).SetEase (Ease.InOutBounce).SetDelay(0.4f);
			GameManager_A.Instance.Create_3 = true;



		}








		// While the button is held, each frame whose ray hits a collider not tagged Create_It
		// spawns one topping at the pointer with z forced to 0, so a drag leaves a trail of
		// toppings.
		if (Input.GetMouseButton (0)) {


			Ray ray = Camera.main.ScreenPointToRay (Input.mousePosition);

			Position = new Vector3 (ray.origin.x, ray.origin.y , 0f);


			RaycastHit hit;


			if(Physics.Raycast(ray,out hit,100f)){



				if(GameManager_A.Instance.Create_Top == false && hit.transform.tag != "Create_It")
				{



					Myobj = Instantiate (Toppings[GameManager_A.Instance.Top-1], Position, Quaternion.identity)as GameObject;

					Myobj.transform.SetParent (GameObject.Find ("C_Parent").transform);

					GameManager_A.Instance.Create_2 = false;



				}

			}


		}





		if (Input.GetMouseButtonDown (0)) {


			Ray ray = Camera.main.ScreenPointToRay (Input.mousePosition);

			Position = new Vector3 (ray.origin.x, ray.origin.y , 0f);






			// A tap counts only inside the rectangle x from -2.87 to 3.16 and y from -3.07 to 2.8,
			// and only after Eat_It is cleared; each tap places an Eat_Mask at z -1.
			if (ray.origin.x > -2.87f && ray.origin.x < 3.16f && ray.origin.y > -3.07f && ray.origin.y < 2.8f && GameManager_A.Instance.Eat_It == false) {



				Myobj = Instantiate (Eat_Mask,new Vector3(Position.x,Position.y , -1f),Quaternion.identity) as GameObject;



				Count_Eat++;



				Text1.transform.DOMove (new Vector3 (0f, 6.86f, 0f), 0.2f, false).SetEase (Ease.Linear);

				// The isPlaying check keeps rapid taps from restarting the eat sound.
				if (!GameObject.Find ("Eat_S").GetComponent<AudioSource> ().isPlaying) {
					GameObject.Find ("Eat_S").GetComponent<AudioSource> ().Play ();
				}




			}


		}




		// Ends the cream step when the shared Count_Mask equals 95, 96, 101 or 102.
		if (GameManager_A.Instance.Count_Mask == 95 || GameManager_A.Instance.Count_Mask == 96 || GameManager_A.Instance.Count_Mask == 101 || GameManager_A.Instance.Count_Mask == 102) {



			if (GameManager_A.Instance.Cakeone == false) {


				// The finished cream sprite goes on Cake1 for the first cake or Cake3 for the
				// second; CreamVal is 1-based, as in Click_Cream.
				Cake1.GetComponent<SpriteRenderer> ().sprite = CakeColr [GameManager_A.Instance.CreamVal - 1];



				Buttons [1].GetComponent<SpriteRenderer> ().color = Newclr;
				// Turns the decoration button back on after stage 0 disabled it.
				Buttons [1].GetComponent<tk2dButton> ().enabled = true;


				Buttons [1].transform.DOScale (new Vector3 (1.1f, 1.1f, 0f), 0.5f).SetEase (Ease.Linear).SetLoops(-1,LoopType.Yoyo);
				Buttons [1].GetComponent<SpriteRenderer> ().color = ColorY;



			} else {



				Cake3.GetComponent<SpriteRenderer> ().sprite = CakeColr [GameManager_A.Instance.CreamVal - 1];



				Buttons [1].GetComponent<SpriteRenderer> ().color = Newclr;
				Buttons [1].GetComponent<tk2dButton> ().enabled = true;


				Buttons [1].transform.DOScale (new Vector3 (1.1f, 1.1f, 0f), 0.5f).SetEase (Ease.Linear).SetLoops(-1,LoopType.Yoyo);
				Buttons [1].GetComponent<SpriteRenderer> ().color = ColorY;



			}






			// Removing Drag_A and sliding Piping out to x 7 takes the piping out of play.
			Destroy(Piping.GetComponent<Drag_A>());


			Piping.transform.DOMove (new Vector3 (7f, 1.79f, -0.32f), 0.5f).SetEase(Ease.Linear);



			GameObject.Find("Particle_C").GetComponent<ParticleSystem>().Stop();

			GameObject.Find("Powder_S").GetComponent<AudioSource>().Stop();



			for (int a = 0; a < GameObject.Find ("Masks").transform.childCount; a++) {


				// Raises the masks to sorting order 10.
				GameObject.Find ("Masks").transform.GetChild (a).GetComponent<Renderer> ().sortingOrder = 10;
				GameObject.Find ("Masks").transform.GetChild (a).GetComponent<BoxCollider> ().enabled = true;


			}



			Play_Part ();



			// Setting the counter to 104 moves it off all four trigger values, so this block does
			// not run again next frame; Click_Cream sets it back to 0.
			GameManager_A.Instance.Count_Mask = 104;



		}




	}




}

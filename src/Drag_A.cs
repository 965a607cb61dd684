/*
 * Makes a sprite draggable with the mouse and ties each drag to a step of the scene, choosing
 * behaviour by the object's name or tag. On press it records the grab offset and the start
 * position in the shared GameManager_A singleton, raises sort order, and starts tilts, scales,
 * particles and sounds. During the drag the object follows the cursor, and once certain items
 * enter a fixed rectangle this component is removed and a coroutine is started by name on the
 * Scene3, Scene4 or Scene6 controller. The Spoon instead drives the mixing animation while inside
 * its own rectangle. On release most objects snap back to the stored position and the press
 * effects are undone.
 */
using UnityEngine;
using DG.Tweening;
using System;
/// <summary>
/// Unity sends OnMouseDown, OnMouseDrag and OnMouseUp only to objects with a collider, so the
/// BoxCollider is added automatically.
/// </summary>
[RequireComponent (typeof(BoxCollider))]
 
 
public class Drag_A : MonoBehaviour {
	
 
	/// <summary>
	/// Raised on each press, after the offset is computed and before any name- or tag-specific
	/// handling.
	/// </summary>
	public event Action ActionDownEvent;
	
	/// <summary>
	/// Raised every drag frame, after the object has already been moved to the cursor.
	/// </summary>
	public event Action ActionMoveEvent;
	
	/// <summary>
	/// Raised on release, before the object is returned to its stored position.
	/// </summary>
	public event Action ActionUpEvent;
 
	 
	/// <summary>
	/// Its z is the depth passed to ScreenToWorldPoint both on press and during the drag; using the
	/// same value in both keeps the offset consistent.
	/// </summary>
	private Vector3 screenPoint;
	
	/// <summary>
	/// Object position minus the cursor's world point at press, added back each drag frame so the
	/// grabbed spot stays under the cursor. Example: object at (1,2), cursor at (0.5,2.5) gives
	/// (0.5,-0.5); cursor at (0,0) then puts the object at (0.5,-0.5).
	/// </summary>
	private Vector3 offset;



	void OnMouseDown(){
		offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x,Input.mousePosition.y,screenPoint.z));  
		// Hidden for the whole drag and shown again in OnMouseUp.
		Cursor.visible = false;
		
		if (ActionDownEvent != null) {
			ActionDownEvent();
		}


		// A single shared slot: each press overwrites it and OnMouseUp reads it back, so only the
		// most recently pressed object's start position is held.
		GameManager_A.Instance.Old_Pos = this.transform.position;
		// Raised sort orders draw the carried item above its neighbours; OnMouseUp lowers Flour to
		// 4 and the eggs to 6.
		if(gameObject.transform.name == "Flour"){
			gameObject.transform.GetComponent<SpriteRenderer>().sortingOrder = 6;
		}

		if(gameObject.transform.name == "Egg4"||gameObject.transform.name == "Egg1"){
			gameObject.transform.GetComponent<SpriteRenderer>().sortingOrder = 8;
		}

		
				
		if(gameObject.transform.tag == "Mix"){
			// Ind sits at a fixed point while a Mix-tagged object is held; on release it returns
			// to the IndPos entry chosen by IndPosition.
			GameObject.Find("Ind").transform.position = new Vector3(-1.07f,2.42f,0);
		}
		
	// Tilts to 80 degrees over 0.2 s; the particle and sound start only if not already playing, so
	// a repeated press does not restart them.
	if(gameObject.transform.tag == "Bowl2" || gameObject.transform.name == "Bowl3"){
		gameObject.transform.DORotate(new Vector3(0,0,80),0.2f).SetEase(Ease.Linear);
		if(!GameObject.Find("Particle_M").GetComponent<ParticleSystem>().isPlaying){
			GameObject.Find("Particle_M").GetComponent<ParticleSystem>().Play();
			GameObject.Find("Powder_S").GetComponent<AudioSource>().Play();
		}
		
		}
 
 		// Shrinks to 0.8 with an overshooting ease; OnMouseUp scales back to 1.
 		if(gameObject.transform.name == "Bowl1" || gameObject.transform.name == "Bowl5"){
		gameObject.transform.DOScale(new Vector3(0.8f,0.8f,0),0.2f).SetEase(Ease.OutBack);
		}


		// Particle_C and Powder_S run only while Piping is held; OnMouseUp stops both.
		if(gameObject.transform.name == "Piping"){
			GameObject.Find("Particle_C").GetComponent<ParticleSystem>().Play();
			GameObject.Find("Powder_S").GetComponent<AudioSource>().Play();
		}

		
	}
 
 
 
 
	void OnMouseDrag() 
	{
		Vector3 curScreenPoint = new Vector3(Input.mousePosition.x,Input.mousePosition.y,screenPoint.z) ;
		Vector3 cursorPosition = Camera.main.ScreenToWorldPoint(curScreenPoint) + offset;     
		transform.position = cursorPosition;  
 
		
		if(ActionMoveEvent != null){
			ActionMoveEvent();
		}


		// Drop zone is the open rectangle x in (-2.79, 1.65), y in (-0.44, 3.39). Removing this
		// component stops later drag and release calls, so the item is not snapped back to Old_Pos
		// and cannot start the coroutine a second time.
		if(gameObject.transform.name == "Flour"){
			if(gameObject.transform.position.x > -2.79f && gameObject.transform.position.x < 1.65f )
				if(gameObject.transform.position.y > -0.44f && gameObject.transform.position.y < 3.39f ){
					Destroy(gameObject.GetComponent<Drag_A>());
						GameObject.Find("Scene3").GetComponent<Scene3_A>().StartCoroutine("Rotate_Flour");
				}

		}


		// Egg4, Egg1, Butter, Sugar, Salt, Powder, Milk and Plate below use the same rectangle and
		// differ only in the Scene3_A coroutine they start.
		if(gameObject.transform.name == "Egg4"){
			if(gameObject.transform.position.x > -2.79f && gameObject.transform.position.x < 1.65f )
				if(gameObject.transform.position.y > -0.44f && gameObject.transform.position.y < 3.39f ){
					Destroy(gameObject.GetComponent<Drag_A>());
						GameObject.Find("Scene3").GetComponent<Scene3_A>().StartCoroutine("Break_Egg4");
				}

		}


		if(gameObject.transform.name == "Egg1"){
			if(gameObject.transform.position.x > -2.79f && gameObject.transform.position.x < 1.65f )
				if(gameObject.transform.position.y > -0.44f && gameObject.transform.position.y < 3.39f ){
					Destroy(gameObject.GetComponent<Drag_A>());
						GameObject.Find("Scene3").GetComponent<Scene3_A>().StartCoroutine("Break_Egg1");
				}

		}


		if(gameObject.transform.name == "Butter"){
			if(gameObject.transform.position.x > -2.79f && gameObject.transform.position.x < 1.65f )
				if(gameObject.transform.position.y > -0.44f && gameObject.transform.position.y < 3.39f ){
					Destroy(gameObject.GetComponent<Drag_A>());
						GameObject.Find("Scene3").GetComponent<Scene3_A>().StartCoroutine("Rotate_Butter");
				}

		}


		if(gameObject.transform.name == "Sugar"){
			if(gameObject.transform.position.x > -2.79f && gameObject.transform.position.x < 1.65f )
				if(gameObject.transform.position.y > -0.44f && gameObject.transform.position.y < 3.39f ){
					Destroy(gameObject.GetComponent<Drag_A>());
						GameObject.Find("Scene3").GetComponent<Scene3_A>().StartCoroutine("Rotate_Sugar");
				}

		}


		if(gameObject.transform.name == "Salt"){
			if(gameObject.transform.position.x > -2.79f && gameObject.transform.position.x < 1.65f )
				if(gameObject.transform.position.y > -0.44f && gameObject.transform.position.y < 3.39f ){
					Destroy(gameObject.GetComponent<Drag_A>());
						GameObject.Find("Scene3").GetComponent<Scene3_A>().StartCoroutine("Rotate_Salt");
				}

		}


		if(gameObject.transform.name == "Powder"){
			if(gameObject.transform.position.x > -2.79f && gameObject.transform.position.x < 1.65f )
				if(gameObject.transform.position.y > -0.44f && gameObject.transform.position.y < 3.39f ){
					Destroy(gameObject.GetComponent<Drag_A>());
						GameObject.Find("Scene3").GetComponent<Scene3_A>().StartCoroutine("Rotate_Powder");
				}

		}


		if(gameObject.transform.name == "Milk"){
			if(gameObject.transform.position.x > -2.79f && gameObject.transform.position.x < 1.65f )
				if(gameObject.transform.position.y > -0.44f && gameObject.transform.position.y < 3.39f ){
					Destroy(gameObject.GetComponent<Drag_A>());
						GameObject.Find("Scene3").GetComponent<Scene3_A>().StartCoroutine("Rotate_Milk");
				}

		}


		if(gameObject.transform.name == "Plate"){
			if(gameObject.transform.position.x > -2.79f && gameObject.transform.position.x < 1.65f )
				if(gameObject.transform.position.y > -0.44f && gameObject.transform.position.y < 3.39f ){
					Destroy(gameObject.GetComponent<Drag_A>());
						GameObject.Find("Scene3").GetComponent<Scene3_A>().StartCoroutine("Rotate_Plate");
				}

		}




			

		// hasChanged is set by the position assignment above and cleared inside the zone branch.
		// The spoon zone, x in (-1.74, 2.09) and y in (-0.58, 0.62), is smaller than the
		// ingredient zone.
		if(gameObject.transform.name == "Spoon" && gameObject.transform.hasChanged == true){
		if(gameObject.transform.position.x > -1.74f && gameObject.transform.position.x < 2.09f
			&& gameObject.transform.position.y > -0.58f && gameObject.transform.position.y < 0.62f ){
				gameObject.transform.hasChanged = false;
				GameObject.Find("Layer_Anim").GetComponent<SpriteRenderer>().color = new Vector4(1,1,1,1);
				// Animator speed 0 serves as the paused state: a paused mix is resumed with its
				// sound, otherwise the bool named from Flavour is set, e.g. Flavour 4 gives
				// "Play_Mix4".
				if(GameObject.Find("B1").GetComponent<Animator>().speed == 0){
					GameObject.Find("B1").GetComponent<Animator>().speed = 1;
					if(!GameObject.Find("Mixing_S").GetComponent<AudioSource>().isPlaying)
						GameObject.Find("Mixing_S").GetComponent<AudioSource>().Play();
				}else{
					GameObject.Find("B1").GetComponent<Animator>().SetBool("Play_Mix"+GameManager_A.Instance.Flavour,true);
				}

					GameObject.Find("B1").GetComponent<SpriteRenderer>().color = new Vector4(1,1,1,1);

				// Every child of Items must have a Renderer; all drop to sort order 0.
				for (int i = 0; i < GameObject.Find("Items").transform.childCount; i++)
				{
					GameObject.Find("Items").transform.GetChild(i).gameObject.GetComponent<Renderer>().sortingOrder = 0;
				}
					// SpoonSp must hold at least two sprites: index 0 while stirring inside the
					// zone, index 1 outside it and on release.
					gameObject.GetComponent<SpriteRenderer>().sprite = GameObject.Find("Scene3").GetComponent<Scene3_A>().SpoonSp[0];
			}else{
				// Leaving the zone pauses the animator and stops the mixing sound, the same as
				// OnMouseUp does for the Spoon.
				gameObject.GetComponent<SpriteRenderer>().sprite = GameObject.Find("Scene3").GetComponent<Scene3_A>().SpoonSp[1];
				GameObject.Find("B1").GetComponent<Animator>().speed = 0;
				GameObject.Find("Mixing_S").GetComponent<AudioSource>().Stop();
		}
		}


		 //---Scene4
			if(gameObject.transform.name == "Bowl1"){
				// Scene4 and Scene6 bowls share a different rectangle, x in (-2.46, 1.48), y in
				// (-0.47, 3.49); Bowl2 and Bowl4 start the same Move_Bowl coroutine on Scene6_A.
				if(gameObject.transform.position.x > -2.46f && gameObject.transform.position.x < 1.48f){
					if(gameObject.transform.position.y > -0.47f && gameObject.transform.position.y < 3.49f ){
					Destroy(gameObject.GetComponent<Drag_A>());
						GameObject.Find("Scene4").GetComponent<Scene4_A>().StartCoroutine("Move_Bowl");
				}
			}
		}
				//---Scene6

			if(gameObject.transform.name == "Bowl2"){
				if(gameObject.transform.position.x > -2.46f && gameObject.transform.position.x < 1.48f){
					if(gameObject.transform.position.y > -0.47f && gameObject.transform.position.y < 3.49f){
					Destroy(gameObject.GetComponent<Drag_A>());
						GameObject.Find("Scene6").GetComponent<Scene6_A>().StartCoroutine("Move_Bowl");
				}
			}
		}

			if(gameObject.transform.name == "Bowl4"){
				if(gameObject.transform.position.x > -2.46f && gameObject.transform.position.x < 1.48f){
					if(gameObject.transform.position.y > -0.47f && gameObject.transform.position.y < 3.49f){
					Destroy(gameObject.GetComponent<Drag_A>());
						GameObject.Find("Scene6").GetComponent<Scene6_A>().StartCoroutine("Move_Bowl");
				}
			}
		}

			if(gameObject.transform.name == "Bowl5"){
				if(gameObject.transform.position.x > -2.46f && gameObject.transform.position.x < 1.48f){
					if(gameObject.transform.position.y > -0.47f && gameObject.transform.position.y < 3.49f){
					Destroy(gameObject.GetComponent<Drag_A>());
						GameObject.Find("Scene6").GetComponent<Scene6_A>().StartCoroutine("Move_Bowl5");
				}
			}
		}


	

	}
 
 
  
 
 
	/// <summary>
	/// Restores the cursor and undoes the press effects for whichever name or tag matched.
	/// </summary>
	void OnMouseUp()
	{
		Cursor.visible = true;
 
		if(ActionUpEvent != null){
			ActionUpEvent();
		}
	


		// Objects tagged "topp" stay where they are released; all others return to the Old_Pos
		// recorded at press.
		if(gameObject.transform.tag == "topp"){
		}else{
		transform.position = GameManager_A.Instance.Old_Pos;
		}
		

			if(gameObject.transform.name == "Flour"){
		gameObject.transform.GetComponent<SpriteRenderer>().sortingOrder = 4;
		}
		

		

		if(gameObject.transform.tag == "Mix"){
				// IndPosition must be a valid index into the IndPos array.
				GameObject.Find("Ind").transform.position = GameObject.Find("Scene3").GetComponent<Scene3_A>().IndPos[GameManager_A.Instance.IndPosition];
		}

		if(gameObject.transform.name == "Egg4" || gameObject.transform.name == "Egg1"){
			gameObject.transform.GetComponent<SpriteRenderer>().sortingOrder = 6;
		}

		if(gameObject.transform.name == "Spoon"){
			GameObject.Find("B1").GetComponent<Animator>().speed = 0;
			gameObject.GetComponent<SpriteRenderer>().sprite = GameObject.Find("Scene3").GetComponent<Scene3_A>().SpoonSp[1];
			GameObject.Find("Mixing_S").GetComponent<AudioSource>().Stop();
		}

		// Reverses the press tilt and stops the stream and its sound only if the particle is still
		// playing.
		if(gameObject.transform.tag == "Bowl2" || gameObject.transform.name == "Bowl3"){
		
			gameObject.transform.DORotate(new Vector3(0,0,0),0.2f).SetEase(Ease.Linear);
			if(GameObject.Find("Particle_M").GetComponent<ParticleSystem>().isPlaying){
				GameObject.Find("Particle_M").GetComponent<ParticleSystem>().Stop();
                GameObject.Find("Powder_S").GetComponent<AudioSource>().Stop();
        	}
		}
 
		// Restores the full scale shrunk to 0.8 on press.
		if(gameObject.transform.name == "Bowl1" || gameObject.transform.name == "Bowl5"){
			gameObject.transform.DOScale(new Vector3(1,1,0),0.2f).SetEase(Ease.OutBack);
		}



	// Stops the effects that Piping started on press.
	if(gameObject.transform.name == "Piping"){
			GameObject.Find("Particle_C").GetComponent<ParticleSystem>().Stop();
            GameObject.Find("Powder_S").GetComponent<AudioSource>().Stop();
		}
	}


}

/*
 * Runs a baking step. On start, two bowls slide into place, and the Next and Ind objects pulse
 * without end. Click_Door opens the door and makes Bowl4 draggable. The Move_Bowl and Move_Bowl5
 * coroutines move bowls into place, shift the door and enable the Btn button. Click_Btn shows Bar
 * and clears StartBar, which lets Update fill the bar frame by frame; once it is full, Update
 * brings the bowls out and shows Next. Objects are looked up by name on each call, so the scene
 * must contain objects with exactly those names.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using DG.Tweening;

public class Scene6_A: MonoBehaviour {

	public GameObject Bowl1,Bowl2,Oven,Bar,Image,Layer,Layer2,Layer3,Layer4;

	public Sprite[] Bake;

	/// <summary>
	/// While true, this blocks the fill in Update. Click_Btn clears it, and Update sets it again
	/// once the fill reaches 1, so one press runs one bake.
	/// </summary>
	public bool StartBar;

	public GameObject Next,Ind;


	void Start () {

		StartBar = true;
			Bowl1.transform.DOMove (new Vector3(0f, -2.02f, 0f), 0.5f).SetEase(Ease.Linear).SetDelay(0.4f);

		Bowl2.transform.DOMove (new Vector3(1.36f, 1.17f, 0f), 0.5f).SetEase(Ease.Linear).SetDelay(0.7f);

		// A loop count of -1 with Yoyo scales toward 0.55 and back forever.
		Next.transform.DOScale (new Vector3 (0.55f, 0.55f, 0), 0.5f).SetEase(Ease.OutBack).SetLoops (-1, LoopType.Yoyo);
		Ind.transform.DOScale (new Vector3 (0.9f, 0.9f, 0), 0.5f).SetEase(Ease.OutBack).SetLoops (-1, LoopType.Yoyo);


	}


	void Click_Door(){
		GameObject.Find ("Door").transform.DOLocalMove (new Vector3 (-4.68f, -0.06f, 0f), 0.5f).SetEase(Ease.Linear);
		GameObject.Find ("Bowl4").AddComponent<Drag_A> ();
		GameObject.Find ("Particle_1").GetComponent<ParticleSystem> ().Play ();
		GameObject.Find ("Click_S").GetComponent<AudioSource> ().Play ();
		Ind.transform.DOLocalMove (new Vector3 (7.39f, 0.59f,0f), 0.3f).SetEase(Ease.Linear);



	}

	IEnumerator Move_Bowl(){
		// Disabling the Door button component stops it from responding while the bowl moves.
		GameObject.Find ("Door").GetComponent<tk2dButton> ().enabled = false;
		GameObject.Find("Bowl4").transform.DOLocalMove(new Vector3(0.29f,1.3f,0),0.3f).SetEase(Ease.Linear);
		GameObject.Find("Bowl4").transform.DOScale(new Vector3(0.5f,0.5f,0),0.3f).SetEase(Ease.Linear);
		GameObject.Find("Door").GetComponent<SpriteRenderer>().sortingOrder=10;
		// Waits for the 0.3 s tweens to finish before the effects start and Bowl1 becomes
		// draggable.
		yield return new WaitForSeconds(0.3f);
		GameObject.Find ("Particle_1").GetComponent<ParticleSystem> ().Play ();
		GameObject.Find ("Particle_S").GetComponent<AudioSource> ().Play ();
		Bowl1.AddComponent<Drag_A> ();
		Bowl1.transform.DOMove (new Vector3(0f, -2.02f, 0f), 0.5f).SetEase(Ease.Linear);
	}

	IEnumerator Move_Bowl5(){
		GameObject.Find("Bowl5").transform.DOLocalMove(new Vector3(-1.31f,0.83f,0),0.3f).SetEase(Ease.Linear);
		GameObject.Find("Bowl5").transform.DOScale(new Vector3(0.5f,0.5f,0),0.3f).SetEase(Ease.Linear);
		GameObject.Find("Door").GetComponent<SpriteRenderer>().sortingOrder=10;
		yield return new WaitForSeconds(0.3f);
		GameObject.Find("Door").transform.DOLocalMove (new Vector3 (-0.63f, -0.06f, 0f), 0.5f).SetEase(Ease.Linear);
		GameObject.Find ("Particle_1").GetComponent<ParticleSystem> ().Play ();
		GameObject.Find ("Particle_S").GetComponent<AudioSource> ().Play ();
	
		yield return new WaitForSeconds(0.6f);
		// The button turns on 0.9 s after the coroutine starts. By then the 0.5 s door tween,
		// which began at 0.3 s, has ended at 0.8 s.
		GameObject.Find ("Btn").GetComponent<tk2dButton> ().enabled = true;
		Ind.transform.DOLocalMove (new Vector3 (2.22f, 0.36f,0f), 0.3f).SetEase(Ease.Linear);
	}

	void Click_Btn(){
		Bar.SetActive (true);
		StartBar = false;
		GameObject.Find ("Click_S").GetComponent<AudioSource> ().Play ();
		GameObject.Find ("Btn").GetComponent<tk2dButton> ().enabled = false;
		GameObject.Find ("Timer_S").GetComponent<AudioSource> ().Play ();
		Ind.transform.DOLocalMove (new Vector3 (7.39f, 0.59f,0f), 0.3f).SetEase(Ease.Linear);
		GameObject.Find ("Particle_Oven").GetComponent<ParticleSystem> ().Play ();

	}

	IEnumerator Next1 () {
		GameObject.Find ("Click_S").GetComponent<AudioSource> ().Play ();
		yield return new WaitForSeconds (0.5f);
		// 7 is the build index of the next scene.
		SceneManager.LoadScene (7);
	}



	void Update () {
		// The steps are per frame, not per second. Filling from 0 by 0.002 takes 500 frames, about
		// 8.3 s at 60 fps. Each frame, Layer and Layer3 lose 0.005 alpha while Layer2 and Layer4
		// gain the same.
		if (StartBar == false && Image.GetComponent<Image> ().fillAmount < 1f) {
			Layer.GetComponent<SpriteRenderer> ().color = new Vector4 (1f, 1f, 1f, Layer.GetComponent<SpriteRenderer> ().color.a - 0.005f);
			Layer2.GetComponent<SpriteRenderer> ().color = new Vector4 (1f, 1f, 1f, Layer2.GetComponent<SpriteRenderer> ().color.a + 0.005f);
			Layer3.GetComponent<SpriteRenderer> ().color = new Vector4 (1f, 1f, 1f, Layer3.GetComponent<SpriteRenderer> ().color.a - 0.005f);
			Layer4.GetComponent<SpriteRenderer> ().color = new Vector4 (1f, 1f, 1f, Layer4.GetComponent<SpriteRenderer> ().color.a + 0.005f);
			Image.GetComponent<Image> ().fillAmount += 0.002f;
			// This is checked right after the increment, so the finish runs in the same frame the
			// bar fills. Setting StartBar back to true stops it from running again.
			if (Image.GetComponent<Image> ().fillAmount >= 1) {
				GameObject.Find ("Door").transform.DOLocalMove (new Vector3 (-4.68f, -0.06f, 0f), 0.5f).SetEase(Ease.Linear);
				GameObject.Find("Bowl4").transform.DOMove(new Vector3(1.08f,-1.14f,0),0.2f).SetEase(Ease.Linear).SetDelay(0.5f);
				GameObject.Find("Bowl4").transform.DOScale(new Vector3(0.8f,0.8f,0),0.2f).SetEase(Ease.Linear);

				GameObject.Find("Bowl5").transform.DOMove(new Vector3(-1.55f,-2.25f,0),0.5f).SetEase(Ease.Linear).SetDelay(0.9f);
				GameObject.Find("Bowl5").transform.DOScale(new Vector3(0.7f,0.7f,0),0.9f).SetEase(Ease.Linear);

				GameObject.Find ("Particle_1").GetComponent<ParticleSystem> ().Play ();



				// The 0.6 s delay lets the door open before Next drops in.
				Next.transform.DOMove (new Vector3(2.46f, 1.33f,0f), 0.3f).SetEase(Ease.InOutBounce).SetDelay(0.6f);
				StartBar = true;
				GameObject.Find ("Timer_S").GetComponent<AudioSource> ().Stop ();
				GameObject.Find ("Gud_S").GetComponent<AudioSource> ().Play ();
				GameObject.Find ("Particle_Oven").GetComponent<ParticleSystem> ().Stop ();
			}
		}


	}
}

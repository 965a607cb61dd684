/*
 * Runs a baking step: two bowls slide in, opening the door lets the first bowl be dragged, a
 * button starts a fill bar that cross-fades an unbaked layer into a baked one, and a pulsing next
 * control leads to scene 5. Start tints two particle systems and picks sprites from
 * GameManager_A.Instance.Flavour. StartBar is the shared flag: Click_Btn clears it to start
 * filling, and Update sets it again once the bar is full. Door, Btn, sounds and particles are
 * looked up by name with GameObject.Find each time they are used.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;
using UnityEngine.UI;
using UnityEngine.SceneManagement;


public class Scene4_A : MonoBehaviour {

	public GameObject Bowl1;
	public GameObject Bowl2;
	public GameObject Oven;
	public GameObject Bar;
	public GameObject Image;
	public GameObject Layer;
	public GameObject Layer2;
	public Sprite[] Bake;
	public Sprite[] Beforbake;
	public Color[] Mycolors;
	/// <summary>
	/// MainModule is a handle onto its particle system, so setting startColor on these fields
	/// changes the live systems found in Start.
	/// </summary>
	public ParticleSystem.MainModule MyPart1;
	public ParticleSystem.MainModule MyPart2;
	/// <summary>
	/// True while the bar is idle; false only while the bake bar is filling.
	/// </summary>
	public bool StartBar;
	public GameObject Next;
	public GameObject Mix;
	public Sprite[] MixColors;
	public GameObject Ind;

	void Start () {
		StartBar = true;
		Bowl1.transform.DOMove (new Vector3 (0, -2.02f, 0), 0.5f, false).SetEase(Ease.Linear).SetDelay(0.4f);
		Bowl2.transform.DOMove (new Vector3 (1.36f, 1.17f, 0), 0.5f, false).SetEase(Ease.Linear).SetDelay(0.7f);
		Next.transform.DOScale (new Vector3 (0.55f, 0.55f, 0f), 0.5f).SetEase(Ease.OutBack).SetLoops(-1,LoopType.Yoyo);
		MyPart1 = GameObject.Find ("Particle_M").GetComponent<ParticleSystem> ().main;
		MyPart2 = GameObject.Find ("Particle_Oven").GetComponent<ParticleSystem> ().main;
		// Flavour 1 to 5 maps to array index 0 to 4, so Flavour 3 uses element 2 of each array; 6
		// or more keeps the scene's own sprites and colors.
		if (GameManager_A.Instance.Flavour < 6) {
			MyPart1.startColor = Mycolors [GameManager_A.Instance.Flavour - 1];
			MyPart2.startColor = Mycolors [GameManager_A.Instance.Flavour - 1];
			Layer.GetComponent<SpriteRenderer> ().sprite = Beforbake [GameManager_A.Instance.Flavour - 1];
			Mix.GetComponent<SpriteRenderer> ().sprite = MixColors [GameManager_A.Instance.Flavour - 1];
			Layer2.GetComponent<SpriteRenderer> ().sprite = Bake [GameManager_A.Instance.Flavour - 1];
		}
		Ind.transform.DOScale (new Vector3 (0.9f, 0.9f, 0f), 0.5f).SetEase(Ease.OutBack).SetLoops(-1,LoopType.Yoyo);
	}

	void Click_Door(){
		GameObject.Find ("Door").transform.DOLocalMove (new Vector3 (-4.68f, -0.06f, 0), 0.5f, false).SetEase(Ease.Linear);
		Bowl1.AddComponent<Drag_A> ();
		GameObject.Find ("Click_S").GetComponent<AudioSource> ().Play();
		Ind.transform.DOLocalMove (new Vector3 (7.39f, 0.59f, 0), 0.3f, false).SetEase(Ease.Linear);
		}

	IEnumerator Move_Bowl(){
		// Locks the door while the bowl goes in; raising its sortingOrder to 10 draws the door
		// over the bowl as it closes.
		GameObject.Find ("Door").GetComponent<tk2dButton>().enabled=false ;
		Bowl1.transform.DOLocalMove (new Vector3 (-0.55f, 1.3f, 0), 0.3f, false).SetEase(Ease.Linear);
		GameObject.Find ("Door").GetComponent<SpriteRenderer> ().sortingOrder = 10;
		// Waits out the 0.3 second bowl tween before closing the door.
		yield return new WaitForSeconds (0.3f);
		GameObject.Find ("Door").transform.DOLocalMove (new Vector3 (-0.63f, -0.06f, 0), 0.5f, false).SetEase(Ease.Linear);
		GameObject.Find ("Particle_1").GetComponent<ParticleSystem> ().Play ();
		GameObject.Find ("Particle_S").GetComponent<AudioSource> ().Play();
		yield return new WaitForSeconds (0.6f);
		// The bake button is enabled only after the door shuts and the effects play.
		GameObject.Find ("Btn").GetComponent<tk2dButton>().enabled=true ;
		Ind.transform.DOLocalMove (new Vector3 (2.22f, 0.36f, 0), 0.3f, false).SetEase(Ease.Linear);
	}

	IEnumerator Next1(){
		GameObject.Find ("Click_S").GetComponent<AudioSource> ().Play();
		yield return new WaitForSeconds (0.5f);
		SceneManager.LoadScene (5);
	}


	void Click_Btn(){
		Bar.SetActive (true);
		StartBar = false;
		GameObject.Find ("Click_S").GetComponent<AudioSource> ().Play();
		GameObject.Find ("Btn").GetComponent<tk2dButton>().enabled=false ;
		// Turning off the collider as well as the button stops a second press from restarting the
		// bake.
		GameObject.Find ("Btn").GetComponent<BoxCollider> ().enabled = false;
		GameObject.Find ("Timer_S").GetComponent<AudioSource> ().Play();
		Ind.transform.DOLocalMove (new Vector3 (7.39f, 0.59f, 0), 0.3f, false).SetEase(Ease.Linear);
		GameObject.Find ("Particle_Oven").GetComponent<ParticleSystem> ().Play ();
	}

	void Update () {
		if (StartBar == false) {
			// Per frame the layers' alpha changes by 0.005 and the bar by 0.002, so from empty the
			// bar fills in 500 frames while the unbaked layer fades out in 200.
			if (Image.GetComponent<Image> ().fillAmount < 1) {
				Layer.GetComponent<SpriteRenderer> ().color = new Vector4 (1, 1, 1, Layer.GetComponent<SpriteRenderer> ().color.a - 0.005f);
				Layer2.GetComponent<SpriteRenderer> ().color = new Vector4 (1, 1, 1, Layer2.GetComponent<SpriteRenderer> ().color.a + 0.005f);
				Image.GetComponent<Image> ().fillAmount = Image.GetComponent<Image> ().fillAmount + 0.002f;
				if(Image.GetComponent<Image> ().fillAmount>=1){
					GameObject.Find ("Door").transform.DOLocalMove (new Vector3 (-4.68f, -0.06f, 0), 0.5f, false).SetEase(Ease.Linear);
					Bowl1.transform.DOMove (new Vector3 (-0.51f, -2.02f, 0), 0.5f, false).SetEase(Ease.Linear).SetDelay(0.4f);
					Next.transform.DOMove (new Vector3 (2.46f, 1.33f, 0), 0.3f, false).SetEase(Ease.InOutBounce).SetDelay(0.6f);
					GameObject.Find ("Particle_1").GetComponent<ParticleSystem> ().Play ();
					GameObject.Find ("Powder_S").GetComponent<AudioSource> ().Stop();
					GameObject.Find ("Gud_S").GetComponent<AudioSource> ().Play();
					GameObject.Find ("Timer_S").GetComponent<AudioSource> ().Stop();
					GameObject.Find ("Particle_Oven").GetComponent<ParticleSystem> ().Stop ();
					// Setting the flag again stops Update from filling further, so this finish
					// block runs once.
					StartBar = true;
				}
			}
		}
	}
}

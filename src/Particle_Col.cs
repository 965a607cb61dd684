/*
 * Fills the Layer sprite as particles hit this object, growing its scale by 0.01 on each
 * OnParticleCollision call until x reaches 1, then ends the pour. Select_One picks the finish: 1
 * stops the stream, removes Bowl6's drag component, moves Bowl6 away, brings in the Oven and
 * enables the Door button after a second. Any other value stops the stream and moves Bowl3, Bowl4
 * and Bowl5.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;

public class Particle_Col : MonoBehaviour
{
   
	void OnParticleCollision(GameObject other)
 	{

     if(GameManager_A.Instance.Select_One == 1){
 		 if(GameObject.Find("Layer").transform.localScale.x < 1){

	    // Example: starting at an x scale of 0.5, fifty calls bring it to about 1.
	    GameObject.Find("Layer").transform.localScale = new Vector3(GameObject.Find("Layer").transform.localScale.x+0.01f,GameObject.Find("Layer").transform.localScale.y+0.01f,0);
	    // Tested right after growing, so the finishing steps run only on the call that crosses 1;
	    // later calls fail the outer test.
	    if(GameObject.Find("Layer").transform.localScale.x >= 1){
	    	GameObject.Find("Particle_M").GetComponent<ParticleSystem>().Stop();
	    	Destroy(GameObject.Find("Bowl6").GetComponent<Drag_A>());
			GameObject.Find("Bowl6").transform.DORotate(new Vector3(0,0,0),0.2f).SetEase(Ease.Linear);
			GameObject.Find("Bowl6").transform.DOMove(new Vector3(7.36f,1.17f,0),0.5f).SetEase(Ease.Linear).SetDelay(0.5f);
			GameObject.Find("Oven").transform.DOMove(new Vector3(0,1.7f,0),0.5f).SetEase(Ease.Linear).SetDelay(0.8f);
			GameObject.Find("Particle_1").GetComponent<ParticleSystem>().Play();
			GameObject.Find("Powder_S").GetComponent<AudioSource>().Stop();
			GameObject.Find("Particle_S").GetComponent<AudioSource>().Play();
            GameObject.Find("Ind").transform.DOLocalMove(new Vector3(-0.39f, 0.59f , 0),0.5f).SetEase(Ease.Linear).SetDelay(0.7f);
            StartCoroutine("Enablebtn");
	    }
		}
	}
	else{
		 if(GameObject.Find("Layer").transform.localScale.x < 1){

	    GameObject.Find("Layer").transform.localScale = new Vector3(GameObject.Find("Layer").transform.localScale.x+0.01f,GameObject.Find("Layer").transform.localScale.y+0.01f,0);
	    if(GameObject.Find("Layer").transform.localScale.x >= 1){
	    	GameObject.Find("Particle_M").GetComponent<ParticleSystem>().Stop();
			GameObject.Find("Bowl3").transform.DORotate(new Vector3(0,0,0),0.2f).SetEase(Ease.Linear);
			GameObject.Find("Bowl5").transform.DOMove(new Vector3(-7.36f,-2.02f,0),0.5f).SetEase(Ease.Linear).SetDelay(0.2f);
			GameObject.Find("Bowl3").transform.DOMove(new Vector3(1.36f,1.17f,0),0.5f).SetEase(Ease.Linear).SetDelay(0.5f);
			GameObject.Find("Bowl4").transform.DOMove(new Vector3(0,-2.02f,0),0.5f).SetEase(Ease.Linear).SetDelay(0.4f);

	    }
		}
		}
    }

    /// <summary>
    /// Keeps the Door button disabled for the first second of the delayed tweens.
    /// </summary>
    IEnumerator Enablebtn(){
        yield return new WaitForSeconds(1);
        GameObject.Find("Door").GetComponent<tk2dButton>().enabled = true;

    }

}

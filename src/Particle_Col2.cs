/*
 * Fills Layer3 by 0.01 of scale per particle collision call; when its x scale reaches 1 it stops
 * the Particle_M stream and sound, removes Bowl3's drag component, straightens and moves Bowl3
 * away, brings in the Oven, moves Ind and enables the Door button after one second.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;

public class Particle_Col2 : MonoBehaviour {

	void OnParticleCollision(GameObject other)
 	{
    if(GameObject.Find("Layer3").transform.localScale.x < 1){

    GameObject.Find("Layer3").transform.localScale = new Vector3(GameObject.Find("Layer3").transform.localScale.x+0.01f,GameObject.Find("Layer3").transform.localScale.y+0.01f,0);
    // Reached only on the call that crosses 1, since later calls fail the outer test.
    if(GameObject.Find("Layer3").transform.localScale.x >= 1){

    	GameObject.Find("Particle_M").GetComponent<ParticleSystem>().Stop();
    	Destroy(GameObject.Find("Bowl3").GetComponent<Drag_A>());
		GameObject.Find("Bowl3").transform.DORotate(new Vector3(0,0,0),0.2f).SetEase(Ease.Linear);
		GameObject.Find("Bowl3").transform.DOMove(new Vector3(7.36f,-2.02f,0),0.5f).SetEase(Ease.Linear).SetDelay(0.2f);
		GameObject.Find("Oven").transform.DOMove(new Vector3(0,1.7f,0),0.5f).SetEase(Ease.Linear).SetDelay(0.8f);
        GameObject.Find("Powder_S").GetComponent<AudioSource>().Stop();
       	StartCoroutine("Enablebtn");

        GameObject.Find("Ind").transform.DOLocalMove(new Vector3(-0.39f, 0.59f , 0),0.5f).SetEase(Ease.Linear).SetDelay(0.7f);

    }
	}
    }


    IEnumerator Enablebtn(){
        yield return new WaitForSeconds(1);
        GameObject.Find("Door").GetComponent<tk2dButton>().enabled = true;


    }

}

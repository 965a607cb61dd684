/*
 * A particle hit moves the mask to sort order 10, disables its collider and increments Count_Mask.
 */
using UnityEngine;
using DG.Tweening;

public class Mask_Col : MonoBehaviour {

	void OnParticleCollision(GameObject other){

		gameObject.GetComponent<Renderer>().sortingOrder = 10;

		gameObject.GetComponent<BoxCollider>().enabled = false;
		GameManager_A.Instance.Count_Mask ++;
	}








}

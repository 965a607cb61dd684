using UnityEngine;

public class Mix_Complete_A : MonoBehaviour {

	/// <summary>
	/// Animation event at the end of B1's stir clip: clearing Check_Complete lets Scene3_A.Update
	/// finish the mix.
	/// </summary>
	void Mix_Complete(){

		GameManager_A.Instance.Check_Complete = false;
	}
}

/*
 * Spawns the assigned prefab at this object's position and rotation on every collision.
 */
using UnityEngine;

public class bubbles : MonoBehaviour 
{
	
	public GameObject ab;

	public void OnCollisionEnter(Collision collision){
		Instantiate(ab, transform.position, transform.rotation);
}

}

/*
 * On Awake, schedules the first object found with the tag "ball" to be destroyed after lifetime
 * seconds.
 */
using UnityEngine;

public class destroy_ball : MonoBehaviour {

	public float lifetime = 1f;
	public void Awake () { Destroy (GameObject.FindWithTag ("ball"), lifetime); }
}

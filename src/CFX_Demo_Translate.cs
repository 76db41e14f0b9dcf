/*
 * At start, gives the object random local Euler angles masked by rotation, then moves it every
 * frame along axis in its own space at speed. With the defaults, only the z roll is randomised,
 * and the movement runs along local z.
 */
using UnityEngine;

public class CFX_Demo_Translate : MonoBehaviour {
	public float speed = 30f;
	public Vector3 rotation = Vector3.forward;
	public Vector3 axis = Vector3.forward;
	public bool gravity;

	private Vector3 dir;

	void Start () {
		dir = new Vector3(Random.Range(0f, 360f), Random.Range(0f, 360f),Random.Range(0f, 360f));
		dir.Scale(rotation);
		transform.localEulerAngles = dir;
	}
	
	// Update is called once per frame
	void Update () {
		transform.Translate(axis * speed * Time.deltaTime, Space.Self);
	}
}

/*
 * Moves the object every frame, in its own space, along a direction chosen once at start, scaled
 * by speed; when gravity is set, it also adds Physics.gravity per second.
 */
using UnityEngine;

public class CFX_Demo_RandomDirectionTranslate : MonoBehaviour {
	public float speed = 30f;
	public bool gravity;

	public Vector3 baseDir = Vector3.zero;
	public Vector3 axis = Vector3.forward;

	private Vector3 dir;

    void Start()
    {
        // Random 0–360 components are normalized, masked per axis by axis, then offset by baseDir;
        // with the default forward axis only z survives, so (a,b,c)/len becomes (0,0,c/len).
        dir = new Vector3(
            UnityEngine.Random.Range(0f, 360f),
            UnityEngine.Random.Range(0f, 360f),
            UnityEngine.Random.Range(0f, 360f)
        ).normalized;
        dir.Scale(axis);
        dir += baseDir;
    }

	// Update is called once per frame
	void Update () {
		transform.Translate(dir * speed * Time.deltaTime);
		if (gravity) {
			transform.Translate(Physics.gravity * Time.deltaTime);
		}
	}
}

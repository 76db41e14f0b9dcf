/*
 * Declares QuestionAndAnswer, a serializable pair of empty-initialised strings, and a component
 * that counts effectDuration down from each enable. When the count runs out, it stops the particle
 * system with its children and disables any CFX_Demo_Translate on the same object.
 */
using UnityEngine;

[System.Serializable]
public class QuestionAndAnswer
{
	public string question = "";
	public string answer = "";
}

[RequireComponent (typeof(ParticleSystem))]
public class CFX_AutoStopLoopedEffect : MonoBehaviour {
	public float effectDuration = 2.5f;

	private float timeLeft; 

	void OnEnable() {
		timeLeft = effectDuration;
	}

	void Update () {
		if (timeLeft > 0) {
			timeLeft -= Time.deltaTime;
			if (timeLeft <= 0) {
				GetComponent<ParticleSystem>().Stop(true);

				CFX_Demo_Translate moving = gameObject.GetComponent<CFX_Demo_Translate>();
				if (moving != null) {
					moving.enabled = false;
				}
			}
		}
	}

}

/*
 * Rotates the sun light and counts the degrees turned in hour, wrapping at 360.
 */
using UnityEngine;

public class Sun : MonoBehaviour {

	public float hour;
	public Light sun;
	public float DayLength = 2f;
	public float NightLength = 1f;
	
	public float time = 2f;

	void Start () {

	}

	void Update () {

			sun.transform.Rotate (Time.deltaTime / time, 0, 0);
			hour += Time.deltaTime / time;

			if (hour >= 360f) {
				hour = 0f;
			}

			// From 180 on, the rate is 1 degree per second by default, against 0.5 by day;
			// intensity changes by one per second and is held between 0.2 and 1.
			if (hour >= 180f) {
				time = NightLength;
				sun.intensity -= Time.deltaTime;

			} 

			if (hour <= 180f) {
				time = DayLength;
				sun.intensity += Time.deltaTime;
			}

			if (sun.intensity >= 1f) {
				sun.intensity = 1f;
			}

			if (sun.intensity <= 0.2) {
				sun.intensity = 0.2f;
			}
	}
}

/*
 * Sets the light to a random intensity within randomRange on every second frame, which makes it
 * flicker.
 */
using UnityEngine;

public class LightBlink : MonoBehaviour {

    public Light _light;
    public Vector2 randomRange;
    private int counter;

	void Update () {
        if (++counter % 2 == 0) {
            _light.intensity = Random.Range(randomRange.x, randomRange.y);
            counter = 0;
        }
	}
}

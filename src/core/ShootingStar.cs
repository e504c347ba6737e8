/*
 * Moves one shooting star. Reset parks it at x -10. Spawn puts it at a random x within ±2.64, 10
 * units above the given height, then moves it left at a random 5 to 10 units per second for 5
 * seconds.
 */
using UnityEngine;
using System.Collections;

namespace fentarix.flying.core 
{
    public class ShootingStar : MonoBehaviour {

        float wOffset = 2.64f;
        float hOffset = 10f;
        float sMin = 5;
        float sMax = 10;

        float duration = 5;

        public void Reset()
        {
            transform.localPosition = new Vector2(-10, 0);
        }

        public void Spawn(int height)
        {
            transform.localPosition = new Vector2(Random.Range(-wOffset, wOffset), height + hOffset);
            StartCoroutine(behaviourCoroutine());
        }
        
        IEnumerator behaviourCoroutine()
        {
            float startTime = Time.time;
            float speed = Random.Range(sMin, sMax);
                      
            while (Time.time - startTime < duration)
            {
                // Translate uses local space by default, so the direction follows the star's own
                // rotation.
                transform.Translate(-Vector2.right * Time.smoothDeltaTime * speed);
                yield return null;
            }
        }
    }
}

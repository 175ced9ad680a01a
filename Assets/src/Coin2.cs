/*
 * After a random delay of up to 0.3 seconds, the coroutine eases the coin toward its target for 50
 * frames while spinning it, then deactivates it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Random = UnityEngine.Random;

public class Coin2 : MonoBehaviour
{
	public float velocity = 20;
	private Vector3 _startPosition;
	public Vector3 target;
	public double value;
	private Vector3 endPosition;
	
	void Start()
	{
		StartCoroutine(start());
	}

	IEnumerator start()
	{
		yield return new WaitForSeconds(Random.Range(0f, 0.3f));
		
		for (int i = 0; i < 50; i++)
		{
			transform.position = Vector3.Lerp(transform.position, target, Time.deltaTime * velocity);
            transform.Rotate( 10 * Time.deltaTime, 0, 0);
			
			if (velocity < 15)
				velocity += Time.deltaTime;
			yield return null;
		}
		// Runs after 50 frames, whether or not the coin reached its target.
		gameObject.SetActive(false);
	}
}

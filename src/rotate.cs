/*
 * Rotation runs in FixedUpdate, where Time.deltaTime is the fixed step, so each speed is in
 * degrees per second about its axis.
 */
using UnityEngine;
// per frame でオブジェクトを回転させる

public class rotate : MonoBehaviour
{

	public float speedX = 10.0f;
	public float speedY = 10.0f;
	public float speedZ = 10.0f;

	void Start()
	{
	}

	void FixedUpdate()
	{
		transform.Rotate(speedX * Time.deltaTime,
						 speedY * Time.deltaTime,
						 speedZ * Time.deltaTime);
	}
}

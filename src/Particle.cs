/*
 * A pooled UI particle driven by a Rigidbody2D. When enabled, it applies the impulse, spin,
 * gravity and size its emitter assigned and reports itself active. After lifeTime seconds it
 * returns itself to ObjectPooler. On disable it zeroes its motion settings and reports itself
 * inactive.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class Particle : MonoBehaviour
{
	public UIParticleEmitter parentEmitter;
	public Image particleImage;
	public Rigidbody2D rigidbody2d;
	public Vector2 direction;
	public Vector3 size;
	public float speed;
	public float rotationSpeed;
	public float gravityScale;
	public float lifeTime;


	void OnEnable ()
	{
		if (speed != 0) {
			rigidbody2d.AddForce (direction * speed, ForceMode2D.Impulse);
		}

		if (rotationSpeed != 0) {
			rigidbody2d.angularVelocity = rotationSpeed;
		}
		rigidbody2d.gravityScale = gravityScale;
		transform.localScale = size;
		if (null != parentEmitter) {
			parentEmitter.incrementActiveCount ();
		}
		StartCoroutine (monitor ());
	}

	IEnumerator monitor ()
	{
		yield return new WaitForSeconds (lifeTime);
		ObjectPooler.instance.deactivateGameObject (gameObject.name, gameObject.GetInstanceID ());
	}

	void OnDisable ()
	{
		reset ();
		if (null != parentEmitter) {
			parentEmitter.decrementActiveCount ();
		}
	}

	void reset ()
	{
		// Zeroing speed and spin means a reused particle that gets no new values receives no
		// impulse or spin, since OnEnable skips zero values.
		rotationSpeed = 0f;
		speed = 0f;
		rigidbody2d.velocity = Vector2.zero;
		rigidbody2d.rotation = 0;
		rigidbody2d.angularVelocity = 0;
		rigidbody2d.gravityScale = 0;
		transform.localScale = Vector3.one;
	}
}

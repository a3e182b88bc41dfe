/*
 * Emits pooled Particle objects from its own position. It emits once per enable, frame by frame,
 * until numberOfParticles are active, or every frame from Update while both toEmit and isLooped
 * are set. Each emission takes objects from ObjectPooler, parents them here, caches their Particle
 * component, copies the emitter's settings onto them and activates them. The particles report
 * activation and deactivation back through the count methods, and that count gates further
 * emission.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class UIParticleEmitter : MonoBehaviour
{
	public bool isLooped;	//for instanted one-time effect or continuous effect
	public bool toEmit;
	public string particlePrefabName;
	public Vector2 direction;
	public Vector3 size;
	public float speed;
	public float rotationSpeed;
	public bool randomDirection;
	public int numberOfParticles;
	public float emissionRate;
	public float gravityScale;
	public float particleLifetime;
	int activeParticleCount;
	float effectiveEmissionRate;
	int activeFrameCount;

	/// <summary>
	/// Particle components cached by pooled object instance id, so each object is looked up only
	/// once.
	/// </summary>
	public Dictionary<int,Particle> particles = new Dictionary<int, Particle> ();

	void OnEnable ()
	{
		if (!isLooped) {
			StartCoroutine (generateParticleNonLooped ());
		}
	}

	void Update ()
	{
		if (toEmit && isLooped) {
			generateParticle ();
		}
	}

	void generateParticle ()
	{
		if (activeParticleCount <= numberOfParticles) {
			activeFrameCount++;
			// Emission follows a running average. Example with emissionRate 1.5: frame 1 gives
			// count 2 and average 2, frame 2 gives count 0 and average 1, and frame 3 gives count
			// 1 and average 1. Each frame spawns count + 1 particles.
			int count = (int)(emissionRate - effectiveEmissionRate + 0.5f);	//0.5 is because of C# conversion error
			for (int i = 0; i < count + 1; i++) {
				GameObject particleObject = ObjectPooler.instance.requestGameObject (particlePrefabName, false);
				particleObject.transform.position = transform.position;
				particleObject.transform.SetParent (transform);
				if (!particles.ContainsKey (particleObject.GetInstanceID ())) {
					particles [particleObject.GetInstanceID ()] = particleObject.GetComponent(typeof(Particle)) as Particle;
				}
				particles [particleObject.GetInstanceID ()].parentEmitter = this;
				Vector2 directionToUse = direction;
				if (randomDirection) {
					directionToUse = new Vector2 (Random.Range (-1.5f, 1.5f), Random.Range (-1.5f, 1.5f));
				}
				setParticleProperties (particles [particleObject.GetInstanceID ()], directionToUse);
				particleObject.SetActive (true);
			}
			effectiveEmissionRate = ((effectiveEmissionRate * (activeFrameCount - 1)) + count) / activeFrameCount;
		}
	}

	IEnumerator generateParticleNonLooped ()
	{
		while (activeParticleCount < numberOfParticles) {
			generateParticle ();
			yield return null;
		}
	}

	void setParticleProperties (Particle particle, Vector2 direction)
	{
		particle.direction = direction;
		particle.speed = speed;
		particle.rotationSpeed = rotationSpeed;
		particle.gravityScale = gravityScale;
		particle.lifeTime = particleLifetime;
		particle.size = size;
	}

	public void decrementActiveCount ()
	{
		activeParticleCount--;
	}

	public void incrementActiveCount ()
	{
		activeParticleCount++;
	}
}

/*
 * Shrinks every child particle emitter's min and max size to one hundredth once at start, so 50
 * becomes 0.5.
 */
using UnityEngine;

public class ParticleSize : MonoBehaviour
{
	void Start ()
	{
		ParticleEmitter[] particles = GetComponentsInChildren<ParticleEmitter>();
		foreach(ParticleEmitter particle in particles)
		{
			particle.minSize *= 0.01f;
			particle.maxSize *= 0.01f;
		}
	}
	
	void Update ()
	{	
	}
}

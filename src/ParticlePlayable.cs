/*
 * Lets a particle effect run at a chosen speed, and restores each system's own speed when the
 * component is disabled.
 */
using System.Collections.Generic;
using UnityEngine;

public class ParticlePlayable : MonoBehaviour
{
    public ParticleSystem[] particles;

    private readonly Dictionary<ParticleSystem, float> playableDict = new();

    private float delay = 0;

    private void Awake()
    {
        // Any particles assigned in the inspector are replaced by all child systems, including the
        // one on this object.
        particles = transform.GetComponentsInChildren<ParticleSystem>();
        for (int i = 0; i < particles.Length; i++)
        {
            var particle = particles[i];
            var main = particle.main;
            playableDict[particle] = main.simulationSpeed;
            // Only the constant start delay is read, and the largest one wins; delays of 0.2 and
            // 0.5 give 0.5.
            var late = main.startDelay.constant;
            if (delay < late)
            {
                delay = late;
            }
        }
    }

    public float GetDelay()
    {
        return delay;
    }

    public void SetSpeed(float speed)
    {
        for (int i = 0; i < particles.Length; i++)
        {
            var main = particles[i].main;
            // Overwrites every system's speed, while the original speeds stay in playableDict
            // until OnDisable restores them.
            main.simulationSpeed = speed;
        }
    }

    private void ResetSpeed()
    {
        for (int i = 0; i < particles.Length; i++)
        {
            var particle = particles[i];
            if (playableDict.TryGetValue(particle, out float speed))
            {
                var main = particle.main;
                main.simulationSpeed = speed;
            }
        }
    }

    public void OnDisable()
    {
        ResetSpeed();
    }
}

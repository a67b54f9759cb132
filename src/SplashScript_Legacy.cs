/*
 * Each frame, every particle whose energy exceeds the emitter's maxEnergy is replaced by a
 * short-lived splash instance at its position.
 */
using System;
using UnityEngine;

[Serializable]
public partial class SplashScript_Legacy : MonoBehaviour
{
    public Transform splash;

    public virtual void LateUpdate()
    {
        Particle[] particleArray = this.GetComponent<ParticleEmitter>().particles;
        for (int i = 0; i < this.GetComponent<ParticleEmitter>().particleCount; i++)
        {
            if (!(particleArray[i].energy <= this.GetComponent<ParticleEmitter>().maxEnergy))
            {
                Transform splashInstance = UnityEngine.Object.Instantiate<Transform>(splash, particleArray[i].position, Quaternion.identity);
                // Zero energy ends the particle, so each one spawns a single splash.
                particleArray[i].energy = 0f;
                // The splash object is removed half a second after it appears.
                UnityEngine.Object.Destroy(splashInstance.gameObject, 0.5f);
            }
        }
        // Assigning the array back applies the zeroed energies to the emitter.
        this.GetComponent<ParticleEmitter>().particles = particleArray;
    }

    public virtual void Main()
    {
    }
}

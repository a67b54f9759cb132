// Stand-in for the Unity engine, not the engine itself: the built-in components the game's
// scripts use. Each prints its effects instead of playing, animating or simulating them.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class AudioSource : Behaviour
    {
        bool paused;

        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = true;
            paused = false;
            Engine.Print(gameObject, "play");
        }

        public void Pause()
        {
            if (isPlaying)
            {
                isPlaying = false;
                paused = true;
                Engine.Print(gameObject, "pause");
            }
        }

        public void UnPause()
        {
            if (paused)
            {
                paused = false;
                isPlaying = true;
                Engine.Print(gameObject, "unpause");
            }
        }

        public void Stop()
        {
            if (isPlaying || paused)
            {
                isPlaying = paused = false;
                Engine.Print(gameObject, "stop");
            }
        }
    }

    public class Animation : Behaviour
    {
        string playing, clip;

        public bool isPlaying => playing != null;

        /// <summary>Plays the default clip: here the first one played.</summary>
        public bool Play() => clip != null && Play(clip);

        /// <summary>
        /// Any name plays and returns true here, while Unity returns false for a clip the Animation
        /// does not have.
        /// </summary>
        public bool Play(string animation)
        {
            playing = animation;
            clip ??= animation;
            Engine.Print(gameObject, "animation " + animation);
            return true;
        }

        public void Stop()
        {
            if (playing != null)
            {
                playing = null;
                Engine.Print(gameObject, "animation stop");
            }
        }
    }

    public class RuntimeAnimatorController : Object
    {
    }

    public class Animator : Behaviour
    {
        /// <summary>
        /// Any parameter name is stored here, whereas Unity warns when the controller has no
        /// parameter of that name.
        /// </summary>
        readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
        public RuntimeAnimatorController runtimeAnimatorController;

        public bool GetBool(string name) => bools.TryGetValue(name, out bool value) && value;

        public void SetBool(string name, bool value)
        {
            if (GetBool(name) != value)
            {
                bools[name] = value;
                Engine.Print(gameObject, name + " = " + value);
            }
        }
    }

    public class Rigidbody : Component
    {
        bool kinematic;

        public bool isKinematic
        {
            get => kinematic;
            set => Engine.Set(ref kinematic, value, gameObject, "kinematic = " + value);
        }
    }

    public class Collider : Behaviour
    {
    }

    public class BoxCollider : Collider
    {
    }

    public class MeshRenderer : Behaviour
    {
    }

    public class Material : Object
    {
    }

    public struct Particle
    {
        public float energy;
        public Vector3 position;
    }

    public class ParticleEmitter : Component
    {
        Particle[] list = new Particle[0];
        public float maxEnergy;

        /// <summary>A copy; written back, only the particles with energy left stay.</summary>
        public Particle[] particles
        {
            get => (Particle[])list.Clone();
            set => list = value.Where(p => p.energy > 0).ToArray();
        }

        public int particleCount => list.Length;
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        string value = "";
        public Color color;

        public string text
        {
            get => value;
            set => Engine.Set(ref this.value, value, gameObject, "text: " + value);
        }
    }

    public class Image : Behaviour
    {
        public float fillAmount;
    }

    public class Button : Behaviour
    {
        public bool interactable = true;
    }
}

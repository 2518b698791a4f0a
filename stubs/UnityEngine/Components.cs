// Stand-in for the Unity engine (not Unity itself): components that only hold what the game's scripts set and read; nothing is heard or rendered.
using System.Collections.Generic;

namespace UnityEngine
{
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1;
        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = true;
        }

        public void Stop()
        {
            isPlaying = false;
        }
    }

    public class AnimationState
    {
        public float speed = 1;
    }

    public class Animation : Behaviour
    {
        readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
        string playing;

        public AnimationState this[string name]
        {
            get
            {
                if (!states.ContainsKey(name))
                {
                    states[name] = new AnimationState();
                }
                return states[name];
            }
        }

        public bool isPlaying => playing != null;

        /// <summary>Plays the default clip, which has no name here.</summary>
        public bool Play()
        {
            return Play("");
        }

        public bool Play(string animation)
        {
            playing = animation;
            return true;
        }

        public void CrossFade(string animation)
        {
            playing = animation;
        }

        public bool IsPlaying(string name)
        {
            return playing == name;
        }
    }

    /// <summary>The host says whether a camera sees it; a disabled renderer is never seen.</summary>
    public class Renderer : Component
    {
        bool seen;
        public bool enabled = true;
        public Material material = new Material();
        public bool isVisible { get => enabled && seen; set => seen = value; }
    }

    public class SkinnedMeshRenderer : Renderer
    {
    }

    public class Light : Behaviour
    {
        public float intensity;
        public float spotAngle;
    }

    public class Camera : Behaviour
    {
        public float fieldOfView = 60;
    }

    public class ParticleEmitter : Behaviour
    {
        public bool emit;
    }

    public class Terrain : Behaviour
    {
        public float detailObjectDensity;
    }

    /// <summary>The host sets the velocity that the player's input would give.</summary>
    public class CharacterController : Component
    {
        public Vector3 velocity;
    }
}

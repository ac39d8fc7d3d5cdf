// Stand-in for the Unity engine's assets and their components: audio that prints what it plays,
// materials, textures, renderers and text meshes that draw nothing.
using System;

namespace UnityEngine
{
    public class AudioClip : Object
    {
        public float length;
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        float end;

        /// <summary>
        /// The stand-in's speaker: prints the clip's name; it plays for the clip's length.
        /// </summary>
        public void Play()
        {
            Console.WriteLine("audio: " + clip.name);
            end = Time.time + clip.length;
        }

        public bool isPlaying { get { return Time.time < end; } }
    }

    public class Material : Object
    {
        public Color color = Color.white;

        public void SetTextureOffset(string propertyName, Vector2 offset) { }
    }

    public class Texture2D : Object
    {
        /// <summary>
        /// A blank texture is this one colour.
        /// </summary>
        public Color color = Color.white;

        public Color GetPixelBilinear(float u, float v) { return color; }
    }

    public class MeshRenderer : Component
    {
        public Material sharedMaterial;
        bool instanced;

        /// <summary>
        /// The renderer's own copy of its material, made at the first use.
        /// </summary>
        public Material material
        {
            get
            {
                if (!instanced)
                {
                    sharedMaterial = Instantiate(sharedMaterial);
                    instanced = true;
                }
                return sharedMaterial;
            }
        }
    }

    public class TextMesh : Component
    {
        public string text;
        public Color color = Color.white;
    }
}

// Stand-in for Unity's built-in components and assets (UnityEngine): renderers and materials,
// textures, lights, cameras, colliders, canvases, the animator and audio. They hold the state the
// project's scripts read and write; nothing is drawn or heard. Not Unity's code.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Texture : Object
    {
        public int width { get; protected set; }
        public int height { get; protected set; }
    }

    public class Texture2D : Texture
    {
        public Texture2D(int width, int height)
        {
            this.width = width;
            this.height = height;
        }
    }

    public class Sprite : Object
    {
        public Texture2D texture { get; private set; }

        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) => new Sprite { texture = texture, name = texture.name };
    }

    public class Material : Object
    {
        internal Renderer owner;

        public Color color = Color.white;
        public Texture mainTexture;

        public Material(string name) { this.name = name; }

        public Material(Material source)
        {
            name = source.name;
            color = source.color;
            mainTexture = source.mainTexture;
        }

        public void SetTexture(string propertyName, Texture texture)
        {
            if (propertyName == "_MainTex") mainTexture = texture;
        }
    }

    /// <summary>
    /// Holds one material per slot. Reading material or materials gives this renderer its own
    /// copies first, so later changes reach this renderer alone, as in Unity.
    /// </summary>
    public class Renderer : Component
    {
        public bool enabled = true;
        public Material[] sharedMaterials = new Material[0];

        public Material sharedMaterial
        {
            get => sharedMaterials.FirstOrDefault();
            set => sharedMaterials = new[] { value };
        }

        public Material material
        {
            get
            {
                Own(0);
                return sharedMaterials[0];
            }
        }

        public Material[] materials
        {
            get
            {
                for (int i = 0; i < sharedMaterials.Length; i++) Own(i);
                return (Material[])sharedMaterials.Clone();
            }
            set => sharedMaterials = (Material[])value.Clone();
        }

        void Own(int slot)
        {
            if (sharedMaterials[slot] != null && sharedMaterials[slot].owner != this)
                sharedMaterials[slot] = new Material(sharedMaterials[slot]) { name = sharedMaterials[slot].name + " (Instance)", owner = this };
        }
    }

    public class MeshRenderer : Renderer { }

    public class Collider : Component
    {
        public bool enabled = true;
    }

    public class BoxCollider : Collider { }

    public class Light : Behaviour
    {
        public float intensity = 1f;
    }

    public class Camera : Behaviour
    {
        public float fieldOfView = 60f;
        public float nearClipPlane = 0.3f;
        public int pixelWidth = 1080;
        public int pixelHeight = 1920;

        /// <summary>The first active camera tagged MainCamera.</summary>
        public static Camera main => Engine.SceneObjects.Where(g => g.activeInHierarchy && g.tag == "MainCamera")
            .Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null);
    }

    public class Canvas : Behaviour { }

    public class CanvasGroup : Component
    {
        public float alpha = 1f;
    }

    public class Collision2D { }

    public struct AnimatorStateInfo
    {
        internal string name;
        internal string tag;

        public float length { get; internal set; }
        public bool IsTag(string tag) => this.tag == tag;
    }

    /// <summary>
    /// A trigger moves the animator to the state the scene gave for it on its next update, which
    /// runs each frame while its object is active; layer 0 only.
    /// </summary>
    public class Animator : Behaviour
    {
        readonly Dictionary<int, AnimatorStateInfo> states = new Dictionary<int, AnimatorStateInfo>();
        internal AnimatorStateInfo current = new AnimatorStateInfo { name = "Entry", tag = "" };
        internal AnimatorStateInfo? next;

        /// <summary>Stable hash of a name, as triggers are looked up by.</summary>
        public static int StringToHash(string name)
        {
            unchecked
            {
                int h = 23;
                foreach (char c in name) h = h * 31 + c;
                return h;
            }
        }

        /// <summary>Scene setup: the state a trigger leads to, its tag and length in seconds.</summary>
        public void AddState(string trigger, string state, string tag, float length) =>
            states[StringToHash(trigger)] = new AnimatorStateInfo { name = state, tag = tag, length = length };

        /// <summary>An unknown trigger changes nothing.</summary>
        public void SetTrigger(int id)
        {
            if (states.TryGetValue(id, out AnimatorStateInfo state)) next = state;
        }

        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) => current;

        internal override void Tick()
        {
            if (next == null || !enabled) return;
            current = next.Value;
            next = null;
        }
    }

    public class AudioClip : Object
    {
        public float length;
    }

    /// <summary>Plays its clip for the clip's length; with playOnAwake it starts when its object is switched on.</summary>
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool playOnAwake = true;
        public float time;

        public bool isPlaying { get; private set; }

        public void Play()
        {
            time = 0;
            isPlaying = clip != null;
        }

        public void Pause() => isPlaying = false;

        public void Stop()
        {
            isPlaying = false;
            time = 0;
        }

        internal override void OnBecameActive()
        {
            if (playOnAwake && enabled) Play();
        }

        internal override void Tick()
        {
            if (!isPlaying) return;
            time += Time.deltaTime;
            if (time >= clip.length) Stop();
        }
    }
}

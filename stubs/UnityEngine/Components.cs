// Stand-in for the Unity engine: the built-in components the game touches (Collider, BoxCollider,
// Renderer, TrailRenderer, AudioSource, Grid). Nothing is drawn; sounds are logged.
namespace UnityEngine
{
    public class Collider : Component
    {
        [SerializeField] private bool m_Enabled = true;
        public bool isTrigger;

        public bool enabled
        {
            get { return m_Enabled; }
            set { m_Enabled = value; }
        }
    }

    public class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = Vector3.one;
    }

    public class Renderer : Component
    {
        [SerializeField] private bool m_Enabled = true;
        [SerializeField] private Material[] m_Materials = { new Material { name = "Default-Material" } };
        private bool ownMaterials;   // the renderer's own copies made (on first use, as Unity does)

        public bool enabled
        {
            get { return m_Enabled; }
            set { m_Enabled = value; }
        }

        public Material[] materials
        {
            get
            {
                if (!ownMaterials)
                {
                    ownMaterials = true;
                    for (int i = 0; i < m_Materials.Length; i++)
                        if (m_Materials[i] != null)
                            m_Materials[i] = new Material(m_Materials[i]);
                }
                return m_Materials;
            }
            set
            {
                m_Materials = value ?? new Material[0];
                ownMaterials = true;
            }
        }

        public Material material
        {
            get { return materials.Length > 0 ? materials[0] : null; }
            set { materials = new[] { value }; }
        }

        public Material sharedMaterial
        {
            get { return m_Materials.Length > 0 ? m_Materials[0] : null; }
        }
    }

    public class TrailRenderer : Renderer
    {
        public float time = 5f;
    }

    /// <summary>Plays nothing: logs "[music] name" for Play and "[sound] name" for PlayOneShot unless mute.</summary>
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1f;
        public bool mute;
        public bool loop;
        public bool playOnAwake = true;
        private bool playing;

        public bool isPlaying
        {
            get { return playing; }
        }

        public void Play()
        {
            if (clip == null)
                return;
            playing = true;
            if (!mute)
                Debug.Log("[music] " + clip.name);
        }

        public void Stop()
        {
            playing = false;
        }

        public void PlayOneShot(AudioClip oneShot)
        {
            PlayOneShot(oneShot, 1f);
        }

        public void PlayOneShot(AudioClip oneShot, float volumeScale)
        {
            if (oneShot != null && !mute)
                Debug.Log("[sound] " + oneShot.name);
        }
    }

    /// <summary>The tilemap grid component: only declared here (a field type of the game).</summary>
    public class Grid : Component
    {
    }
}

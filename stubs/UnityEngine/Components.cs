// Stand-in for the Unity engine: the built-in components the game touches (Collider, BoxCollider,
// Renderer, TrailRenderer, AudioSource, Grid). Nothing is drawn; sounds are logged.
namespace UnityEngine
{
    public class Collider : Component
    {
        public bool enabled = true;
    }

    public class BoxCollider : Collider
    {
    }

    public class Renderer : Component
    {
        [SerializeField] private Material[] m_Materials = { new Material { name = "Default-Material" } };
        private bool ownMaterials;   // this renderer's own copies made (on first use, as Unity does)

        public Material[] materials
        {
            get
            {
                if (!ownMaterials)
                {
                    ownMaterials = true;
                    m_Materials = System.Array.ConvertAll(m_Materials, m => m == null ? null : new Material(m));
                }
                return m_Materials;
            }
        }
    }

    public class TrailRenderer : Renderer
    {
    }

    /// <summary>Plays nothing: logs "[music] name" for Play and "[sound] name" for PlayOneShot, unless mute.</summary>
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool mute;
        public bool loop;

        public void Play()
        {
            if (clip == null)
                return;
            if (!mute)
                Debug.Log("[music] " + clip.name);
        }

        public void Stop()
        {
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

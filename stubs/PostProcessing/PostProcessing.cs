// Stand-in for Unity's post-processing package: a profile whose bloom intensity can be read and set, and
// a camera behaviour that puts that intensity on its bloom material each frame.
namespace UnityEngine.PostProcessing
{
    public class BloomModel
    {
        public class BloomSettings
        {
            public float intensity;
        }

        public class Settings
        {
            public BloomSettings bloom = new BloomSettings();
        }

        public Settings settings { get; } = new Settings();

        public void SetIntensity(float intensity)
        {
            settings.bloom.intensity = intensity;
        }
    }

    public class PostProcessingProfile : Object
    {
        public BloomModel bloom = new BloomModel();
    }

    public class PostProcessingBehaviour : MonoBehaviour
    {
        public PostProcessingProfile profile;

        MaterialFactory m_MaterialFactory;

        void OnEnable()
        {
            m_MaterialFactory = new MaterialFactory();
        }

        void OnDisable()
        {
            m_MaterialFactory.Dispose();
            m_MaterialFactory = null;
        }

        void Update()
        {
            float intensity = profile.bloom.settings.bloom.intensity;
            if (intensity > 0f)
            {
                m_MaterialFactory.Get("Hidden/Post FX/Bloom").SetFloat(Shader.PropertyToID("_Intensity"), intensity);
            }
        }
    }

    public static class GraphicsUtils
    {
        public static void Destroy(Object obj)
        {
            Object.Destroy(obj);
        }
    }
}

// Stand-in for Unity's post-processing package: a profile whose bloom intensity can be read and set.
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
    }

    public static class GraphicsUtils
    {
        public static void Destroy(Object obj)
        {
            Object.Destroy(obj);
        }
    }
}

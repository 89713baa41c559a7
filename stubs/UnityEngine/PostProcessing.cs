// Stand-in for the post-processing package (UnityEngine.Rendering.PostProcessing): a profile holds
// effect settings with their active flags; nothing is rendered.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.Rendering.PostProcessing
{
    public class PostProcessEffectSettings
    {
        public bool active = true;
    }

    public sealed class Bloom : PostProcessEffectSettings { }
    public sealed class ChromaticAberration : PostProcessEffectSettings { }
    public sealed class AmbientOcclusion : PostProcessEffectSettings { }

    public sealed class PostProcessProfile
    {
        private readonly List<PostProcessEffectSettings> settings = new List<PostProcessEffectSettings>();

        public T AddSettings<T>() where T : PostProcessEffectSettings, new()
        {
            var s = new T();
            settings.Add(s);
            return s;
        }

        /// <summary>False and null for an effect the profile lacks.</summary>
        public bool TryGetSettings<T>(out T outSetting) where T : PostProcessEffectSettings
        {
            outSetting = settings.OfType<T>().FirstOrDefault();
            return outSetting != null;
        }

        public T GetSetting<T>() where T : PostProcessEffectSettings => settings.OfType<T>().FirstOrDefault();
    }

    public class PostProcessVolume : MonoBehaviour
    {
        public PostProcessProfile profile;
    }
}

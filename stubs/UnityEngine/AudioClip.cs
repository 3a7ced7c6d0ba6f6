// Stand-in for Unity's AudioClip (UnityEngine): plain, in-process; not Unity's code. A name and a length, no samples.
namespace UnityEngine
{
    public sealed class AudioClip : Object
    {
        int m_Samples;
        int m_Frequency;

        AudioClip() { }

        public float length { get { return m_Frequency > 0 ? (float)m_Samples / m_Frequency : 0F; } }

        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
        {
            AudioClip clip = new AudioClip();
            clip.name = name;
            clip.m_Samples = lengthSamples;
            clip.m_Frequency = frequency;
            return clip;
        }
    }
}

// Stand-in for Unity's AudioSource (UnityEngine): plain, in-process; not Unity's code. Nothing is heard:
// PlayOneShot records the clip's name in Host.Sounds, Play records it ("music: " + name for a loop), Stop records "stop: " + name.
namespace UnityEngine
{
    public class AudioSource : Behaviour
    {
        AudioClip m_Clip;
        float m_Volume = 1F;
        bool m_Loop;
        bool m_Playing;
        float m_StartTime;

        public AudioClip clip { get { return m_Clip; } set { m_Clip = value; } }
        public float volume { get { return m_Volume; } set { m_Volume = Mathf.Clamp01(value); } }
        public bool loop { get { return m_Loop; } set { m_Loop = value; } }

        // Playing from Play() until Stop(); a clip that does not loop ends after its length (when it has one).
        public bool isPlaying
        {
            get
            {
                if (!m_Playing || m_Clip == null) return false;
                if (!m_Loop && m_Clip.length > 0F && Time.realtimeSinceStartup - m_StartTime >= m_Clip.length) m_Playing = false;
                return m_Playing;
            }
        }

        public void Play()
        {
            if (m_Clip == null) return;
            m_Playing = true;
            m_StartTime = Time.realtimeSinceStartup;
            Host.Sounds.Add(m_Loop ? "music: " + m_Clip.name : m_Clip.name);
        }

        public void Stop()
        {
            bool wasPlaying = isPlaying;
            m_Playing = false;
            if (wasPlaying) Host.Sounds.Add("stop: " + m_Clip.name);
        }

        public void PlayOneShot(AudioClip clip)
        {
            if (clip == null)
            {
                Debug.LogWarning("PlayOneShot was called with a null AudioClip.");
                return;
            }
            Host.Sounds.Add(clip.name);
        }
    }
}

// Stand-in for UnityEngine.ParticleSystem (Unity engine): holds whether it plays and its start colour;
// no particle is drawn.
namespace UnityEngine
{
    public class ParticleSystem : Component
    {
        [SerializeField] private MinMaxGradient m_StartColor = new MinMaxGradient { color = Color.white };

        public bool isPlaying { get; private set; }
        public MainModule main { get { return new MainModule(this); } }

        /// <summary>
        /// isPlaying never turns false in this stub, whereas in Unity it does once a non-looping
        /// system finishes.
        /// </summary>
        public void Play() { isPlaying = true; }

        public struct MainModule
        {
            private readonly ParticleSystem m_System;
            internal MainModule(ParticleSystem aSystem) { m_System = aSystem; }
            public MinMaxGradient startColor { get { return m_System.m_StartColor; } set { m_System.m_StartColor = value; } }
        }

        public struct MinMaxGradient
        {
            public Color color;
            public static implicit operator MinMaxGradient(Color color) { return new MinMaxGradient { color = color }; }
        }
    }
}

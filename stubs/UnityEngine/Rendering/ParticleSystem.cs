// Stand-in for UnityEngine.ParticleSystem (Unity engine): keeps its play state and emission settings; emits nothing.
namespace UnityEngine
{
    public class ParticleSystem : Component
    {
        private float rate = 10f;
        private bool emitting = true;

        public bool isPlaying { get; private set; }
        public EmissionModule emission => new EmissionModule(this);
        public MainModule main => new MainModule();

        public void Play() => isPlaying = true;

        public void Stop(bool withChildren = true) => isPlaying = false;

        /// <summary>A view of the system's emission settings: writes go to the system.</summary>
        public struct EmissionModule
        {
            private readonly ParticleSystem system;

            internal EmissionModule(ParticleSystem system) => this.system = system;

            public bool enabled { get => system.emitting; set => system.emitting = value; }
            public MinMaxCurve rateOverTime { get => system.rate; set => system.rate = value.constant; }
        }

        /// <summary>The system's main settings: the start colour is not kept (nothing reads it).</summary>
        public struct MainModule
        {
            public MinMaxGradient startColor { set { } }
        }

        public struct MinMaxCurve
        {
            public float constant { get; private set; }

            public static implicit operator MinMaxCurve(float constant) => new MinMaxCurve { constant = constant };
        }

        public struct MinMaxGradient
        {
            public static implicit operator MinMaxGradient(Color color) => new MinMaxGradient();
        }
    }
}

// Stand-in for Unity's UnityEngine.ParticleSystem, Renderer and ParticleSystemRenderer: simulation speed, start
// delay and sorting settings; no particles are simulated.
namespace UnityEngine
{
    public sealed class ParticleSystem : Component
    {
        private float _simulationSpeed = 1f;
        private MinMaxCurve _startDelay;

        public MainModule main => new MainModule(this);

        public struct MainModule
        {
            private readonly ParticleSystem _ps;

            internal MainModule(ParticleSystem ps) => _ps = ps;

            public float simulationSpeed
            {
                get => _ps._simulationSpeed;
                set => _ps._simulationSpeed = value;
            }

            public MinMaxCurve startDelay => _ps._startDelay;
        }

        public struct MinMaxCurve
        {
            public float constant { get; set; }
        }
    }

    public class Renderer : Component
    {
        public string sortingLayerName { get; set; } = "Default";
        public int sortingOrder { get; set; }
    }

    public sealed class ParticleSystemRenderer : Renderer { }
}

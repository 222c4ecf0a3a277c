// Stand-in for Coffee's UIParticle: holds its settings; particles are not rendered.
using UnityEngine.UI;

namespace Coffee.UIExtensions
{
    public class UIParticle : MaskableGraphic
    {
        public float scale { get; set; } = 1f;

        public bool useCustomView { get; set; }

        public float customViewSize { get; set; }

        /// <summary>Would collect the child particle systems again; there is nothing to collect here.</summary>
        public void RefreshParticles()
        {
        }
    }
}

/*
 * On start, optionally puts every particle renderer under this object on the parent canvas's
 * sorting layer with sorting order orderNum. It also optionally adds or reuses a UIParticle set to
 * scale 1 and a custom view size of 1000, then refreshes its particle list.
 */
using Coffee.UIExtensions;
using UnityEngine;

public class EffectItemAdapter : MonoBehaviour
{
    public bool needSetLayer = false;
    public int orderNum = 1;
    public bool needUIParticle = false;

    void Start()
    {
        if (needSetLayer)
        {
            Canvas rootCanvas = gameObject.GetComponentInParent<Canvas>();
            ParticleSystem[] particleSystems = gameObject.GetComponentsInChildren<ParticleSystem>();
            foreach (var pds in particleSystems)
            {
                ParticleSystemRenderer particleRenderer = pds.GetComponent<ParticleSystemRenderer>();
                // Renderers are left untouched when no parent Canvas is found.
                if (particleRenderer != null && rootCanvas != null)
                {
                    particleRenderer.sortingLayerName = rootCanvas.sortingLayerName;
                    particleRenderer.sortingOrder = orderNum;
                }
            }
        }

        if (needUIParticle)
        {
            var uiParticle = gameObject.GetOrAddComponent<UIParticle>();
            uiParticle.scale = 1;
            uiParticle.useCustomView = true;
            uiParticle.customViewSize = 1000;
            uiParticle.RefreshParticles();
        }

    }
}

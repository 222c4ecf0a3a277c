/*
 * On start, attaches the effect named effName of type effectType under this transform, doing
 * nothing when the name is empty.
 */
using UnityEngine;

public class PrefabLoadComponent : MonoBehaviour
{
    public string effName;
    public EffectType effectType;
    public bool needUIParticle;
    // Start is called before the first frame update
    void Start()
    {
        if (string.IsNullOrEmpty(effName))
        {
            return;
        }
        this.AttachEffect(effectType, effName, transform, setUILayer:needUIParticle);
    }
}

/*
 * Test behaviour that keeps its object across scene loads and writes a greeting, and any string
 * passed to OnUpdateInfo, to the error log.
 */
using TMPro;
using UnityEngine;

public class Z_HotfixTest : MonoBehaviour
{
    public TextMeshProUGUI textMeshProUGUI;
    public void OnUpdateInfo(string v)
    {
        Debug.LogError(v);
        
    }
    void Start()
    {
        DontDestroyOnLoad(gameObject);
        Debug.LogError("你好， Z_HotfixTest.");
    }

    // Update is called once per frame
    void Update()
    {
      
    }
}

using UnityEngine;

/// <summary>
/// Skript zabezpecujuci kombinovanie objektov
/// Viacero objektov je spojovanych pred renderovanim a znizuje sa ich celkovy pocet
/// </summary>
public class SceneBatch : MonoBehaviour
{

    /// <summary>
    /// Spojovanie vsetkych objektov v scene
    /// </summary>
    void Start()
    {
        // Static batching only covers children already present at Start; objects added later are
        // not combined.
        StaticBatchingUtility.Combine(gameObject);
    }
}

using UnityEngine;

/// <summary>
/// Vlastnosti rozhrania
/// </summary>
public class IngameInterfaceMiniMap : MonoBehaviour {	
}

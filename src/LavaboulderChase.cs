using UnityEngine;

/// <summary>
/// Marks the lava boulder of a chase: Obstacle only tests for its presence.
/// </summary>
public class LavaboulderChase : MonoBehaviour {
}

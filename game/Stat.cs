using UnityEngine;

/// <summary>
/// Has no fields; it only marks a type that Unity can serialize.
/// </summary>
[System.Serializable]
public class Stat {
}

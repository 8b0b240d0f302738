using UnityEngine;

/// <summary>
/// Hands a bought arrow to the longbow.
/// </summary>
public class ArrowsBuy : MonoBehaviour
{
	public static ArrowsBuy Arrows;
	public LongbowShoot Longbow;

	void Awake()
	{
		Arrows = this;
	}

	public void SendMsgsArrows()
	{
		Longbow.Arrow = true;
	}
}

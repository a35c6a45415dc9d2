using UnityEngine;

/// <summary>
/// Ends a boss level when the boss is defeated.
/// </summary>
public class BossManager : MonoBehaviour
{
	public static event System.Action OnEndOfBossLevel;

	public void BossDefeated()
	{
		if(OnEndOfBossLevel != null) OnEndOfBossLevel();
	}
}

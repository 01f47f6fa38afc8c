using UnityEngine;

/// <summary>
/// Shared hit flags of the targets (ene1 to ene5) and hit counts of the enemies.
/// </summary>
public class Hit_Body : MonoBehaviour {
	public static bool ene1, ene2, ene3, ene4, ene5;
	public static int enemycount1, enemycount2, enemycount3, enemycount4, enemycount5, enemycount6, enemycount7, enemycount8, enemycount9, enemycount10;
}

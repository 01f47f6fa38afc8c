/// <summary>
/// The player's LookAtTarget, whose target PlayerDetector sets.
/// </summary>
public class LookAtTarget2 : LookAtTarget {
}

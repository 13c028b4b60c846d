/// <summary>
/// The health of the Sloth dungeon's cold skeletons, which Damage reaches as a SkeletonHealth.
/// </summary>
public class SkeletonColdHealth : SkeletonHealth {
}

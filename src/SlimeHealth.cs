/// <summary>
/// A slime's health: the rules of a skeleton's, from 50.
/// </summary>
public class SlimeHealth : SkeletonHealth {

	public SlimeHealth () {
		EHealth = 50;
	}
}

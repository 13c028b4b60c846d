/// <summary>
/// The Pride boss's shot: flies along its up axis and is gone on the player or a wall, or after 5 s.
/// </summary>
public class PrideProjectile : EnvyProjectile {
}

/// <summary>
/// The Wrath boss's health, with the rules of EnvyHealth; WrathKilled is its kill flag.
/// </summary>
public class WrathHealth : EnvyHealth {

	public int WrathKilled {
		get { return EnvyKilled; }
		set { EnvyKilled = value; }
	}
}

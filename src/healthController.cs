using UnityEngine;

/// <summary>
/// Health of an escaping car's body. Each hit from the police car takes one point off; the pursuit
/// ends when getHealth() reaches 0.
/// </summary>
public class healthController : MonoBehaviour {

	/// <summary>Starting health, set in the scene.</summary>
	public int health;

	public void getDamage()
	{
		health--;
	}

	public int getHealth()
	{
		return health;
	}
}

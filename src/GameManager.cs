/// <summary>
/// Shared game state. CollisionScript.fadeIn sets FadeProcess once a fade has run out.
/// </summary>
public class GameManager {

	public static GameManager Instance = new GameManager ();
	public bool FadeProcess;
}

using UnityEngine;

/// <summary>
/// The level's on-screen text: a centred title, the player character's line at the bottom, the dark
/// background behind the pause menu and the fade to black. The timers run on scaled time, so a title
/// stays up while the game is paused.
/// </summary>
public class SL_GUI : MonoBehaviour
{
	public static SL_GUI instance;

	public GUISkin skin;
	public Texture2D blackTexture;

	public bool pauseBG;
	public bool fadingBlack;

	private string title = string.Empty;
	private float titleTime;
	private string characterLine = string.Empty;
	private float characterTime;
	private float fade;

	void Start()
	{
		instance = this;
	}

	public void printTitle(string text)
	{
		printTitle(text, 4);
	}

	public void printTitle(string text, float seconds)
	{
		title = text;
		titleTime = seconds;
	}

	public void printCharacter(string text, float seconds)
	{
		characterLine = text;
		characterTime = seconds;
	}

	public void fadeBlack()
	{
		fadingBlack = true;
	}

	void Update()
	{
		titleTime -= Time.deltaTime;
		characterTime -= Time.deltaTime;

		// The whole screen goes black in two seconds.
		if(fadingBlack) fade = Mathf.Min(1, fade + Time.deltaTime * 0.5f);
	}

	void OnGUI()
	{
		GUI.skin = skin;

		float alpha = fade;
		if(pauseBG) alpha = Mathf.Max(fade, 0.75f);
		if(alpha > 0)
		{
			GUI.color = new Color(0, 0, 0, alpha);
			GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), blackTexture);
			GUI.color = Color.white;
		}

		if(titleTime > 0) GUI.Label(new Rect(0, Screen.height / 2 - 20, Screen.width, 40), title);
		if(characterTime > 0) GUI.Label(new Rect(0, Screen.height - 80, Screen.width, 40), characterLine);
	}
}

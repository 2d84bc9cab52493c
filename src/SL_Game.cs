/*
 * Runs one play session as a singleton: it counts collected pages in goalsFound, keeps a list of
 * held keys, handles pausing and runs a play clock. Start either restores goalsFound and
 * availablePages from PlayerPrefs and replays every reached stage through initializeScrapsCollect,
 * or deletes those saved keys for a new run. Each later page goes through updateScrapsCollect,
 * which applies only the stage equal to goalsFound. A stage can swap page textures, unmute an
 * ambient track, grant a key through addItem or start or stop the 60-second timer. Update toggles
 * pause and fades all audio out once gameEnded is set.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Inventory entry: name is the key that removeItem and the door checks match on, and pawnName
/// names the child of itemsRoot that is shown while the item is held.
/// </summary>
[System.Serializable]
public class item
{
	public string name;
	public int count;
	public string pawnName;
}

public class SL_Game : MonoBehaviour
{
	public static SL_Game instance;
	public bool alive = true;
	public GameObject exitObject;  

	public int goalsFound;
	public int maxGoals = 13;

	public List<item> itemsList = new List <item>();

	public MouseLook[] _mouseLooks;
	public bool pause;

	/// <summary>
	/// Indexed 0 to 5 by stages 1 to 6. A stage raises its track to 0.75 only if it is still muted,
	/// and stage 12 stops every track.
	/// </summary>
	public AudioSource[] ambiTracks;

	public Material sharedPageMaterial;
	public Material bookPageMaterial;
	/// <summary>
	/// Needs at least 13 entries, because stage n puts pagesTextures[n] on the shared page and
	/// pagesTextures[n-1] in the book, up to index 12.
	/// </summary>
	public Texture2D[] pagesTextures;

	public GameObject powerStationFlare;
	public GameObject[] toActivateOnEndGame;
	public bool gameEnded;

	public Transform itemsRoot;
	public GameObject endGameSong;
	/// <summary>
	/// Starts at -1 and goes up by one on each updateScrapsCollect call, so it reads 0 after the
	/// first page. A loaded game restores it from PlayerPrefs instead.
	/// </summary>
	public int availablePages;

	public int currentPage;

	public int minutesPlayed;
	public int actualSeconds;
	public string znaczki = ">";

	public Material magicGlassMaterial;

	public GameObject alarmSound;
	/// <summary>
	/// Stays true unless the timer started at stage 11 runs out. Stage 12 stops that timer only
	/// while this is still true.
	/// </summary>
	public bool lastPagePickedOnTime = true;


	/// <summary>
	/// Adds the item without looking for an existing entry of the same name. It shows the pawn
	/// under itemsRoot only if one is found, and a missing pawn is skipped.
	/// </summary>
	public void addItem(item it)
	{
		itemsList.Add(it);

		Transform pawn = itemsRoot.Find(it.pawnName);
		if(pawn != null)pawn.gameObject.SetActiveRecursively(true);
	}
	
	
	public void removeItem(item it)
	{
		// Matches by name, not by reference, so an item object that only shares the name still
		// removes the first stored entry and hides that entry's pawn.
		foreach(item pack in itemsList)
		{
			if(pack.name == it.name)
			{
				Transform pawn = itemsRoot.Find(pack.pawnName);
				if(pawn != null)pawn.gameObject.SetActiveRecursively(false);
				
				itemsList.Remove(pack);
				// The loop must end right after Remove, because continuing a foreach over a list
				// that has just changed throws InvalidOperationException.
				break;
			}
		}

	}

	void Start()
	{
		instance = this;

		MADmusicPlayer.Instance.turnOff();

		// lock cursor
		Screen.lockCursor = true;
		Screen.showCursor = false;
		
		// unpause if unpause
		Time.timeScale = 1.0f;
		
		// set audio
		AudioListener.volume = SL_master.instance.VOLUME;

		sharedPageMaterial.mainTexture = pagesTextures[0];
		bookPageMaterial.mainTexture = pagesTextures[0];
		powerStationFlare.SetActiveRecursively(false);

		foreach(GameObject flare in toActivateOnEndGame) flare.SetActiveRecursively(false);

		// Set to -1 before any stage runs, so the first increment in updateScrapsCollect brings it
		// to 0. A loaded game overwrites it a few lines below.
		availablePages = -1;

		StartCoroutine(countGameTime());

		if(SL_saveStateManager.instance.loadedGame)
		{
			// Save keys are the string stored under DFCT plus a suffix, so each DFCT value keeps
			// its own saved counts.
			goalsFound = PlayerPrefs.GetInt(PlayerPrefs.GetString("DFCT") + "_scraps");
			availablePages = PlayerPrefs.GetInt(PlayerPrefs.GetString("DFCT")+"_pages");

			initializeScrapsCollect();
		}
		else
		{
			PlayerPrefs.DeleteKey(PlayerPrefs.GetString("DFCT")+"_scraps");
			PlayerPrefs.DeleteKey(PlayerPrefs.GetString("DFCT")+"_pages");
		}
	}

	void Update()
	{
		magicGlassMaterial.SetVector("screenResolution", new Vector4(Screen.width, Screen.height,0.0f,0.0f));

		// Once alive is false the pause key does nothing. A timeScale of exactly 1 counts as
		// running, and any other value is treated as paused.
		if(Input.GetButtonUp("Pause") && alive)
		{
			if(Time.timeScale == 1.0f)
			{
				pauseGame();
			}
			else
			{
				unpauseGame();
			}
		}

		if(gameEnded)
		{
			// Each frame moves the volume a fixed fraction toward zero. With a fixed step of 0.02
			// it keeps 96% of the current volume each frame, so it fades smoothly but never
			// reaches exactly zero.
			AudioListener.volume = Mathf.Lerp(AudioListener.volume, 0.0f, Time.fixedDeltaTime * 2.0f);
		}

	}

	public void unpauseGame()
	{
		SL_saveStateManager.instance.savingGame = false;
		
		pause = false;
		Time.timeScale = 1.0f;
		SL_GUI.instance.pauseBG = false;
		
		foreach(MouseLook look in _mouseLooks)
		{
			look.enabled = true;
		}
		// lock cursor
		Screen.lockCursor = true;
		Screen.showCursor = false;

		MADmusicPlayer.Instance.turnOff();
	}

	public void pauseGame()
	{
		MADmusicPlayer.Instance.turnOn();

		pause = true;
		// A timeScale of zero also freezes the scaled WaitForSeconds in countGameTime and
		// count60seconds, so neither timer advances while paused.
		Time.timeScale = 0.0f;
		
		if(!SL_saveStateManager.instance.savingGame)
			SL_GUI.instance.printTitle("PAUSE");
		else
			SL_GUI.instance.printTitle("You found typewriter...");
		
		SL_GUI.instance.pauseBG = true;
		
		foreach(MouseLook look in _mouseLooks)
		{
			look.enabled = false;
		}
		// lock cursor
		Screen.lockCursor = false;
		Screen.showCursor = true;
	}

	/// <summary>
	/// Handles only the one stage equal to goalsFound, so the caller must already have set
	/// goalsFound to the new count. Any value outside 1 to 13 changes only availablePages. Example:
	/// at goalsFound 10 the shared page shows pagesTextures[10] and the book pagesTextures[9], the
	/// flare and alarm switch on, and powerStationKey is added.
	/// </summary>
	public void updateScrapsCollect()
	{

		availablePages++;

		if(goalsFound == 1)
		{

			SL_Player.instance.hideHands();

			if(ambiTracks[0].volume == 0.0f)
			{
				ambiTracks[0].volume = 0.75f;
			}
			sharedPageMaterial.mainTexture = pagesTextures[1];
			bookPageMaterial.mainTexture = pagesTextures[0];

			//notatnik, latarka i klucz
			StartCoroutine(SL_slender.instance.hauntLottery());

			SL_fileBook.instance.bookAvailable = true;

			item it = new item();
			it.name = "beginKey";
			it.count = 1;
			it.pawnName = "beginKey";
			addItem(it);

			SL_fileBook.instance.opened = true;

			SL_GUI.instance.printCharacter("\"Let's see what is on the other side of the gate.\"",6);

		}
		else if(goalsFound == 2)
		{

			if(ambiTracks[1].volume == 0.0f)
			{
				ambiTracks[1].volume = 0.75f;
			}
			sharedPageMaterial.mainTexture = pagesTextures[2];
			bookPageMaterial.mainTexture = pagesTextures[1];

		}
		else if(goalsFound == 3)
		{

			if(ambiTracks[2].volume == 0.0f)
			{
				ambiTracks[2].volume = 0.75f;
			}

			sharedPageMaterial.mainTexture = pagesTextures[3];
			bookPageMaterial.mainTexture = pagesTextures[2];

		}
		else if(goalsFound == 4)
		{

			if(ambiTracks[3].volume == 0.0f)
			{
				ambiTracks[3].volume = 0.75f;
			}

			sharedPageMaterial.mainTexture = pagesTextures[4];
			bookPageMaterial.mainTexture = pagesTextures[3];
		}
		else if(goalsFound == 5)
		{

			if(ambiTracks[4].volume == 0.0f)
			{
				ambiTracks[4].volume = 0.75f;
			}

			sharedPageMaterial.mainTexture = pagesTextures[5];
			bookPageMaterial.mainTexture = pagesTextures[4];

		}
		else if(goalsFound == 6)
		{

			if(ambiTracks[5].volume == 0.0f)
			{
				ambiTracks[5].volume = 0.75f;
			}

			sharedPageMaterial.mainTexture = pagesTextures[6];
			bookPageMaterial.mainTexture = pagesTextures[5];

		}
		else if(goalsFound == 7)
		{
			sharedPageMaterial.mainTexture = pagesTextures[7];                    
			bookPageMaterial.mainTexture = pagesTextures[6];
		}
		else if(goalsFound == 8)
		{
			sharedPageMaterial.mainTexture = pagesTextures[8];
			bookPageMaterial.mainTexture = pagesTextures[7];     
		}
		else if(goalsFound == 9)
		{
			sharedPageMaterial.mainTexture = pagesTextures[9];
			bookPageMaterial.mainTexture = pagesTextures[8];	
		}
		else if(goalsFound == 10)
		{
			sharedPageMaterial.mainTexture = pagesTextures[10];
			bookPageMaterial.mainTexture = pagesTextures[9];
			
			powerStationFlare.SetActiveRecursively(true);
			
			item it = new item();
			it.name = "powerStationKey";
			it.count = 1;
			it.pawnName = "stationKey";
			addItem(it);

			SL_GUI.instance.printCharacter("\"There was a key behind this scrap.\"",6);

			alarmSound.SetActiveRecursively(true);
		}
		else if(goalsFound == 11)
		{
			sharedPageMaterial.mainTexture = pagesTextures[11];
			bookPageMaterial.mainTexture = pagesTextures[10];

			// Started by name so that stage 12 can stop it by the same name. If it runs to the end
			// first, it clears lastPagePickedOnTime and triggers the haunt.
			StartCoroutine("count60seconds");
		}
		else if(goalsFound == 12)
		{
			// After a timeout the coroutine has already ended, so it is stopped only when the page
			// was picked on time.
			if(lastPagePickedOnTime)StopCoroutine("count60seconds");

			sharedPageMaterial.mainTexture = pagesTextures[12];
			bookPageMaterial.mainTexture = pagesTextures[11];
			foreach(GameObject flare in toActivateOnEndGame) flare.SetActiveRecursively(true);


			item it = new item();
			it.name = "exitKey";
			it.count = 1;
			it.pawnName = "exitKey";
			addItem(it);

			foreach(AudioSource amb in ambiTracks)amb.Stop();
			
			endGameSong.audio.Play();
			exitObject.SetActiveRecursively(true);
			SL_slender.instance.slenderActive = false;

		}
		else if(goalsFound == 13)
		{

			bookPageMaterial.mainTexture = pagesTextures[12];

			if(PlayerPrefs.GetInt("EXTRAS_hud") == 0)
				PlayerPrefs.SetInt("EXTRAS_hud",1);

			if (PlayerPrefs.GetString("DFCT") == "normal" || PlayerPrefs.GetString("DFCT") == "hard")
			{
				if(PlayerPrefs.GetInt("EXTRAS_blackwhite") == 0)
					PlayerPrefs.SetInt("EXTRAS_blackwhite",1);
			}
		}
	}

	/// <summary>
	/// Rebuilds a loaded game by running, in order, every stage block whose number is at or below
	/// goalsFound, so each later block overwrites the textures set by earlier ones. Example: at
	/// goalsFound 11 it grants beginKey and powerStationKey, ends on pagesTextures[11] and [10],
	/// and starts a new 60-second timer. The spoken lines from updateScrapsCollect are not
	/// replayed.
	/// </summary>
	public void initializeScrapsCollect()
	{

		if(goalsFound >= 1)
		{
			
			SL_Player.instance.hideHands();
			
			if(ambiTracks[0].volume == 0.0f)
			{
				ambiTracks[0].volume = 0.75f;
			}
			sharedPageMaterial.mainTexture = pagesTextures[1];
			bookPageMaterial.mainTexture = pagesTextures[0];
			
			//notatnik, latarka i klucz
			StartCoroutine(SL_slender.instance.hauntLottery());
			
			SL_fileBook.instance.bookAvailable = true;
			
			item it = new item();
			it.name = "beginKey";
			it.count = 1;
			it.pawnName = "beginKey";
			addItem(it);
			
		}
		if(goalsFound >= 2)
		{
			
			if(ambiTracks[1].volume == 0.0f)
			{
				ambiTracks[1].volume = 0.75f;
			}
			sharedPageMaterial.mainTexture = pagesTextures[2];
			bookPageMaterial.mainTexture = pagesTextures[1];
			
		}
		if(goalsFound >= 3)
		{
			
			if(ambiTracks[2].volume == 0.0f)
			{
				ambiTracks[2].volume = 0.75f;
			}
			
			sharedPageMaterial.mainTexture = pagesTextures[3];
			bookPageMaterial.mainTexture = pagesTextures[2];
			
		}
		if(goalsFound >= 4)
		{
			
			if(ambiTracks[3].volume == 0.0f)
			{
				ambiTracks[3].volume = 0.75f;
			}
			
			sharedPageMaterial.mainTexture = pagesTextures[4];
			bookPageMaterial.mainTexture = pagesTextures[3];
		}
		if(goalsFound >= 5)
		{
			
			if(ambiTracks[4].volume == 0.0f)
			{
				ambiTracks[4].volume = 0.75f;
			}
			
			sharedPageMaterial.mainTexture = pagesTextures[5];
			bookPageMaterial.mainTexture = pagesTextures[4];
			
		}
		if(goalsFound >= 6)
		{
			
			if(ambiTracks[5].volume == 0.0f)
			{
				ambiTracks[5].volume = 0.75f;
			}
			
			sharedPageMaterial.mainTexture = pagesTextures[6];
			bookPageMaterial.mainTexture = pagesTextures[5];
			
		}
		if(goalsFound >= 7)
		{
			sharedPageMaterial.mainTexture = pagesTextures[7];                    
			bookPageMaterial.mainTexture = pagesTextures[6];
		}
		if(goalsFound >= 8)
		{
			sharedPageMaterial.mainTexture = pagesTextures[8];
			bookPageMaterial.mainTexture = pagesTextures[7];     
		}
		if(goalsFound >= 9)
		{
			sharedPageMaterial.mainTexture = pagesTextures[9];
			bookPageMaterial.mainTexture = pagesTextures[8];	
		}
		if(goalsFound >= 10)
		{
			sharedPageMaterial.mainTexture = pagesTextures[10];
			bookPageMaterial.mainTexture = pagesTextures[9];
			
			powerStationFlare.SetActiveRecursively(true);
			
			item it = new item();
			it.name = "powerStationKey";
			it.count = 1;
			it.pawnName = "stationKey";
			addItem(it);

			alarmSound.SetActiveRecursively(true);
		}

		if(goalsFound >= 11)
		{
			sharedPageMaterial.mainTexture = pagesTextures[11];
			bookPageMaterial.mainTexture = pagesTextures[10];
			
			StartCoroutine("count60seconds");
		}
		if(goalsFound >= 12)
		{
			// On a load at 12 or more, lastPagePickedOnTime is still at its default true, so the
			// timer just started in the block above is stopped at once.
			if(lastPagePickedOnTime)StopCoroutine("count60seconds");
			
			sharedPageMaterial.mainTexture = pagesTextures[12];
			bookPageMaterial.mainTexture = pagesTextures[11];
			foreach(GameObject flare in toActivateOnEndGame) flare.SetActiveRecursively(true);
			
			
			item it = new item();
			it.name = "exitKey";
			it.count = 1;
			it.pawnName = "exitKey";
			addItem(it);

			foreach(AudioSource amb in ambiTracks)amb.Stop();
			
			endGameSong.audio.Play();
			exitObject.SetActiveRecursively(true);
			SL_slender.instance.slenderActive = false;
			
		}
		if(goalsFound >= 13)
		{
			
			bookPageMaterial.mainTexture = pagesTextures[12];
			
			if(PlayerPrefs.GetInt("EXTRAS_hud") == 0)
				PlayerPrefs.SetInt("EXTRAS_hud",1);
			
			if (PlayerPrefs.GetString("DFCT") == "normal" || PlayerPrefs.GetString("DFCT") == "hard")
			{
				if(PlayerPrefs.GetInt("EXTRAS_blackwhite") == 0)
					PlayerPrefs.SetInt("EXTRAS_blackwhite",1);
			}
		}
	}

	/// <summary>
	/// Uses scaled time, so a pause lengthens the 60 seconds. If the wait completes, agro is forced
	/// to 100 before haunt("FACE") is sent.
	/// </summary>
	IEnumerator count60seconds()
	{
		yield return new WaitForSeconds(60);
		lastPagePickedOnTime = false;

		SL_slender.instance.agro = 100;
		SL_slender.instance.haunt("FACE");
	}


	/// <summary>
	/// Play clock on scaled time, so it stops while paused. The minute rolls over when seconds reach
	/// 60, so each minute counts 60 ticks. znaczki cycles "", "&gt;", "&gt;&gt;", "&gt;&gt;&gt;".
	/// </summary>
	IEnumerator countGameTime()
	{
		minutesPlayed = 0;
		actualSeconds = 0;
		znaczki = ">";

		while(true)
		{
			actualSeconds++;

			znaczki += ">";
			if(znaczki == ">>>>")znaczki = "";

			if(actualSeconds >= 60)
			{
				minutesPlayed++;
				actualSeconds = 0;
			}

			yield return new WaitForSeconds(1.0f);
		}
	}

	/// <summary>
	/// Writes goalsFound and availablePages under the same DFCT-prefixed keys that Start reads back
	/// when loadedGame is set.
	/// </summary>
	void saveGame()
	{
		PlayerPrefs.SetInt(PlayerPrefs.GetString("DFCT")+"_scraps", goalsFound);
		PlayerPrefs.SetInt(PlayerPrefs.GetString("DFCT")+"_pages", availablePages);
	}

}

/*
 * Static store for game-wide audio, settings, saves and ads. LoadData must run first: it loads
 * clips, creates the persistent music player, loads or creates the world one save file, reads the
 * sound setting and prepares the interstitial. The other methods then use the music player, the
 * save object and the interstitial it sets up. Score and unlock changes live in savedDataWorld1
 * and reach disk only through SaveScoreData.
 */
using UnityEngine;
using GoogleMobileAds.Api;
using System;
using System.IO;

public class GameData {
	/// <summary>
	/// musicState starts at 0, so the main menu track is assumed until another track is chosen.
	/// </summary>
	private const int MUSIC_MAIN_MENU = 0, MUSIC_WORLD_ONE = 1;

	public static AudioClip starFoundClip;
	public static AudioClip springThrowerClip;
	public static AudioClip playerJumpClip;
	public static AudioClip spikeKillClip;
	public static AudioClip negativeBeepClip;
	public static AudioClip questCompleteClip;
	public static AudioClip levelLoadedClip;
	public static AudioClip impactClip;
	public static AudioClip coinClip;
	private static AudioClip musicMainMenu;
	private static AudioClip musicWorld1;
	private static GameObject gameObjectMusic;
	private static int musicState;
	private static bool isAssetLoaded = false;

	public static SaveData savedDataWorld1;
	// 0: false, 1: true
	private static int isPlaySound, isPlayMusic;
	private static InterstitialAd interstitial;

	/// <summary>
	/// Counts down the calls left before an interstitial may show.
	/// </summary>
	public static int gameBeforeAds;

	public static void LoadData() {
        Debug.Log("=============== loadData() ================");

		// The guard makes later calls skip all loading, so the only remaining step is possibly
		// restarting menu music.
		if (!isAssetLoaded) {
            Application.targetFrameRate = 50;
            isAssetLoaded = true;
            playerJumpClip = Resources.Load<AudioClip>("audio/sound_effect/player_jump");
			spikeKillClip = Resources.Load<AudioClip>("audio/sound_effect/spike_kill");
			negativeBeepClip = Resources.Load<AudioClip>("audio/sound_effect/negative_beeps");
			questCompleteClip = Resources.Load<AudioClip>("audio/sound_effect/quest_complete");
			levelLoadedClip = Resources.Load<AudioClip>("audio/sound_effect/game_loaded");
			impactClip = Resources.Load<AudioClip>("audio/sound_effect/impact");
			coinClip = Resources.Load<AudioClip>("audio/sound_effect/coin_collected");
			musicMainMenu = Resources.Load<AudioClip>("audio/music/Groddle_Forest_Theme");
			musicWorld1 = Resources.Load<AudioClip>("audio/music/winterland_1344997854");
			
			// On the first run a fresh save is written and then read back, so savedDataWorld1
			// always comes from the file.
			if(IsFirstPlay()) {
				SaveData save = new SaveData("world_one");
				save.Save(Application.persistentDataPath + "/world_one.uml");
				savedDataWorld1 = SaveData.Load(Application.persistentDataPath + "/world_one.uml");
			} else {
                // Recreates the save file if it is missing even though first play has already
                // passed.
                if(!File.Exists(Application.persistentDataPath + "/world_one.uml")) {
                    SaveData save = new SaveData("world_one");
                    save.Save(Application.persistentDataPath + "/world_one.uml");
                }

				savedDataWorld1 = SaveData.Load(Application.persistentDataPath + "/world_one.uml");
				Debug.Log(Application.persistentDataPath + "");

                // Logs the stored scores of levels 1 to 10 and substitutes an empty score for
                // levels with no entry.
                for(int i = 1; i < 11; i++) {
                    ScoreData oldScore = GetScoreData(i);
                    if (oldScore == null)
                        oldScore = new ScoreData();
                    Debug.Log(i + " oldScore: " + oldScore.GetString() + "");
                }
                
            }

			// Defaults to 1, so sound is on until the player turns it off.
			isPlaySound = PlayerPrefs.GetInt("is_play_sound", 1);

			gameObjectMusic = new GameObject("MusicPlayer");
			gameObjectMusic.AddComponent<AudioSource>();
			gameObjectMusic.GetComponent<AudioSource>().playOnAwake = false;
			gameObjectMusic.GetComponent<AudioSource>().loop = true;
			gameObjectMusic.GetComponent<AudioSource>().volume = 1;
			// DontDestroyOnLoad keeps the player alive across scene loads, so music continues
			// between scenes.
			MonoBehaviour.DontDestroyOnLoad(gameObjectMusic);

            interstitial = new InterstitialAd("ca-app-pub-0000000000000000/0000000000");

            gameBeforeAds = 3;
        }

        // The sound setting also decides whether menu music starts here.
        if (isPlaySound == 1)
            PlayMainMenuMusic ();

    }

	public static void PlayMainMenuMusic() {
		// If the menu track is already playing, it continues without restarting; only a switch
		// from world one music restarts playback.
		if (gameObjectMusic.GetComponent<AudioSource> ().isPlaying) {
			if (musicState == MUSIC_WORLD_ONE) {
				musicState = MUSIC_MAIN_MENU;
				gameObjectMusic.GetComponent<AudioSource>().Stop();
				gameObjectMusic.GetComponent<AudioSource>().clip = musicMainMenu;
				gameObjectMusic.GetComponent<AudioSource>().volume = 1;
				gameObjectMusic.GetComponent<AudioSource>().Play();
            }
		} else {
			musicState = MUSIC_MAIN_MENU;
			gameObjectMusic.GetComponent<AudioSource>().clip = musicMainMenu;
			gameObjectMusic.GetComponent<AudioSource>().volume = 1.0f;
			gameObjectMusic.GetComponent<AudioSource>().Play();
		}
	}

	public static void PlayWorld1Music() {
		if (gameObjectMusic.GetComponent<AudioSource> ().isPlaying) {
			if (musicState == MUSIC_MAIN_MENU) {
				musicState = MUSIC_WORLD_ONE;
				gameObjectMusic.GetComponent<AudioSource>().Stop();
				gameObjectMusic.GetComponent<AudioSource>().clip = musicWorld1;
				// World music plays at 0.3 volume, and the menu track at 1.
				gameObjectMusic.GetComponent<AudioSource>().volume = 0.3f;
				gameObjectMusic.GetComponent<AudioSource>().Play();
            }
		} else {
			musicState = MUSIC_WORLD_ONE;
			gameObjectMusic.GetComponent<AudioSource>().clip = musicWorld1;
			gameObjectMusic.GetComponent<AudioSource>().volume = 0.3f;
			gameObjectMusic.GetComponent<AudioSource>().Play();
		}
	}

	public static void StopMusic() {
		gameObjectMusic.GetComponent<AudioSource> ().Stop ();
	}

	public static ScoreData GetScoreData(int level) {
		ScoreData scoreData;
		// Keys take the form "level_N". This returns null when a level has no stored score.
		if (savedDataWorld1.TryGetValue<ScoreData>("level_" + level, out scoreData))
			return scoreData;
		return null;
	}

	public static void SaveScoreData() {
		savedDataWorld1.Save(Application.persistentDataPath  + "/world_one.uml");
	}

	public static int GetUnlockedLevel() {
		int unlockedLevel;
		if (savedDataWorld1.TryGetValue<int>("unlocked_level", out unlockedLevel))
			return unlockedLevel;
		// With no stored value, only level 1 counts as unlocked.
		return 1;
	}

	public static void SetUnlockedLevel(int unlockedLevel) {
		// This changes the data in memory only; call SaveScoreData to persist it.
		savedDataWorld1["unlocked_level"] = unlockedLevel;
	}

	public static bool IsPlaySoundEffect() {
		if (isPlaySound == 1)
			return true;
		return false;
	}

	public static void SetPlaySoundEffect(bool b) {
		if (b) {
			PlayerPrefs.SetInt("is_play_sound", 1);
			isPlaySound = 1;
		} else {
			PlayerPrefs.SetInt("is_play_sound", 0);
			isPlaySound = 0;
		}

		// Saving right away keeps the setting if the app is killed.
		PlayerPrefs.Save();
	}

	private static bool IsFirstPlay() {
		// The flag defaults to 1 and is cleared on the first call, so this returns true only once
		// per PlayerPrefs store.
		int x = PlayerPrefs.GetInt("first_play", 1);
		if (x == 1) {
			PlayerPrefs.SetInt("first_play", 0);
			PlayerPrefs.Save();
			return true;
		}
		return false;
	}

    public static void ShowInterstitialAd()
    {
        // The counter drops on every call, even when no ad is loaded. Example: starting at 3, the
        // third call reaches 0 and shows a loaded ad, then the counter resets to 3.
        gameBeforeAds--;

        Debug.Log("gameBeforeAds: " + gameBeforeAds);

        if (interstitial.IsLoaded())
        {
            if (gameBeforeAds < 1)
            {
                interstitial.Show();
                gameBeforeAds = 3;
            }
        }
        else
        {
            // If no ad is loaded, this call only requests one. A later call can then show it at
            // once if the counter is already below 1.
            RequestInterstitial();
        }
    }

    public static void RequestInterstitial()
    {
        if (!interstitial.IsLoaded())
        {
            AdRequest request = new AdRequest.Builder().Build();

            interstitial.AdLoaded -= HandleAdLoaded;
            interstitial.AdLoaded += HandleAdLoaded;
            interstitial.LoadAd(request);
        }
    }

    private static void HandleAdLoaded(object sender, EventArgs args)
    {
        Debug.Log("HandleAdLoaded event received.");
    }
}

/*
 * Holds the player's coins, level and experience, loads them from PlayerPrefs on Awake and writes
 * each change back. coins is the true balance and fluxCoins is the shown one: AddCoins raises
 * coins, and Update moves fluxCoins toward it each frame while playing a sound, so gains count up
 * on screen. AddExperience levels up and resizes the experience bar, and UpdateUserInfo refreshes
 * the text fields.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class UserData : MonoBehaviour {
	[HideInInspector]
	public float coins, fluxCoins;
	public TextMesh coinText;
	public Text cointexts;
	public TextMesh levelText;
	public TextMesh expText;
	public SpriteRenderer expBar;
	[HideInInspector]
	public int level;
	[HideInInspector]
	public float experience, lastLevelExperience, experienceToLevel;
	[HideInInspector]
	public int incrementMuliplier;
	public AudioInfo[] audioInfo;

	void Awake ()
	{
		cointexts = GameObject.Find ("CoinText").GetComponent<Text>();
        Debug.Log("hhh");
		DontDestroyOnLoad (transform.gameObject);
		
		// A first run is detected by the Coins key alone, so all five defaults are written
		// together.
		if (!PlayerPrefs.HasKey ("Coins")) {
			PlayerPrefs.SetFloat ("Coins", 1000f);
			PlayerPrefs.SetInt ("Level", 1);
			PlayerPrefs.SetFloat ("Experience", 0f);
			PlayerPrefs.SetFloat ("LastLevelExperience", 0f);
			PlayerPrefs.SetFloat ("ExperienceToLevel", 1000f);
		}
		
		coins = PlayerPrefs.GetFloat ("Coins");
		level = PlayerPrefs.GetInt ("Level");
		experience = PlayerPrefs.GetFloat ("Experience");
		lastLevelExperience = PlayerPrefs.GetFloat ("LastLevelExperience");
		experienceToLevel = PlayerPrefs.GetFloat ("ExperienceToLevel");
		fluxCoins = coins;
		
		float experienceInLevel = experience - lastLevelExperience;
		float levelSpan = experienceToLevel - lastLevelExperience;
		// Bar width is the fraction of the current level completed times 148.5: experience 1500
		// between 1000 and 2000 gives 0.5 × 148.5 = 74.25.
		float barWidth = experienceInLevel / levelSpan * 148.5f;
		expBar.transform.localScale = new Vector3 (barWidth, expBar.transform.localScale.y, expBar.transform.localScale.z);
		
		UpdateUserInfo ();
	}

	public void Update ()
	{
		if (cointexts == null)
			cointexts = GameObject.Find ("CoinText").GetComponent<Text>();
		else
			cointexts.text = fluxCoins.ToString ("n2");

		if (fluxCoins < coins) {
			// The count-up rate is incrementMuliplier coins per second, as set by AddCoins.
			fluxCoins = Mathf.MoveTowards (fluxCoins, coins, incrementMuliplier * Time.deltaTime);
			coinText.text = fluxCoins.ToString ("n2");
			if (cointexts == null)
				cointexts = GameObject.Find ("CoinText").GetComponent<Text>();
			else
				cointexts.text = fluxCoins.ToString ("n2");

			if (!GetComponent<AudioSource> ().isPlaying) {
				if (audioInfo.Length > 0 && GetComponent<AudioSource> ().clip != audioInfo [0].audioClip) {
					GetComponent<AudioSource> ().clip = audioInfo [0].audioClip;
					GetComponent<AudioSource> ().volume = audioInfo [0].audioVolume;
				}
				
				GetComponent<AudioSource> ().Play ();
			}
		}
		
		// A drop in coins is not animated; the shown value snaps down at once.
		if (fluxCoins > coins)
			fluxCoins = coins;
		
		if (fluxCoins == coins && GetComponent<AudioSource> ().loop)
			GetComponent<AudioSource> ().loop = false;
	}

	public void AddCoins (float amount, bool increment, int speed)
	{
		coins += amount;
		// A speed of 5 gives a count-up of 50 coins per second; with increment false the display
		// jumps straight to the new balance.
		incrementMuliplier = speed * 10;
		PlayerPrefs.SetFloat ("Coins", coins);

		if (!increment)
			fluxCoins = coins;

		UpdateUserInfo ();
	}

	public void AddExperience (float amount)
	{
		experience += amount;
		PlayerPrefs.SetFloat ("Experience", experience);
		
		// At most one level is gained per call, and each threshold doubles the previous one: 1000,
		// 2000, 4000.
		if (experience >= experienceToLevel) {
			level += 1;
			lastLevelExperience = experienceToLevel;
			experienceToLevel *= 2;
			PlayerPrefs.SetInt ("Level", level);
			PlayerPrefs.SetFloat ("LastLevelExperience", lastLevelExperience);
			PlayerPrefs.SetFloat ("ExperienceToLevel", experienceToLevel);
		}
		
		UpdateUserInfo ();

		float experienceInLevel = experience - lastLevelExperience;
		float levelSpan = experienceToLevel - lastLevelExperience;
		float barWidth = experienceInLevel / levelSpan * 148.5f;
		expBar.transform.localScale = new Vector3 (barWidth, expBar.transform.localScale.y, expBar.transform.localScale.z);
	}

	public void UpdateUserInfo ()
	{
		// Shows fluxCoins rather than coins, so during a count-up the text matches the value being
		// counted.
		coinText.text = fluxCoins.ToString ("n2");
		
		if (cointexts == null)
			cointexts = GameObject.Find ("CoinText").GetComponent<Text>();
		if (cointexts != null)
			cointexts.text = fluxCoins.ToString ("n2");
		
		levelText.text = level.ToString ();
		expText.text = experience.ToString ("n0") + " / " + experienceToLevel.ToString ("n0");
	}
}

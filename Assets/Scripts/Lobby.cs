/*
 * Runs the lobby scene. On start it restores the time of the last collection from PlayerPrefs,
 * then after a short wait reuses or creates the persistent UserData object. OnGUI checks the
 * collection timing, play loads the game scene, and GetTimeStamp formats a countdown.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

[ExecuteInEditMode]
[Serializable]
public class Lobby : MonoBehaviour {
	public GUISkin menuSkin;
	
	public GameObject userDataPrefab;
	public LevelInfo[] slotData;
	public Vector2 buttonSize;
	public Texture lockTexture;
	public Vector2 lockSize;
	public Vector2 lockOffset;
	public float collectionAmount;
	public int hoursBetweenCollection;

    int menuNumber;
	float pageOffset;
	float pageNumber;	
	long lastCollection;
	DateTime lastCollectionDT;
	public GameObject userData;
	
	public virtual IEnumerator Start ()
	{
		if (!PlayerPrefs.HasKey ("LastCollection"))
			PlayerPrefs.SetString ("LastCollection", "0");
		
		lastCollection = long.Parse (PlayerPrefs.GetString ("LastCollection"));	
		
		// A stored 0 becomes the default DateTime, so the hours elapsed since then exceed any
		// hoursBetweenCollection.
		if (lastCollection == 0) {
			lastCollection = new DateTime ().ToBinary ();
			PlayerPrefs.SetString ("LastCollection", lastCollection.ToString ());
		}
		
		lastCollectionDT = DateTime.FromBinary (lastCollection);
		yield return new WaitForSeconds (0.1f);
		
		// UserData keeps itself across scene loads, so a clone left from an earlier visit is
		// reused instead of creating a second one.
		if (GameObject.Find ("UserData(Clone)"))
            userData = GameObject.Find("UserData(Clone)");


        if (userData == null)
			userData =  (GameObject)Instantiate (userDataPrefab, transform.position, transform.rotation);
	}

	public virtual void play() 
	{
		Application.LoadLevel("CherryPop");
	
    }

	public virtual void OnGUI ()
	{
		GUI.skin = menuSkin;
		
		if (userData)
			if((DateTime.Now - lastCollectionDT).TotalHours >= hoursBetweenCollection)
				GUI.color = Color.white;
	
            
				
		
		GUI.color = Color.white;
	
                
	}

	/// <summary>
	/// Counts down from 1:59:59 by the given span; a deduction of 0h 30m 15s gives "01 : 29 : 44".
	/// </summary>
	public virtual string GetTimeStamp (TimeSpan timeDeduction)
	{
		
		int sec = 59-timeDeduction.Seconds;
		int min =  59-timeDeduction.Minutes;
		int hour = 1-timeDeduction.Hours;
		
		string timerData = "0" + hour.ToString ();
		if (min < 10)
			timerData += " : 0" + min.ToString ();
		else
			timerData += " : " + min.ToString ();
		
		if (sec < 10)
			timerData += " : 0" + sec.ToString ();
		else
			timerData += " : " + sec.ToString ();
		
		return timerData;
	}
}

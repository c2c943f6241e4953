/*
 * Builds one looping background-music object on first Play, keeps it across scene loads, and ties
 * playback to the music setting. The component attached to that object checks the setting every
 * frame and starts or stops playback when it changes.
 */
using UnityEngine;

public class BackgroundMusics : MonoBehaviour
{
	private static GameObject BackgroundMusic =  null;
	private static GameObject CurrentMusic;
	
	public static void Play()
	{
		// Later calls reuse the existing object, so this code only ever creates one source.
		if(BackgroundMusic == null)
		{
			BackgroundMusic = new GameObject();
			AudioSource source = BackgroundMusic.AddComponent<AudioSource>();
			source.clip = PrefabSources.GetMusicBG();
			source.loop = true;
			source.volume = 0.4f;
			source.panLevel = 0;
			BackgroundMusic.AddComponent<BackgroundMusics>();
			BackgroundMusic.name = "BackgroundMusic";
			DontDestroyOnLoad(BackgroundMusic);			 
		}
		
		if(CurrentMusic == null)
		{
			CurrentMusic = BackgroundMusic;
		}
		
		if(GlobalManager.getSettingMusicState())
		{
			CurrentMusic.GetComponent<AudioSource>().Play();
		}
	}
	
	public static void Stop()
	{
		// CurrentMusic is set only in Play, so Play must run before Stop.
		CurrentMusic.GetComponent<AudioSource>().Stop();
	}
	
	private static bool Begin = false;
    /// <summary>
    /// Begin is static and Play never sets it, so on the first frame with music enabled this calls
    /// Play on the source again.
    /// </summary>
    void Update()
    {
        if (GlobalManager.getSettingMusicState())
        {
            if (!Begin)
            {
                Begin = true;
                CurrentMusic.GetComponent<AudioSource>().Play();
            }
        }
        else
        {
            if (Begin)
            {
                Begin = false;
                CurrentMusic.GetComponent<AudioSource>().Stop();
            }
        }
    }
}  

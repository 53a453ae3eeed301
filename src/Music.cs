/*
 * Plays background music in a random order and keeps the music and sound on/off settings, which
 * are stored in ObscuredPrefs and shared through Game_Statistic. Awake loads both settings and
 * sets their labels. Update starts a new random track whenever the source stops while music is on.
 * The two switch methods flip a setting, save it and relabel.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

public class Music : MonoBehaviour {

    public AudioClip[] Music_=new AudioClip[4];
    public AudioClip LastMusic;
    public AudioClip Playnow;

    public UILabel Text_Music_Switch, Text_Sound_Switch;
    public static Music Mus;

    void Awake()
    {
        // Publishes this instance through the static Mus for other scripts.
        Mus = this;

        Game_Statistic.Music= ObscuredPrefs.GetBool("Music", true);
        Game_Statistic.Sound = ObscuredPrefs.GetBool("Sound", true);

        if(Game_Statistic.Music)
        {
            // Only the clip already assigned to the AudioSource starts here; Update picks random
            // tracks later.
            this.GetComponent<AudioSource>().Play();
            Text_Music_Switch.text = Localization.Get("music_on");
        }
        else
        {
            Text_Music_Switch.text = Localization.Get("music_off");
        }
        if (Game_Statistic.Sound)
        {
            Text_Sound_Switch.text = Localization.Get("sound_on");
        }
        else
        {
            Text_Sound_Switch.text = Localization.Get("sound_off");
        }
    }
	// Update is called once per frame
	void Update () 
    {
        if(Game_Statistic.Music)
        {
            if(!this.GetComponent<AudioSource>().isPlaying)
            {
                if (LastMusic != null)
                {
                    // LastMusic only takes the current track once it has been set before; on the
                    // first pick it stays null.
                    LastMusic = Playnow;
                }
                // Random.Range with int bounds excludes the upper one, so index 0 to 3 is chosen.
                Playnow = Music_[Random.Range(0,4)];
                // Draws again until the track differs from the last one, so the same clip never
                // plays twice in a row.
                while(Playnow==LastMusic) // условие для того чтобы такая же музыка не заиграла 2 раза подряд
                {
                    Playnow = Music_[Random.Range(0,4)];
                }
                this.GetComponent<AudioSource>().clip = Playnow;
                this.GetComponent<AudioSource>().Play();
                LastMusic = Playnow;
            }
        }
	}
    public void Music_Switch()
    {
        if(Game_Statistic.Music)
        {
            this.GetComponent<AudioSource>().Stop();
            Game_Statistic.Music = false;
            ObscuredPrefs.SetBool("Music", false);
            Text_Music_Switch.text = Localization.Get("music_off");
        }
        else
        {
            // Turning music on starts no clip here; Update sees the stopped source on the next
            // frame and plays a random track.
            Game_Statistic.Music = true;
           ObscuredPrefs.SetBool("Music", true);
           Text_Music_Switch.text = Localization.Get("music_on");
        }
    }
    public void Sound_Switch()
    {
        if (Game_Statistic.Sound)
        {
            Game_Statistic.Sound = false;
            ObscuredPrefs.SetBool("Sound", false);
            Text_Sound_Switch.text = Localization.Get("sound_off");
        }
        else
        {
            Game_Statistic.Sound = true;
            ObscuredPrefs.SetBool("Sound", true);
            Text_Sound_Switch.text = Localization.Get("sound_on");
        }
            
    }
}

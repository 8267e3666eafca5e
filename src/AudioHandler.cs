/*
 * Plays the game's music and sound effects, reached through the static Instance set in Awake.
 * Start picks the background track by whether a TopDownCarLevelController exists. Each play method
 * checks the mute flag of whichever HUD is present before playing: HUD.isMuted in one case,
 * TopDownHUDControler's BgMuted or SfxMuted in the other. Music goes to audioSource_bg and effects
 * to audioSource_effects.
 */
using UnityEngine;

public class AudioHandler : MonoBehaviour 
{

		/// <summary>
		/// Overwritten by whichever AudioHandler runs Awake last; other scripts call through this
		/// reference.
		/// </summary>
		public static AudioHandler Instance;
		public AudioClip bgMusic;
        public AudioClip topDownbgMusic;
    public AudioClip buttonSound;
		public AudioClip rightAnswer;
		public AudioClip wrongAnswer;
    	public AudioClip levelFail;
		public AudioClip wellDoneOnGameCompletion;
		public AudioClip wellDoneAfterRules;
		public AudioClip wellDoneOnGameCompletion_car;
    public AudioClip crash;
    public AudioClip brake;

    /// <summary>
    /// playBgMusic and TopdownBGPlay replace this source's clip rather than layering a second
    /// track.
    /// </summary>
    public AudioSource audioSource_bg;
		/// <summary>
		/// Effects are played with PlayOneShot, so several clips can overlap on this source.
		/// </summary>
		public AudioSource audioSource_effects;

    
    void Awake () {
				Instance = this;
		}

		void Start () {
			// The top-down car scene is recognised by its level controller singleton being
			// non-null; every other scene gets bgMusic.
			if(TopDownCarLevelController.Instance != null)
        {
            TopdownBGPlay();
        }
        else
        {
            playBgMusic();
        }
      

     }

		public void playBgMusic()
		{
				// With no HUD in the scene, the music plays unmuted.
				if(HUD.Instance && HUD.Instance.isMuted) return;

				audioSource_bg.clip = bgMusic;
				audioSource_bg.Play();
		}

    public void TopdownBGPlay()
    {
        if ( TopDownHUDControler.Instance != null && TopDownHUDControler.Instance.BgMuted) return;

        audioSource_bg.clip = topDownbgMusic;
        audioSource_bg.Play();
    }

    public void PlayCrashSound()
    {
        if (TopDownHUDControler.Instance != null && !TopDownHUDControler.Instance.SfxMuted)
            audioSource_effects.PlayOneShot(crash);
    }

    public void PlayBrakeSound()
    {
        // The brake clip is skipped while any effect is still playing on the effects source, so
        // repeated braking does not stack clips.
        if(TopDownHUDControler.Instance != null && ! audioSource_effects.isPlaying && !TopDownHUDControler.Instance.SfxMuted)
            audioSource_effects.PlayOneShot(brake);
    }

    public void pauseBgMusic()
		{
				if(audioSource_bg != null) audioSource_bg.Pause();
		}

		public void playButtonSound()
		{
       
                // There are two independent checks, one for the classic HUD and one for the
                // top-down HUD; each HUD that exists and is unmuted triggers a PlayOneShot.
                if (HUD.Instance != null && !HUD.Instance.isMuted)
                    audioSource_effects.PlayOneShot(buttonSound);

                if (TopDownHUDControler.Instance != null && !TopDownHUDControler.Instance.SfxMuted)
                    audioSource_effects.PlayOneShot(buttonSound);

		}
    /// <summary>
    /// Plays whatever the mute state of either HUD.
    /// </summary>
    public void playButtonSoundNoCheck()
    {
       
         
                audioSource_effects.PlayOneShot(buttonSound);
            
        

    }

    public void playRightAnswers()
		{
            if (HUD.Instance != null && !HUD.Instance.isMuted)
                audioSource_effects.PlayOneShot(rightAnswer);
                if (TopDownHUDControler.Instance != null && !TopDownHUDControler.Instance.SfxMuted)
                audioSource_effects.PlayOneShot(rightAnswer);

            

		}

		public void playWrongAnswers()
		{
        
                if (HUD.Instance != null && !HUD.Instance.isMuted)
                    audioSource_effects.PlayOneShot(wrongAnswer);
                if (TopDownHUDControler.Instance != null && !TopDownHUDControler.Instance.SfxMuted)
            audioSource_effects.PlayOneShot(wrongAnswer);

		}

   
		/// <summary>
		/// This method, playWellDoneAfterRules and playWellDoneOnGameCompletion_car consult only
		/// HUD.isMuted, so the top-down HUD's SfxMuted does not silence them.
		/// </summary>
		public void playLevelFail()
		{
				if(HUD.Instance != null && HUD.Instance.isMuted) return;
				audioSource_effects.PlayOneShot(levelFail);
		}
		
		public void playWellDoneOnGameCompletion()
		{
                if (HUD.Instance != null && !HUD.Instance.isMuted)
                    audioSource_effects.PlayOneShot(wellDoneOnGameCompletion);
                if (TopDownHUDControler.Instance != null && !TopDownHUDControler.Instance.SfxMuted)
                    audioSource_effects.PlayOneShot(wellDoneOnGameCompletion);
              


        }

		public void playWellDoneAfterRules()
		{
				if(HUD.Instance != null && HUD.Instance.isMuted) return;
				audioSource_effects.PlayOneShot(wellDoneAfterRules);
		
		}
		
		public void playWellDoneOnGameCompletion_car()
		{
				if(HUD.Instance != null && HUD.Instance.isMuted) return;
				audioSource_effects.PlayOneShot(wellDoneOnGameCompletion_car);
		}

   
}

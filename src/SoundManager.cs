/*
 * Plays the game's music and sound effects through three AudioSources: the music source on this
 * object, gamePlayEffectsSource for effects and looped vehicle sounds, and playerAudioSource for
 * footsteps. Other code sets a sound state on GameManager and calls PlaySound, which reads that
 * state and runs the matching effect. When isDualSound is on, PlaySound then switches the music
 * between the menu track and a gameplay track chosen by level type. The UserPrefs sound and music
 * settings decide muting in Start and Update and gate several of the play methods. isGamePlaySound
 * records which kind of music is loaded, so tracks restart only on a change.
 */
using UnityEngine;
using System.Collections;

public class SoundManager : SingeltonBase<SoundManager>
{
	/// <summary>
	/// When false, PlaySound skips its music switching, and GamePlaySound and MenusSound leave the
	/// music clip alone.
	/// </summary>
	public bool isDualSound = true; // two source for sound , for playing background music and effect simulatnoeusly
	public AudioClip headshotSound 			= null;
	public AudioClip levelFailSound                 = null;
	public AudioClip levelSuccessSound 		= null;
	public AudioClip buttonClickSound 		= null;
	public AudioClip popupsSound 			= null;
	public AudioClip menuBGSound 			= null;
	/// <summary>
	/// PlaySound reads index 0 for a normal level, 1 for a night-mode level and 2 for an outdoor
	/// level, so this needs three entries when isOutDoor is set; GamePlaySound and GamePlayBGSound
	/// pick any entry at random.
	/// </summary>
	public AudioClip [] gamePlayBGSound 	= null;
	public AudioClip zombieHitSound 		= null;
	public AudioClip femaleZombieHitSound 			= null;
	public AudioClip [] enemyDeathSounds 	= null;
	public AudioClip shortGunReloadSound 	= null;
	public AudioClip civilianShoutSound 	= null;
	public AudioClip playerDeathSound 	= null;
	public AudioClip gunReloadSound 	= null;
	public AudioClip timerSound 		= null;
    public AudioClip helicopterSound 	= null;
	public AudioClip ambulanceSound 	= null;
    public AudioClip refillEnergy 		= null;
	public AudioClip alarmSound 		= null;
	public AudioClip levelUp			= null;
	public AudioClip heartBeat		    = null;
	public AudioClip typeWriterLong		= null;
    public AudioClip typeWriterShort    = null;
	public AudioClip objectiveCompleteSound	= null;
	public AudioClip doorOpenSound = null;
	public AudioClip explosionSound = null;
	public AudioClip sniperFireSound = null;
    public AudioClip rifleFireSound = null;
    public AudioClip glassBreakSound = null;
    public AudioClip enemyFireSound = null;
    public AudioClip enemyAssualtSound1 = null;
    public AudioClip enemyAssualtSound2 = null;
    public AudioClip bulletMissSound = null;

    /// <summary>
    /// Takes priority over the night-mode choice when PlaySound picks gameplay music.
    /// </summary>
    public bool isOutDoor = false;

	 /// <summary>
	 /// True while a gameplay track is loaded in the music source; PlaySound uses it so music
	 /// restarts only when moving between menu and gameplay.
	 /// </summary>
	 bool isGamePlaySound = false;
	 /// <summary>
	 /// Set while the alarm clip plays, so AlarmSound cannot stack overlapping copies.
	 /// </summary>
	 bool isAlarmSoundPlaying = false;

	public AudioSource gamePlayEffectsSource 	= null;

	public AudioSource playerAudioSource 	= null;
	public AudioClip playerWalk 			= null;
	public AudioClip playerSlowWalk 		= null;
	public AudioClip playerRun 				= null;

	public AudioClip BeepSound 				= null;
	public AudioClip lastEnemyHitSound 				= null;
	/// <summary>
	/// PlaySound switches this on while menus are showing and off during gameplay; disableSounds
	/// also switches it off.
	/// </summary>
	public GameObject mAudioListener;

	[HideInInspector]
	public AudioClip[] playerHitSound;

	public AudioClip CoinsPick;


	// Use this for initialization
	void Start () {

		// Both branches load the menu track; with dual sound on it is marked as menu music, so the
		// first gameplay state in PlaySound swaps in a gameplay track.
		if (isDualSound == true) {
			this.GetComponent<AudioSource>().clip = menuBGSound;
			isGamePlaySound = false;
		}
		else {
			GetComponent<AudioSource>().clip 	= menuBGSound;
			isGamePlaySound = true;
		}

        // Saved settings are applied once here; the muted sources stay muted until UnMuteSound or
        // UnMuteMusic runs with the matching setting on.
        if (!UserPrefs.isSoundEnabled)
        {
            gamePlayEffectsSource.mute = true;
            playerAudioSource.mute = true;
        }
        if (!UserPrefs.isMusicEnabled)
        {
            this.GetComponent<AudioSource>().mute = true;
        }

         // Playback starts even when muted, so a later unmute makes the track audible without
         // another Play call.
         if (this.GetComponent<AudioSource>().isPlaying == false) 
		{
			this.GetComponent<AudioSource>().Play ();
		}

	}

	// Update is called once per frame
	void Update () {
		// Runs every frame once the level is complete, so effects play at normal pitch on the
		// completion screen whatever pitch was set during play.
		if (SingeltonBase<GameManager>.Instance.GetCurrentGameState () == GameManager.GameState.LEVELCOMPLETE) {
			gamePlayEffectsSource.pitch =  1;
		}

        // Keeps the music muted every frame while the music setting is off, even if something has
        // unmuted the source.
        if (!UserPrefs.isMusicEnabled && !this.GetComponent<AudioSource>().mute)
        {
            this.GetComponent<AudioSource>().mute = true;
        }
	}


	public void PlaySound()
	{
		// Callers set GameManager's sound state first; this reads it once and runs the matching
		// effect. States without a case fall to default and only take part in the music switching
		// below.
		switch (SingeltonBase<GameManager>.Instance.GetSoundState ()) {
		case GameManager.SoundState.MAINMENU:
			MainMenuSound ();
			break;
		case GameManager.SoundState.LEVELFAILSOUND:
			LevelFailSound ();
			break;
		case GameManager.SoundState.OBJECTIVE_COMPLETE:
			ObjectiveCompelet ();
			break;
		case GameManager.SoundState.BEEP_SOUND:
			PlayBeepSound ();
			break;
		case GameManager.SoundState.LEVELSUCCESSSOUND:
			LevelSuccessSound ();
			break;
		case GameManager.SoundState.POPUPSOUND:
			PopupsSound ();
			break;
		case GameManager.SoundState.BUTTONCLICKSOUND:
			ButtonClickSound ();
			break;
		case GameManager.SoundState.MUTESOUND:
			MuteSound ();
			break;
		case GameManager.SoundState.UNMUTESOUND:
			UnMuteSound ();
			break;
		case GameManager.SoundState.MUTEMUSIC:
			MuteMusic ();
			break;
		case GameManager.SoundState.UNMUTEMUSIC:
			UnMuteMusic ();
			break;
		case GameManager.SoundState.ENEMYHITSOUND:
			ZombieHitSound ();
			break;
		case GameManager.SoundState.FEMALEZOMBIEHITSOUND:
			FemaleZombieHitSound ();
			break;
		case GameManager.SoundState.ENEMYDEATHSOUND:
			ZombieDeathSound ();
			break;
		case GameManager.SoundState.CIVILIANSHOUTSOUND:
			CivilianShoutSound ();
			break;
		case GameManager.SoundState.EXPLOSIONSOUND:
			ExplosionSound ();
			break;
		case GameManager.SoundState.GLASS_BREAKING_SOUND:
			GlassBreakSound ();
			break;
		case GameManager.SoundState.SNIPERFIRESOUND:
			SniperFireSound ();
			break;
		case GameManager.SoundState.RIFLEFIRESOUND:
			RifleFireSound ();
			break;
		case GameManager.SoundState.LEVELLOADINGCOMPLETE:
			GamePlayBGSound ();
			break;
		case GameManager.SoundState.GUNRELOADSOUND:
			GunReloadSound ();
			break;
		case GameManager.SoundState.TIMEENDING:
			TimeEndSound ();
			break;
		case GameManager.SoundState.HELICOPTERSOUND:
			HelicopterSound ();
			break;
		case GameManager.SoundState.AMBULANCESOUND:
			AmbulanceSound ();
			break;
		case GameManager.SoundState.REFILLENERGY:
			RefillEnergy ();
			break;
		case GameManager.SoundState.ALARM:
			AlarmSound ();
			break;
		case GameManager.SoundState.GAMEPLAYSOUND:
			GamePlaySound ();
			break;
		case GameManager.SoundState.LEVELUP:
			LevelUpSound ();
			break;
		case GameManager.SoundState.ENEMYSNIPERFIRE:
			enemySniperFire();
			break;
		case GameManager.SoundState.ENEMYASSUALTFIRE1:
			enemyAssualtFire1();
			break;
        case GameManager.SoundState.LAST_ENEMY_DEATH_SOUND:
            playLastEnemyHitSound();
            break;
		case GameManager.SoundState.PLAYERDEATHSOUND:
			playPlayerDeathSound();
			break;
		case GameManager.SoundState.HEARTBEAT:
			HeartBeat();
			break;
		case GameManager.SoundState.COINS_PICK:
			PlayCoinsPick();
			break;
		case GameManager.SoundState.TYPEWRITERLONG:
			TypeWriterLongSound();
			break;
		case GameManager.SoundState.TYPEWRITERSHORT:
			TypeWriterShortSound();
			break;
			case GameManager.SoundState.PLAYER_HIT:
				PlayerHitSoundPlay();
			break;


				case GameManager.SoundState.SHOT_GUN_RELOAD_SOUND:
				// These cases play straight from the switch without checking UserPrefs; a muted
				// effects source still silences them.
				gamePlayEffectsSource.PlayOneShot(shortGunReloadSound);
				break;

				case GameManager.SoundState.HEADSHOT:
				gamePlayEffectsSource.PlayOneShot(headshotSound);
				break;
            case GameManager.SoundState.DOOR_OPEN:
                if(gamePlayEffectsSource){
                    gamePlayEffectsSource.PlayOneShot(doorOpenSound);
                }
                break;



		default:
			break;
		}

		// Music switching runs after every dispatched state, so any PlaySound call made during a
		// menu or gameplay state can change the track.
		if (isDualSound == true) {

			if(SingeltonBase<GameManager>.Instance.GetCurrentGameState () == GameManager.GameState.MAINMENU
				|| SingeltonBase<GameManager>.Instance.GetCurrentGameState () == GameManager.GameState.ENVIRONEMNTS
				 || SingeltonBase<GameManager>.Instance.GetCurrentGameState () == GameManager.GameState.MISSIONDETAILSCREEN)
			{
				// Only a move away from gameplay music reloads the menu track, so repeated menu
				// calls do not restart it; it also clears the clip that HelicopterSound or
				// AmbulanceSound may have left on the effects source.
				if (isGamePlaySound == true) {
					mAudioListener.SetActive (true);
	
					GetComponent<AudioSource>().clip 	= menuBGSound;
					isGamePlaySound = false;
					this.GetComponent<AudioSource>().Play ();

					gamePlayEffectsSource.GetComponent<AudioSource>().clip = null;

			
				} // End if condition
			}
			else if (SingeltonBase<GameManager>.Instance.GetCurrentGameState () == GameManager.GameState.GAMEPLAY)
			{
				mAudioListener.SetActive (false);

				ModeController modController = FindObjectOfType(typeof(ModeController)) as ModeController;
				// Track index is 0 by default, 1 when ModeController reports a night-mode level,
				// and 2 whenever isOutDoor is set, even at night; a night outdoor level picks
				// index 2. A missing ModeController counts as not night.
				int i = 0;
				if (modController && modController.isNightModeLevel())
				{
					i = 1;
				}
				if(isOutDoor)
				{
					i = 2;
				}
				// Music already playing this track goes on; only another track, or a switch from
				// the menu music, restarts it.
				if (isGamePlaySound == false || GetComponent<AudioSource>().clip != gamePlayBGSound[i])
				{
				GetComponent<AudioSource>().clip 	= gamePlayBGSound[i];
				isGamePlaySound = true;
				this.GetComponent<AudioSource>().Play ();	
				}
			}
		}
		
	}

    public void disableSounds()
    {
        // Turns off the listener object only; clips and mute states are unchanged.
        mAudioListener.SetActive(false);
    }

	/// <summary>
	/// Loads and restarts the day (0) or night (1) gameplay track regardless of isDualSound or what
	/// is already playing, and marks gameplay music as loaded so PlaySound reloads only if its own
	/// pick differs.
	/// </summary>
	public void setGamePlaySound(bool isNightMode)
	{
		int i = 0;
		if (isNightMode)
		{
			i = 1;
		}
		GetComponent<AudioSource>().clip 	= gamePlayBGSound[i];
		isGamePlaySound = true;
		this.GetComponent<AudioSource>().Play ();
		
	}

	void PlayerHitSoundPlay()
	{

		if (UserPrefs.isSoundEnabled) {
						// The int overload of Random.Range excludes the upper bound, so i runs
						// from 0 to Length - 1.
						int i = Random.Range (0, playerHitSound.Length);
						gamePlayEffectsSource.PlayOneShot (playerHitSound [i]);	
				}


	}

	void PlayCoinsPick()
	{

		if (UserPrefs.isSoundEnabled) 
		{
			gamePlayEffectsSource.PlayOneShot (CoinsPick);	
		}


	}


	/// <summary>
	/// Drives the looping footstep source: SLOW_WALK, WALK and RUN each swap in their clip and
	/// start playback only if nothing is playing; any other state, or any state while sound is
	/// disabled, mutes and stops the source.
	/// </summary>
	public void PlayerSoundEffect(GameManager.SoundState state)
	{

		if (state == GameManager.SoundState.SLOW_WALK && UserPrefs.isSoundEnabled) {

			playerAudioSource.GetComponent<AudioSource> ().clip = playerSlowWalk;
			playerAudioSource.mute = false;
			if (playerAudioSource.GetComponent<AudioSource> ().isPlaying == false) {
				playerAudioSource.GetComponent<AudioSource> ().Play ();
			}
				}
		else if (state == GameManager.SoundState.WALK && UserPrefs.isSoundEnabled) {
			playerAudioSource.GetComponent<AudioSource> ().clip = playerWalk;
			playerAudioSource.mute = false;	
			if (playerAudioSource.GetComponent<AudioSource> ().isPlaying == false) {
				playerAudioSource.GetComponent<AudioSource> ().Play ();
			}
				}
		else if (state == GameManager.SoundState.RUN && UserPrefs.isSoundEnabled) {
			playerAudioSource.GetComponent<AudioSource> ().clip = playerRun;
			playerAudioSource.mute = false;	
			if (playerAudioSource.GetComponent<AudioSource> ().isPlaying == false) {
				playerAudioSource.GetComponent<AudioSource> ().Play ();
			}
			} else {
			playerAudioSource.mute = true;	
			if (playerAudioSource.GetComponent<AudioSource> ().isPlaying == true) {
				playerAudioSource.GetComponent<AudioSource> ().Stop();
			}
		}
	}

	void enemySniperFire(){
        gamePlayEffectsSource.PlayOneShot(enemyFireSound);
	}
    void enemyAssualtFire1()
    {
        if (UserPrefs.isSoundEnabled)
        {
            // number is 1 to 4, so about one shot in four plays the miss sound.
            int number = getRandomNumber(4.0f);
            if (number == 1){
                gamePlayEffectsSource.PlayOneShot(bulletMissSound);
            }
            else{
			
			gamePlayEffectsSource.PlayOneShot(enemyAssualtSound1);
            }
        }
    }
    void playLastEnemyHitSound(){
        if (UserPrefs.isSoundEnabled){
            gamePlayEffectsSource.PlayOneShot(lastEnemyHitSound);
        }
    }
	void playPlayerDeathSound(){
		if (UserPrefs.isSoundEnabled){
			gamePlayEffectsSource.PlayOneShot(playerDeathSound);
		}
	}
    void enemyAssualtFire2()
    {
        // number is 1 to 8, so about one shot in eight plays the miss sound.
        int number = getRandomNumber(8.0f);
        if (number == 1)
        {
            gamePlayEffectsSource.PlayOneShot(bulletMissSound);
        }
        else
        {
            gamePlayEffectsSource.PlayOneShot(enemyAssualtSound2);
        }

    }
	void HeartBeat() {
		gamePlayEffectsSource.PlayOneShot(heartBeat);
	}
	void GamePlaySound()
	{

		if (isDualSound == true) {
			// Unlike the level-based pick in PlaySound, this chooses any gameplay track at random
			// and restarts the music even if it was already playing.
			int i = Random.Range (0, gamePlayBGSound.Length);
			GetComponent<AudioSource>().clip 	= gamePlayBGSound[i];
			isGamePlaySound = true;
			this.GetComponent<AudioSource>().Play ();
			
		}
	}
	void MenusSound()
	{
		if (isDualSound == true) {

			GetComponent<AudioSource>().clip 	= menuBGSound;
			this.GetComponent<AudioSource>().Play ();

		}

		// Clears the effects source's clip whatever isDualSound is, undoing what HelicopterSound
		// or AmbulanceSound set up for later Play calls.
		gamePlayEffectsSource.GetComponent<AudioSource>().clip = null;

	}
	void ObjectiveCompelet() {
		gamePlayEffectsSource.PlayOneShot(objectiveCompleteSound);
	}
	void PlayBeepSound() {
		gamePlayEffectsSource.PlayOneShot(BeepSound);
	}
	void LevelFailSound()
	{
		// Stop halts the clip playing from the effects source's own Play before the sting starts;
		// the music is stopped rather than muted, so it needs a new Play to resume.
		gamePlayEffectsSource.Stop ();
		gamePlayEffectsSource.PlayOneShot(levelFailSound);
		this.GetComponent<AudioSource>().Stop ();
	}

	void LevelSuccessSound()
	{
		gamePlayEffectsSource.Stop ();
		gamePlayEffectsSource.PlayOneShot(levelSuccessSound);
		this.GetComponent<AudioSource>().Stop ();
	}
	void ButtonClickSound()
	{
		gamePlayEffectsSource.PlayOneShot(buttonClickSound);
	}
	void PopupsSound()
	{
		gamePlayEffectsSource.PlayOneShot(popupsSound);
	}
	void LevelUpSound()
	{
		gamePlayEffectsSource.PlayOneShot(levelUp);
	}
	void TypeWriterLongSound()
	{
		gamePlayEffectsSource.PlayOneShot(typeWriterLong);
	}
	void TypeWriterShortSound()
	{
		gamePlayEffectsSource.PlayOneShot(typeWriterShort);
	}


	void MuteSound()
	{
		gamePlayEffectsSource.mute = true;
	}
	void UnMuteSound()
	{
        if (UserPrefs.isSoundEnabled)
        {
            gamePlayEffectsSource.mute = false;
        }
	}
	void MuteMusic()
	{
		// Mutes without consulting UserPrefs; UnMuteMusic undoes this only when music is enabled.
		GetComponent<AudioSource>().mute = true;
	}
	void UnMuteMusic()
	{

        if (UserPrefs.isMusicEnabled)
        {

            GetComponent<AudioSource>().mute = false;
        }
	}


	void ZombieHitSound()
	{
		gamePlayEffectsSource.PlayOneShot(zombieHitSound);
	}
	void FemaleZombieHitSound()
	{
		gamePlayEffectsSource.PlayOneShot(femaleZombieHitSound);
	}
	void ZombieDeathSound()
	{
		// getRandomNumber(1.0f) computes Random.Range(1, 2), which is always 1, so this always
		// plays enemyDeathSounds[1] and needs at least two entries.
		gamePlayEffectsSource.PlayOneShot(enemyDeathSounds[getRandomNumber(1.0f)]);
	}
	void CivilianShoutSound()
	{
		gamePlayEffectsSource.PlayOneShot(civilianShoutSound);
	}

	void ExplosionSound()
	{
		gamePlayEffectsSource.PlayOneShot(explosionSound);
	}

	void GlassBreakSound()
	{
		gamePlayEffectsSource.PlayOneShot(glassBreakSound);
	}

	void SniperFireSound()
	{
		gamePlayEffectsSource.PlayOneShot(sniperFireSound);
	}

    void RifleFireSound()
    {
        gamePlayEffectsSource.PlayOneShot(rifleFireSound);
    }

	void GamePlayBGSound()
	{
		int i = Random.Range (0, gamePlayBGSound.Length);
		// The track plays as a one-shot on the effects source rather than the music source, so it
		// overlaps the running music and is not affected by MuteMusic or UnMuteMusic.
		gamePlayEffectsSource.PlayOneShot(gamePlayBGSound[i]);
	}
	void GunReloadSound()
	{
		gamePlayEffectsSource.PlayOneShot(gunReloadSound);
		// Volume applies to the effects source as a whole, so this reload and every later effect
		// play at full volume.
		gamePlayEffectsSource.volume = 1;
	}

	void MainMenuSound()
	{
		gamePlayEffectsSource.Stop ();
		// The menu track here plays as an effect one-shot, separate from the music switching in
		// PlaySound.
		gamePlayEffectsSource.PlayOneShot(menuBGSound);
	}

	void TimeEndSound()
	{
		gamePlayEffectsSource.PlayOneShot(timerSound);
		// The coroutine waits the clip's length and plays it once more, so the timer sounds twice
		// back to back; another TIMEENDING call within that time adds overlapping copies.
		StartCoroutine (PlayTimeEndingAgain (timerSound.length));
	}

	IEnumerator PlayTimeEndingAgain(float wait)
	{
		yield return new WaitForSeconds(wait);
		gamePlayEffectsSource.PlayOneShot(timerSound);		
	}

	void HelicopterSound()
	{
		gamePlayEffectsSource.GetComponent<AudioSource>().clip = helicopterSound;
		// loop stays true on the effects source afterwards, so later Play calls on it also loop;
		// PlayOneShot effects are unaffected.
		gamePlayEffectsSource.loop = true;
		gamePlayEffectsSource.Play ();
	}
	void AmbulanceSound()
	{
		gamePlayEffectsSource.GetComponent<AudioSource>().clip = ambulanceSound;
		gamePlayEffectsSource.loop = true;
		gamePlayEffectsSource.Play ();
	}
	void RefillEnergy()
	{
		gamePlayEffectsSource.PlayOneShot(refillEnergy);
	}
	void RemoveExtraSound()
	{
		gamePlayEffectsSource.GetComponent<AudioSource>().clip = null;
	}

	
	void AlarmSound()
	{
			// A repeat ALARM state while the clip is still playing is ignored rather than queued.
			if (isAlarmSoundPlaying == false) {
			isAlarmSoundPlaying = true;
			gamePlayEffectsSource.PlayOneShot (alarmSound);	
			StartCoroutine (waitToCompleteAlarmSound ());
		}

	}
	IEnumerator waitToCompleteAlarmSound()
	{
		// WaitForSeconds uses scaled time, so pausing or slowing time delays when the next alarm
		// is allowed.
		yield return new WaitForSeconds (alarmSound.length);
		isAlarmSoundPlaying = false;
	}
	int getRandomNumber(float maxValue)
	{
		// The int overload excludes its upper bound, so this gives an integer from 1 to max; for
		// max 4, 1 through 4.
		int num = Random.Range(1, (int)maxValue + 1);
		return num;
	}



}

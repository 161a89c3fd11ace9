/*
 * Keeps one audio object alive across scene loads and plays music and effects through the
 * AudioSource on that object. Effect methods use PlayOneShot and check the sound setting. Music,
 * level-complete and game-over methods check the music setting, swap the source's clip and call
 * Play, so each one replaces whatever clip was playing. The four list methods pick one clip from
 * their array at random. Awake's static flag lets only the first instance stay, and Instance
 * points to it.
 */
using UnityEngine;

public class SoundController : MonoBehaviour {

	public AudioClip menu_music_clip;
	public AudioClip ingame_music_clip;
	public AudioClip btn_sound_clip;
	public AudioClip level_complete;
	public AudioClip game_over;
	public AudioClip greenRing;
	public AudioClip carCrash;
	public AudioClip starsCollect;
	public AudioClip notification;

	public AudioClip[] GreetingSoundsList;
	public AudioClip[] CrashSoundsList;
	public AudioClip[] TrafficSoundsList;
	public AudioClip[] HelpSoundsList;


	/// <summary>
	/// This flag is static, so it outlives scene loads. The first instance to wake keeps itself,
	/// and any copy in a later-loaded scene hides itself at once, so that screens starting in the
	/// same frame cannot find it, and destroys itself.
	/// </summary>
	static bool objCreated = false;
	/// <summary>
	/// Set only by the first instance in Awake, and later copies never overwrite it.
	/// </summary>
	public static SoundController Instance;

	void Awake()
	{
		if (!objCreated) {
			DontDestroyOnLoad(this.gameObject);
			objCreated = true;
			Instance = this;
		} else {
			gameObject.SetActive(false);
			Destroy(this.gameObject);
		}
	}


	public void GreetingSound() {
		
		if(Constants.isSoundOn()) {
			
			// Random.Range with int arguments excludes the upper bound, so a list of 3 gives index
			// 0, 1 or 2. An empty list gives 0, and indexing it throws.
			int randomsound = Random.Range(0,GreetingSoundsList.Length);
			GetComponent<AudioSource>().PlayOneShot(GreetingSoundsList[randomsound],1);
		}
	}

	public void CrashSound() {
		
		if(Constants.isSoundOn()) {
			
			int randomsound = Random.Range(0,CrashSoundsList.Length);
			GetComponent<AudioSource>().PlayOneShot(CrashSoundsList[randomsound],1);
		}
	}
	
	public void HelpSound() {
		
		if(Constants.isSoundOn()) {
			
			int randomsound = Random.Range(0,HelpSoundsList.Length);
			GetComponent<AudioSource>().PlayOneShot(HelpSoundsList[randomsound],1);
		}
	}

	public void TrafficSound() {
		
		if(Constants.isSoundOn()) {
			
			int randomsound = Random.Range(0,TrafficSoundsList.Length);
			GetComponent<AudioSource>().PlayOneShot(TrafficSoundsList[randomsound],1);
		}
	}

	public void MenuMusicPlay(){
		
		if(Constants.isMusicOn()) {
			gameObject.GetComponent<AudioSource>().clip = menu_music_clip;
			GetComponent<AudioSource>().Play();
			print("menu music");
		}
	}

	public void IngameMusicPlay(){
		
		if(Constants.isMusicOn()) {
				gameObject.GetComponent<AudioSource>().clip = ingame_music_clip;
				GetComponent<AudioSource>().Play();
			}
	}

	/// <summary>
	/// With music on, this restarts the menu track, not the in-game one. With music off, it stops
	/// the source, which also ends any clip started by Play.
	/// </summary>
	public void StopMusicCheck(){
		if(Constants.isMusicOn()) {
			MenuMusicPlay();
		} else {
			GetComponent<AudioSource>().Stop();
		}
	}
public void ButtonSoundPlay(){
		
		if(Constants.isSoundOn()) {
			GetComponent<AudioSource>().PlayOneShot(btn_sound_clip,1);
		}
	}

	public void StarsSoundPlay(){

		if(Constants.isSoundOn()) {
			GetComponent<AudioSource>().PlayOneShot(starsCollect,1);
		}
	}

	public void notificationSoundPlay(){

		if(Constants.isSoundOn()) {
			GetComponent<AudioSource>().PlayOneShot(notification,1);
		}
	}

	public void GreenRingSoundPlay(){
		
		if(Constants.isSoundOn()) {
			GetComponent<AudioSource>().PlayOneShot(greenRing,1);
		}
	}
	
	public void CarCrashSoundPlay(){
		
		if(Constants.isSoundOn()) {
			GetComponent<AudioSource>().PlayOneShot(carCrash,1);
		}
	}

	public void LevelCompleteSound(){
		
		if(Constants.isMusicOn()) {
			gameObject.GetComponent<AudioSource>().clip = level_complete;
			GetComponent<AudioSource>().Play();
		}
	}

	public void GameOverSound(){
		
		if(Constants.isMusicOn()) {
			gameObject.GetComponent<AudioSource>().clip = game_over;
			GetComponent<AudioSource>().Play();
		}
	}
}

/*
 * Plays background music on one looping source and sound effects on a pool of five sources.
 * SoundManager keeps one live copy across scenes, and other scripts reach it through Singleton
 * Instance. BGM and SE pair a clip with a volume set in the inspector. Each frame, Update copies
 * those volumes onto whichever sources hold matching clips.
 */
using UnityEngine;

// 使い方
// Singleton<SoundManager>.Instance.PlayBGM ("SampleBGM.ogg"); //オリジナル曲 サンプルBGM
// Singleton<SoundManager>.Instance.PlaySE(0); //オリジナル音 ドン


[System.Serializable]
public class BGM {

	[SerializeField]
	AudioClip clip;

	[SerializeField]
	float volume;

	public AudioClip Clip {
		get {
			return clip;

		}
	}

	public float Volume {
		get {
			return volume;

		}

		set {
			volume = value;
		}
	}
}

[System.Serializable]
public class SE {
	[SerializeField]
	AudioClip clip;
	
	[SerializeField]
	float volume;
	
	public AudioClip Clip{
		get {
			return clip;
			
		}
	}
	
	public float Volume{
		get {
			return volume;
		}
		
		set{
			volume = value;
		}
	}
}

public class SoundManager : Singleton<SoundManager> 
{
	public enum BGMID{
		BGM_BGM
	};
	/// <summary>
	/// Values are indexes into se_list passed to PlaySE(int), so SE_ENTER plays se_list[8].
	/// </summary>
	public enum SEID{
		SE_CLEAR = 0,
		SE_ENTER = 8,
		SE_CHOICE = 1,
		SE_GETCARD = 7,
		SE_APPLAUSE = 2,
		SE_FALSE = 3,
		SE_FOURCE = 4,
		SE_BIRD = 9,
		SE_BTNENTER = 10,
		SE_BTNDOWN = 6,
		SE_BTNUP = 5,
		SE_MOVE = 11,
		SE_QUESTION = 12,
		SE_MOUSE = 23
	};

	// Indexes into bgm_list/se_list, as SEID's are; each takes the number other scripts play for
	// the same event, and an event with no such number has an index of its own.
	public enum BGM{
		Main = 0
	};

	public enum BGMState{
		Main = 0
	};

	public enum SE{
		Clear = 0,
		Error = 3,
		LockOpen = 4,
		ItemGet = 7,
		Move = 11,
		Sheets = 11,
		DeskOpen = 13,
		Bomb = 14
	};

	public enum SEState{
		Back = 0,
		UpScreen = 1,
		Error = 3,
		GetItem = 7,
		KeyLock = 15,
		dmgPipe = 21,
		LampOn = 22,
		BombSetting = 24,
		CalenderOut = 25,
		KanshuClearMoveEnd = 27,
		BombTimerSet = 28,
		BombTimerEnd = 29,
		BombExplosion = 30
	};

	[SerializeField]
	global::BGM[] bgm_list;

	[SerializeField]
	global::SE[] se_list;
	
	AudioSource bgm_source;
	/// <summary>
	/// At most five effects can play at once.
	/// </summary>
	AudioSource[] se_source = new AudioSource[5];
	
	void Awake()
	{
		// A second SoundManager destroys its own object, so only the first stays alive.
		if (this != Instance) {
			Destroy(this.gameObject);
			return;
		}
		
		DontDestroyOnLoad(this.gameObject);
		
		// オーディオの設定
		bgm_source = gameObject.AddComponent<AudioSource> ();
		bgm_source.loop = true;

		// オーディオの設定
		for (int i = 0; i < se_source.Length; i++)
		{
			se_source [i] = gameObject.AddComponent<AudioSource> ();
		}

		foreach (global::BGM bgm in bgm_list){
			if (bgm.Clip != null) {
				// Every entry with a clip starts at full volume, whatever the inspector held.
				bgm.Volume = 1f;
			}
		}
		
		foreach (global::SE se in se_list) {
			if (se.Clip != null) {
				se.Volume = 1f;
			}
		}
	}

	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
		foreach (global::BGM bgm in bgm_list){
			if(bgm_source.clip == bgm.Clip){
				bgm_source.volume = bgm.Volume;
				break;
			}
		}
		
		foreach (global::SE se in se_list) {
			foreach (AudioSource source in se_source) {
				if(source.clip == se.Clip) {
					source.volume = se.Volume;
				}
			}
		}
	}
	
	// 指定したBGMを鳴らす
	public void PlayBGM (string arg_name, bool arg_loop = true) {
		// すでにセットされていたら何か特別な処理.
		if (bgm_source.clip != null && bgm_source.clip.name == arg_name) {
			// A clip with this name already set is not restarted, even if it is stopped.
			return;
		}
		
		foreach (global::BGM bgm in bgm_list) {
			// Every matching entry is started in turn, so the last match in the list is the one
			// that plays.
			if (bgm.Clip.name == arg_name) {
				bgm_source.Stop ();
				bgm_source.loop = arg_loop; //ループ
				bgm_source.clip = bgm.Clip;
				bgm_source.Play ();
			}
		}
	}

	// 指定したBGMを鳴らす
	public void PlayBGM (int arg_index, bool arg_loop = true) {
		// すでにセットされていたら何か特別な処理.
		if (bgm_source.clip != null) {
			// A stopped clip with the same name starts again; only one already playing is left as
			// is.
			if (bgm_source.clip.name == bgm_list [arg_index].Clip.name && bgm_source.isPlaying) {
				return;
			}
		}else{
			// With no clip set, an index outside 0 to Length minus 1 logs a warning and plays
			// nothing.
			if(0 > arg_index || bgm_list.Length <= arg_index) {
				Debug.LogWarning("BGMList [" + arg_index.ToString() + "] Array index is out of range");
				return;
			}
		}
		bgm_source.Stop ();
		bgm_source.loop = arg_loop;
		bgm_source.clip = bgm_list [arg_index].Clip;
		bgm_source.Play ();
	}

	public void StopBGM () {
		bgm_source.Stop ();
	}

	// 指定したSEを鳴らす
	public void PlaySE(string arg_name, bool arg_same = false) {
		foreach (AudioSource source in se_source)
		{
			// Idle sources have their clip cleared, so they are free for the search below.
			if(!source.isPlaying && source.clip != null) {
				source.clip = null;

			} else if (source.isPlaying && source.clip != null && !arg_same) {
				if(source.clip.name == arg_name) {
					return;
				}
			}
			
			foreach(global::SE se in se_list) {
				// The first idle source plays the named clip and returns, so only sources before
				// it are checked for a duplicate.
				if(!source.isPlaying && se.Clip.name == arg_name) {
					source.clip = se.Clip;
					source.Play();
					return;
				}
			}
		}
	}

	public void PlaySE(int arg_index, bool arg_same = false) {
		// Out-of-range indexes are ignored silently.
		if(0 > arg_index || se_list.Length <= arg_index) {
			return;
		}
		
		// 指定した音声がすでに設定されていないか確認
		foreach (AudioSource source in se_source) {
			// With arg_same true, a source already holding this clip restarts it instead of taking
			// a new source.
			if(source.clip != null && arg_same && source.clip.name == se_list [arg_index].Clip.name){
				source.Play ();
				return;
			}
		}
		
		foreach (AudioSource source in se_source) {
			// With all five sources busy, nothing plays.
			if(!source.isPlaying) {
				source.clip = se_list [arg_index].Clip;
				source.Play ();
				return;
			}
		}
	}

	public void StopAllSE ()
	{
		foreach (AudioSource source in se_source) {
			source.Stop();
			source.clip = null;
		}
	}
}

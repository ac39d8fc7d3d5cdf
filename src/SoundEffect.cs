/*
 * A pooled one-shot audio player. Play activates the object and starts a clip, and Update polls
 * the AudioSource until it stops. ResetSoundEffect then deactivates the object and returns it to
 * the pool owned by SoundMgr.
 */
using UnityEngine;

public class SoundEffect : MonoBehaviour {

    private AudioSource source;
    private bool isPlaying = false;

	// Use this for initialization
	void Awake () {
        source = this.gameObject.GetComponent<AudioSource>();
	}

	void Start () {
	    
	}
	
	// Update is called once per frame
	void Update () {
        if (isPlaying && !source.isPlaying)
        {
            isPlaying = false;
            ResetSoundEffect();
        }
	}

    public void Play(AudioClip ac)
    {
        this.gameObject.SetActive(true);
        source.clip = ac;
        source.Play();
        isPlaying = true;
    }

    public void ResetSoundEffect()
    {
        this.gameObject.SetActive(false);
        SoundMgr.Instance.GetSoundEffectPool().RecycleObject(this.gameObject);
    }
}

/*
 * Scene-wide sound hub. Awake publishes the instance, builds a pool of four-item SoundEffect
 * players from the template, and restores the stored NGUI volume. Each Play method checks the
 * stored sound setting, then takes a player from the pool and hands it the matching clip; the
 * player returns itself to this same pool when the clip ends.
 */
using UnityEngine;

public class SoundMgr : MonoBehaviour {

    public static SoundMgr Instance;

    public SoundEffect seTemp;
    public SoundEffectPool sePool;

    public AudioClip buttonClip;
    public AudioClip deathClip;
    public AudioClip jumpClip;
    public AudioClip landClip;
    public AudioClip perfectClip;
    public AudioClip rewardClip;

	// Use this for initialization
	void Awake () {
        Instance = this;
        // SoundEffect reaches this pool through Instance when a clip ends, so Awake must have run
        // before any sound finishes playing.
        sePool = new SoundEffectPool(seTemp, 4);
        NGUITools.soundVolume = UserData.GetNGUISoundVolume();
	}

	void Start () {
	    
	}
	
	// Update is called once per frame
	void Update () {
	    
	}

    public SoundEffectPool GetSoundEffectPool()
    {
        return sePool;
    }

    public void PlayButtonSound()
    {
        if (!UserData.HasSound())
        {
            return;
        }
        GetSoundEffectPool().GetOne().Play(buttonClip);
    }

    public void PlayDeathSound()
    {
        if (!UserData.HasSound())
        {
            return;
        }
        GetSoundEffectPool().GetOne().Play(deathClip);
    }

    public void PlayJumpSound()
    {
        if (!UserData.HasSound())
        {
            return;
        }
        GetSoundEffectPool().GetOne().Play(jumpClip);
    }

    public void PlayLandSound()
    {
        if (!UserData.HasSound())
        {
            return;
        }
        GetSoundEffectPool().GetOne().Play(landClip);
    }

    public void PlayPerfectSound()
    {
        if (!UserData.HasSound())
        {
            return;
        }
        GetSoundEffectPool().GetOne().Play(perfectClip);
    }

    public void PlayRewardSound()
    {
        if (!UserData.HasSound())
        {
            return;
        }
        GetSoundEffectPool().GetOne().Play(rewardClip);
    }
}

/*
 * Floating text popup taken from the game's text-effect pool. Play sets the text and position,
 * shows it in white, and fades its alpha to zero over 0.6 seconds after a 0.3-second delay. After
 * two seconds, ResetEffect detaches the popup, hides it and returns it to the pool.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;

public class TextEffect : MonoBehaviour {

    public TextMesh tm;

	// Use this for initialization
	void Start () {
	    
	}
	
	// Update is called once per frame
	void Update () {
	    
	}

    public void Play(Vector3 pos, string text)
    {
        tm.text = text;

        transform.position = pos;
        gameObject.SetActive(true);

        tm.color = Color.white;
        DOTween.Kill(gameObject);
        DOTween.ToAlpha(() => tm.color, x => tm.color = x, 0f, 0.6f).SetEase(Ease.OutSine).SetDelay(0.3f).Play();

        StartCoroutine("WaitAndDestroy");
    }

    public IEnumerator WaitAndDestroy()
    {
        yield return new WaitForSeconds(2f);

        ResetEffect();
    }

    public void ResetEffect()
    {
        transform.parent = null;
        gameObject.SetActive(false);
        GamePlay.Instance.GetTextEffectPool().RecycleObject(gameObject);
    }
}

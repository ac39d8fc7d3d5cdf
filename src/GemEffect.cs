using UnityEngine;
using System.Collections;

/// <summary>
/// One gem of the burst: it springs out, waits, flies to the gem counter and is gone.
/// </summary>
public class GemEffect : MonoBehaviour {

    public UISprite sprite;

    public void Play(Vector3 pos, Vector3 from, Vector3 to, float delay, Color color)
    {
        gameObject.SetActive(true);
        sprite.color = color;
        transform.localPosition = pos;
        StartCoroutine(Fly(pos, from, to, delay));
    }

    IEnumerator Fly(Vector3 pos, Vector3 from, Vector3 to, float delay)
    {
        for (float t = 0; t < 1f; t += Time.deltaTime / 0.2f)
        {
            transform.localPosition = Vector3.Lerp(pos, from, t);
            yield return null;
        }

        yield return new WaitForSeconds(delay);

        for (float t = 0; t < 1f; t += Time.deltaTime / 0.5f)
        {
            transform.localPosition = Vector3.Lerp(from, to, t);
            yield return null;
        }

        Destroy(gameObject);
    }
}

/*
 * Plays a four-frame animation by stepping the material's texture offset through the four quarters
 * of a 2x2 sheet at 24 frames per second. Each instance starts from a random frame.
 */
using UnityEngine;

public class WaveEffect : MonoBehaviour {

    public MeshRenderer renderer;
    private int count;
    private float time;
    private Vector2 size = new Vector2(.5f, .5f);
    private Vector2[] offsets = new Vector2[4];
    private float fps = 24;

    // Use this for initialization
    void Start () {
        offsets[0] = new Vector2(0, 0);
        offsets[1] = new Vector2(.5f, 0);
        offsets[2] = new Vector2(0, .5f);
        offsets[3] = new Vector2(.5f, .5f);
        renderer.material.SetTextureOffset("_MainTex", size);
        count = Random.Range(0, 4);
    }
	
	// Update is called once per frame
	void Update () {
        time += Time.deltaTime;
        if (time > 1f / fps)
        {
            // Subtracting one frame's length, rather than zeroing the timer, keeps the leftover
            // time so the frame rate does not drift.
            time -= 1f / fps;
            count++;
            renderer.material.SetTextureOffset("_MainTex", offsets[count % 4]);
        }
    }
}

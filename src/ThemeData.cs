using UnityEngine;

public class ThemeData : MonoBehaviour {

    public Material skybox;
    public Texture2D gradient;

    public CubeObj[] cubeObjTemps;
    private CubeObjPool[] objPools;

    private int lastType = -1;

	// Use this for initialization
	void Start () {
	    
	}
	
	// Update is called once per frame
	void Update () {
	    
	}

    public void Init()
    {
        // One pool per cube template, each started with 10 objects.
        objPools = new CubeObjPool[cubeObjTemps.Length];
        for (int i = 0; i < cubeObjTemps.Length; i++)
        {
            objPools[i] = new CubeObjPool(cubeObjTemps[i], 10);
        }
        GamePlay.Instance.SetSkybox(skybox);
        this.gameObject.SetActive(true);
    }

    /// <summary>
    /// Samples the middle column of the gradient at height index/10. Index 0 to 9 gives v from 0 to
    /// 0.9, e.g. index 5 reads v = 0.5.
    /// </summary>
    public Color GetColorByIndex(int index)
    {
        // 10 colors
        return gradient.GetPixelBilinear(.5f, index / 10f);
    }

    public CubeObj GetRandomCubeObj()
    {
        int type = Random.Range(0, objPools.Length);
        // Rerolls so the same cube type never comes twice in a row, where there are two or more.
        while (objPools.Length > 1 && type == lastType)
        {
            type = Random.Range(0, objPools.Length);
        }
        lastType = type;
        CubeObj item = objPools[type].GetOne();
        // The item keeps a reference to its own pool so it can be returned there.
        item.objPool = objPools[type];

        return item;
    }

    public void Destroy()
    {
        this.gameObject.SetActive(false);
    }

}

using UnityEngine;

/// <summary>
/// A cube of the stack; it knows the pool it goes back to.
/// </summary>
public class CubeObj : MonoBehaviour {

    public CubeObjPool objPool;
    public MeshRenderer renderer;

    public void SetColor(Color color)
    {
        renderer.material.color = color;
    }

    public void Recycle()
    {
        objPool.RecycleObject(gameObject);
    }
}

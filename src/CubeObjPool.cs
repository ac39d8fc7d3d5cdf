/// <summary>
/// Binds ObjectPool to CubeObj; template and count pass to the base unchanged.
/// </summary>
public class CubeObjPool : ObjectPool<CubeObj>
{
    public CubeObjPool(CubeObj template, int count) : base(template, count)
    {
    }
}

/// <summary>
/// Binds ObjectPool to SoundEffect; template and count pass to the base unchanged.
/// </summary>
public class SoundEffectPool : ObjectPool<SoundEffect>
{
    public SoundEffectPool(SoundEffect template, int count) : base(template, count)
    {
    }
}

/// <summary>
/// Binds ObjectPool to TextEffect; template and count pass to the base unchanged.
/// </summary>
public class TextEffectPool : ObjectPool<TextEffect>
{
    public TextEffectPool(TextEffect template, int count) : base(template, count)
    {
    }
}

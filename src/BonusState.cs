/// <summary>
/// 奖励状态
/// </summary>
public enum BonusState
{
    /// <summary>
    /// Explicit values; keep them fixed if these numbers are stored or compared as ints.
    /// </summary>
    Already = 0,
    Normal = 1,
    Cannot = 2,
}

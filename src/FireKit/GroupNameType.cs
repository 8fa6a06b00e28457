namespace Fireworks.FireKit
{
    /// <summary>
    /// A tüzelési csoport neve; a száma kerül a csatorna teljes címének felső bájtjába (B = 2).
    /// </summary>
    public enum GroupNameType
    {
        Undefinied,
        A,
        B,
        C,
        D
    }
}

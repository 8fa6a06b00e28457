namespace Fireworks.FireKit
{
    /// <summary>
    /// A vezérlő memóriacellái; a cella száma egy hexa jegyként megy az eszköznek.
    /// </summary>
    public enum TMemoryCell
    {
        Cell0,
        Cell1,
        Cell2,
        Cell3,
        Cell4,
        Cell5,
        Cell6,
        Cell7,
        Cell8,
        Cell9,
        Cell10,
        Cell11,
        Cell12,
        Cell13,
        Cell14,
        Cell15
    }
}

/*
 * Two-valued enumeration, Used or Free, for a memory cell's occupancy.
 */
namespace Fireworks.FireKit
{
    public enum MemoryCellState
    {
        Used,
        Free
    }
}

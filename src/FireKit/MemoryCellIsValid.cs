/*
 * Two-valued enumeration, Valid or Invalid, for a memory cell's validity.
 */
namespace Fireworks.FireKit
{
    public enum MemoryCellIsValid
    {
        Valid,
        Invalid
    }
}

/*
 * A named list of fire records that SendProgram downloads in order.
 */
using System.Collections.Generic;

namespace Fireworks.FireKit
{
    public class TFireProgram
    {
        public List<TFireRecord> Records;
        public string Name;
    }
}

/*
 * Holds a monster index paired with its death count, as plain public fields.
 */
using UnityEngine;

namespace DefineStruct
{
    public class MonsterDeathCountInfo
    {
        public int          nMonsterIndex;
        public int          nDeathCount;

    }
}

/*
 * Holds one proxy slot together with lists of mesh combine inputs and slots; copies of this struct
 * share the same lists.
 */
using UnityEngine;
using System.Collections.Generic;

namespace DragonBones
{
    /// <summary>
    /// - The mesh information.
    /// </summary>
    public struct CombineMeshInfo
    {
        public UnitySlot proxySlot;
        public List<CombineInstance> combines;
        public List<UnitySlot> slots;
    }
}

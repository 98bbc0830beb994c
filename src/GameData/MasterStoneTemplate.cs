/*
 * Holds one master stone entry: type, level, attribute and material dictionaries (left null), and
 * the IDs stored in nNextID and nPreID.
 */
using System.Collections.Generic;

namespace GameData
{
    public class MasterStoneTemplate
    {
        public int nItemID;
        public string strName;
        public int nType;
        public string strTypeName;
        public int nLevel;
        public Dictionary<int, int> baseAttr;
        public Dictionary<int, int> consumeMaterial;
        public int nNextID;
        public int nPreID;
    }
}

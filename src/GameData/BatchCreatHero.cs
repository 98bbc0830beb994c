/*
 * Holds the list of ObjInfo entries that make up one batch of heroes to create.
 */
using System.Collections.Generic;

namespace GameData
{
	public class BatchCreatHero
	{
	    public List<ObjInfo> m_listCreatHero;
		public BatchCreatHero()
        {
            m_listCreatHero = new List<ObjInfo>();
        }
	}
}

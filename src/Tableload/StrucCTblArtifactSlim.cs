/*
 * Holds one row of an artifact attribute table, an integer id followed by twelve string fields,
 * and converts it to and from a binary stream. Deserialize reads the fields in exactly the order
 * Serialize writes them: the id as a four-byte integer through BinaryReader, and each string
 * through DataUtil.ReadString. Both methods must therefore change together. The constructor starts
 * every string as empty rather than null.
 */
using System.IO;
using DataUtil = GameData.DataUtil;

namespace Tableload
{
[System.Serializable]
public class StrucCTblArtifactSlim
{
	public int		m_nId;	// int
	public string	m_strQuality;	// string
	public string	m_strGongji;	// string
	public string	m_strFangyu;	// string
	public string	m_strLife;	// string
	public string	m_strBaoji;	// string
	public string	m_strKangbao;	// string
	public string	m_strMingzhong;	// string
	public string	m_strHuibi;	// string
	public string	m_strJueshang;	// string
	public string	m_strJianmian;	// string
	public string	m_strBaoshang;	// string
	public string	m_strBaomian;	// string
	public StrucCTblArtifactSlim()
	{
		m_nId = 0;
		m_strQuality = "";
		m_strGongji = "";
		m_strFangyu = "";
		m_strLife = "";
		m_strBaoji = "";
		m_strKangbao = "";
		m_strMingzhong = "";
		m_strHuibi = "";
		m_strJueshang = "";
		m_strJianmian = "";
		m_strBaoshang = "";
		m_strBaomian = "";
	}
	/// <summary>
	/// No field names or count are stored, so a stream written with a different field list is
	/// misread from the first differing field onward.
	/// </summary>
	public void Deserialize(System.IO.BinaryReader br)
	{
		m_nId = br.ReadInt32();	// int
		m_strQuality = DataUtil.ReadString(br);	// string
		m_strGongji = DataUtil.ReadString(br);	// string
		m_strFangyu = DataUtil.ReadString(br);	// string
		m_strLife = DataUtil.ReadString(br);	// string
		m_strBaoji = DataUtil.ReadString(br);	// string
		m_strKangbao = DataUtil.ReadString(br);	// string
		m_strMingzhong = DataUtil.ReadString(br);	// string
		m_strHuibi = DataUtil.ReadString(br);	// string
		m_strJueshang = DataUtil.ReadString(br);	// string
		m_strJianmian = DataUtil.ReadString(br);	// string
		m_strBaoshang = DataUtil.ReadString(br);	// string
		m_strBaomian = DataUtil.ReadString(br);	// string
	}
	/// <summary>
	/// Any field added must appear at the same position in Deserialize.
	/// </summary>
	public void Serialize(System.IO.BinaryWriter bw)
	{
			bw.Write(m_nId);	// int
			DataUtil.Write(bw,m_strQuality);	// string
			DataUtil.Write(bw,m_strGongji);	// string
			DataUtil.Write(bw,m_strFangyu);	// string
			DataUtil.Write(bw,m_strLife);	// string
			DataUtil.Write(bw,m_strBaoji);	// string
			DataUtil.Write(bw,m_strKangbao);	// string
			DataUtil.Write(bw,m_strMingzhong);	// string
			DataUtil.Write(bw,m_strHuibi);	// string
			DataUtil.Write(bw,m_strJueshang);	// string
			DataUtil.Write(bw,m_strJianmian);	// string
			DataUtil.Write(bw,m_strBaoshang);	// string
			DataUtil.Write(bw,m_strBaomian);	// string
	}
}
}

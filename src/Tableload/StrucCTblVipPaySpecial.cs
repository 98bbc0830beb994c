/*
 * A serializable record that carries an ID, a currency and a channel number alongside the pay
 * fields of StrucCTblVipPay, with Deserialize and Serialize methods that read and write every
 * field in one shared binary order.
 */
using System;
using System.IO;
using Tableload;

namespace Tableload
{
    /// <summary>
    /// The binary layout is: the ID as a 32-bit integer; currency and channel number as DataUtil
    /// strings; six 32-bit integers from pay ID to extra diamonds; then channel product name and
    /// product ID as strings.
    /// </summary>
    [System.Serializable]
    public class StrucCTblVipPaySpecial
    {
        public int m_nID;
        // ID 
        public string m_strCurrency;
        // 货币类型 USD 美元 HUSD HUSD HT TCNY人民币 
        public string m_strChannelNumber;
        // 渠道号 
        public int m_nPayID;
        // 付款ID 
        public int m_nPrice;
        // 价格 
        public int m_nType;
        // 类型(0:只收费,1:生成礼包) 
        public int m_nDiamond;
        // 等于此数目钻石的直购项目 
        public int m_nFirstExtraDiamond;
        // IOS平台vip顺序对应的首冲送的 
        public int m_nExtraDiamond;
        // IOS平台vip顺序对应的返的 
        public string m_strChannelProductName;
        // 在渠道中申请的商品名（通用） 
        public string m_strProductID;
        // 在appstore申请的productid 
        public StrucCTblVipPaySpecial()
        {
            // Starts every number at 0 and every string empty, so a fresh record serializes
            // without null strings.
            this.m_nID = 0;
            this.m_strCurrency = "";
            this.m_strChannelNumber = "";
            this.m_nPayID = 0;
            this.m_nPrice = 0;
            this.m_nType = 0;
            this.m_nDiamond = 0;
            this.m_nFirstExtraDiamond = 0;
            this.m_nExtraDiamond = 0;
            this.m_strChannelProductName = "";
            this.m_strProductID = "";
        }
        /// <summary>
        /// Reads one record in the layout Serialize writes. Changing the order in one method
        /// without the other misreads every field after the change.
        /// </summary>
        public void Deserialize(BinaryReader br)
        {
            this.m_nID = (int)br.ReadInt32();
            this.m_strCurrency = GameData.DataUtil.ReadString(br);
            this.m_strChannelNumber = GameData.DataUtil.ReadString(br);
            this.m_nPayID = (int)br.ReadInt32();
            this.m_nPrice = (int)br.ReadInt32();
            this.m_nType = (int)br.ReadInt32();
            this.m_nDiamond = (int)br.ReadInt32();
            this.m_nFirstExtraDiamond = (int)br.ReadInt32();
            this.m_nExtraDiamond = (int)br.ReadInt32();
            this.m_strChannelProductName = GameData.DataUtil.ReadString(br);
            this.m_strProductID = GameData.DataUtil.ReadString(br);
        }
        /// <summary>
        /// Writes the fields in the order Deserialize expects, leaving the writer after the product
        /// ID.
        /// </summary>
        public void Serialize(BinaryWriter bw)
        {
            bw.Write((int)this.m_nID);
            GameData.DataUtil.Write(bw, this.m_strCurrency);
            GameData.DataUtil.Write(bw, this.m_strChannelNumber);
            bw.Write((int)this.m_nPayID);
            bw.Write((int)this.m_nPrice);
            bw.Write((int)this.m_nType);
            bw.Write((int)this.m_nDiamond);
            bw.Write((int)this.m_nFirstExtraDiamond);
            bw.Write((int)this.m_nExtraDiamond);
            GameData.DataUtil.Write(bw, this.m_strChannelProductName);
            GameData.DataUtil.Write(bw, this.m_strProductID);
        }
    }
}

/*
 * Describes a visual effect attached to a buff: the effect id, the attach point, a delay in
 * milliseconds, a Y offset, whether it follows its host, and an attach type. ParseField fills it
 * from a semicolon-separated config string, Overwrite copies it, and Serialize and Deserialize
 * move every field except nMaxCount.
 */
using System;
using System.IO;

namespace GameData
{
	public partial class BuffEffect : DataStructure
	{
		[PartialSection("Serialize")]
		// 特效地址(创建Buff建议使用EffectManager创建，会进行控制)
		public String strEffectID = null;
		[PartialSection("Serialize")]
		// 特效挂点
		public String strFollowName = null;
		[PartialSection("Serialize")]
		// 特效延迟时间(毫秒为单位)
		public Int32 nDalay = 0;
		[PartialSection("Serialize")]
		// Y轴位移
		public Int32 nDeltaY = 0;
		[PartialSection("Serialize")]
		// 是否需要跟随挂载(默认为true)
		public Boolean isAttachFollow = true;
		[PartialSection("Serialize")]
		//挂载类型 0：绑在身上或者武器上 1：只绑在身上 2：只绑在武器上
		public int nFollowType = 0;

		/// <summary>
		/// Upper limit on the number of pieces ParseField accepts.
		/// </summary>
		private Int32 nMaxCount = 6;	// 特效配置的属性参数个数

		public virtual void Overwrite(BuffEffect other)
		{
			if (HasOverwrite(this))
				return;
			strEffectID                    = other.strEffectID                    ;
			strFollowName                  = other.strFollowName                  ;
			nFollowType                    = other.nFollowType                    ;
			nDalay                         = other.nDalay                         ;
			nDeltaY                        = other.nDeltaY                        ;
			isAttachFollow                 = other.isAttachFollow                 ;
			nMaxCount                      = other.nMaxCount                      ;
			Overwrite_Custom(other);
		}
		
		public override void Serialize(BinaryWriter bw)
		{
			base.Serialize(bw);
			DataUtil.Write(bw, this.strEffectID);

			DataUtil.Write(bw, this.strFollowName);

			// Written before nDalay, unlike the declaration order; Deserialize reads in this same
			// order.
			bw.Write(this.nFollowType);

			bw.Write(this.nDalay);

			bw.Write(this.nDeltaY);

			bw.Write(this.isAttachFollow);
		}
		
		public override void Deserialize(BinaryReader br)
		{
		    base.Deserialize(br);
			
			this.strEffectID = DataUtil.ReadString(br);
			
			this.strFollowName = DataUtil.ReadString(br);
			
			this.nFollowType = br.ReadInt32();
			
			this.nDalay = br.ReadInt32();
			
			this.nDeltaY = br.ReadInt32();
			
			this.isAttachFollow = br.ReadBoolean();

		    Deserialize_End();
		}
		
		public Boolean ParseField(string strSource)
		{
			// A string with more than nMaxCount pieces returns false before anything changes.
			// "fx;0.5;hand;1;0.25;1" gives strEffectID fx, nDalay 500, strFollowName hand,
			// nFollowType 1, nDeltaY 2500 and isAttachFollow false. "fx;0.5" sets only
			// strEffectID, because the delay also needs at least three pieces.
			System.String[] vv = strSource.Split(';');
			if (vv.Length > nMaxCount)
				return false;
			this.strEffectID = vv[0];
			if (vv.Length >= 3)//紧凑数值
				this.nDalay = (int)(float.Parse(vv[1])*1000);
			if (vv.Length >= 3)//紧凑数值
				this.strFollowName = vv[2];
			//3.挂载类型 0：绑在身上或者武器上 1：只绑在身上 2：只绑在武器上
			if (vv.Length >= 4)//紧凑数值
				int.TryParse(vv[3], out nFollowType);

			if (vv.Length >= 5)//紧凑数值
				this.nDeltaY = (int)(float.Parse(vv[4]) * 10000);
			
			// A value of 1 turns following off, and any other integer turns it on.
			if (vv.Length >= 6)//紧凑数值
				this.isAttachFollow =(int.Parse(vv[5]) == 1) ? false : true;
			return true;
		}
	}
}

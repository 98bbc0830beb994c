/*
 * Builds scene animation data from an XML element. The element's animID and playOnAwake attributes
 * set the header fields, and each child element becomes a part chosen by its integer "type"
 * attribute. Only the PlayEffect and CloseAnim types create parts, and any other type is dropped.
 * Close passes the call on to every part, and only the effect part has anything to release.
 */
using System.Collections.Generic;
using System.Xml;

namespace GameData
{
	/// <summary>
	/// 场景动画数据
	/// </summary>
	public class SceneAnimData
	{
		public int id { get; private set; }
		public bool playOnAwake { get; private set; }
		public SceneAnimDataPartBase[] dataArr { get; private set; }

		public SceneAnimData(XmlElement xml)
		{
			int animID = 0;
			// TryParse leaves animID at 0 when the attribute is missing or not a number, so a bad
			// ID quietly becomes 0.
			int.TryParse(xml.GetAttribute("animID"), out animID);
			id = animID;
			// Only the exact string "1" turns the flag on. "true" or a missing attribute leaves it
			// false.
			playOnAwake = xml.GetAttribute("playOnAwake") == "1";
			
			// The capacity is the child count, which is an upper bound, because parts of unknown
			// type are skipped.
			List<SceneAnimDataPartBase> list = new List<SceneAnimDataPartBase>(xml.ChildNodes.Count);
			foreach (var node in xml.ChildNodes)
			{
				var element = node as XmlElement;
				var animType = SceneAnimDataPartBase.GetAnimType(element);
				SceneAnimDataPartBase data = null;
				switch (animType)
				{
					case eSceneAnimType.PlayEffect:
						data = new SADP_PlayEffect(element);
						break;
					case eSceneAnimType.CloseAnim:
						data = new SADP_CloseAnim(element);
						break;
				}

				if (data != null)
				{
					list.Add(data);
				}
			}

			// The array is fixed once construction ends. Its order follows the XML child order.
			dataArr = list.ToArray();
		}

		/// <summary>
		/// 主动关闭
		/// </summary>
		public void Close()
		{
			if (dataArr != null)
			{
				for (int i = 0; i < dataArr.Length; i++)
				{
					dataArr[i].Close();
				}
			}
		}
	}

	/// <summary>
	/// 场景物体动画部分数据标记
	/// </summary>
	public class SceneAnimDataPartBase
	{
		public eSceneAnimType animType { get; protected set; }

		public static eSceneAnimType GetAnimType(XmlElement xml)
		{
			int typeNum = 0;
			// A missing or non-numeric type becomes 0 and is cast to eSceneAnimType without a
			// range check.
			int.TryParse(xml.GetAttribute("type"), out typeNum);
			return (eSceneAnimType) typeNum;
		}

		public virtual void Close()
		{
		}

		/// <summary>
		/// Splits on ',' and fills x, y and z from the first three parts. For example, "1,2.5,3"
		/// gives (1, 2.5, 3). A part that does not parse is set to 0 by TryParse, and parts past
		/// the third are ignored.
		/// </summary>
		public LVector3 ParseVector3(string str)
		{
			var strArr = str.Split(',');
			LVector3 pos = new LVector3();
			if (strArr.Length > 0)
			{
				float.TryParse(strArr[0], out pos.x);
			}
			if (strArr.Length > 1)
			{
				float.TryParse(strArr[1], out pos.y);
			}
			if (strArr.Length > 2)
			{
				float.TryParse(strArr[2], out pos.z);
			}

			return pos;
		}

		public int ParseInt(string str)
		{
			int value = 0;
			int.TryParse(str, out value);
			return value;
		}
	}

	/// <summary>
	/// 物体动画部分数据：播放特效
	/// </summary>
	public class SADP_PlayEffect : SceneAnimDataPartBase
	{
		public string effID { get; private set; }
		public LVector3 pos { get; private set; }
		public string soundID { get; private set; }
		public LSEffect effectInstance;

		public SADP_PlayEffect(XmlElement xml)
		{
			animType = eSceneAnimType.PlayEffect;
			// The effect ID is read from the "condition" attribute, not from a separate ID
			// attribute.
			effID = xml.GetAttribute("condition");
			pos = ParseVector3(xml.GetAttribute("pos"));
			soundID = xml.GetAttribute("soundId");
		}

		public override void Close()
		{
			base.Close();
			// effectInstance is assigned from outside this class. When it is null, closing does
			// nothing.
			if (effectInstance != null)
			{
				effectInstance.DestroyImm();
			}
		}
	}

	/// <summary>
	/// 物体动画部分数据：关闭物体动画
	/// </summary>
	public class SADP_CloseAnim : SceneAnimDataPartBase
	{
		public int animID { get; private set; }

		public SADP_CloseAnim(XmlElement xml)
		{
			animType = eSceneAnimType.CloseAnim;
			// The ID of the animation to close also comes from "condition", and becomes 0 when it
			// is missing or invalid.
			animID = ParseInt(xml.GetAttribute("condition"));
		}
	}
}

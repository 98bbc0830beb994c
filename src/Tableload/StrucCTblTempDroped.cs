using System;
using System.IO;
using GameData;

namespace Tableload
{
    /// <summary>
    /// One row of the dropped-item template table. It has no text loader here; only the binary form
    /// is read and written.
    /// </summary>
    [System.Serializable]
    public class StrucCTblTempDroped
    {
        /// <summary>
        /// Flag fields such as FlyToSelf and ToGroundDissolve use 1 for yes and 0 for no; PrizeId 0
        /// means none.
        /// </summary>
        public int m_nTemplateID; //模板ID
        public string m_strName; //名称
        public string m_strDescription; //模板描述
        public string m_strDesc; //描述
        public string m_strKind; //掉落物边框ID
        public string m_strShadow; //阴影
        public string m_strShadowScale; //阴影大小
        public string m_strMainAssetID; //美术资源ID
        public string m_strHeadHPAssetID; //头顶血条ID
        public string m_strMainEffect; //出现特效
        public int m_nPickUpTip; //拾取提示
        public string m_strPickUpSound; //拾取音效
        public string m_strDropEffect; //掉落特效
        public string m_strUseEffect; //选定特效
        public string m_strPickUpEffect; //捡起特效
        public string m_strSoulID; //魂尾ID
        public string m_strArea; //场景缩放
        public int m_nExist; //存在时间
        public int m_nDirectUse; //直接使用
        public string m_strScale; //缩放
        public string m_strRotation; //旋转
        public int m_nPickUpArea; //拾取范围
        public int m_nUpspringCount; //弹起总数
        public int m_nGravity; //是否重力落地
        public string m_strDownSpeed; //下落速度
        public int m_nFlyToSelf; //是否朝自己 1是 0否
        public int m_nFlyDistance; //飞行距离
        public int m_nFlySpeed; //飞行速度
        public int m_nToGroundDissolve; //是否落地静置消失 1是 0否
        public string m_strRotateInfo; //朝某方向旋转
        public int m_nPrizeId; //奖杯流程id (0:无)
        
        /// <summary>
        /// Strings default to empty and ints to 0, and an int of 0 reads as "no" or "none" for the
        /// flag and id fields.
        /// </summary>
        public StrucCTblTempDroped()
        {
            m_nTemplateID = 0; //模板ID
            m_strName = ""; //名称
            m_strDescription = ""; //模板描述
            m_strDesc = ""; //描述
            m_strKind = ""; //掉落物边框ID
            m_strShadow = ""; //阴影
            m_strShadowScale = ""; //阴影大小
            m_strMainAssetID = ""; //美术资源ID
            m_strHeadHPAssetID = ""; //头顶血条ID
            m_strMainEffect = ""; //出现特效
            m_nPickUpTip = 0; //拾取提示
            m_strPickUpSound = ""; //拾取音效
            m_strDropEffect = ""; //掉落特效
            m_strUseEffect = ""; //选定特效
            m_strPickUpEffect = ""; //捡起特效
            m_strSoulID = ""; //魂尾ID
            m_strArea = ""; //场景缩放
            m_nExist = 0; //存在时间
            m_nDirectUse = 0; //直接使用
            m_strScale = ""; //缩放
            m_strRotation = ""; //旋转
            m_nPickUpArea = 0; //拾取范围
            m_nUpspringCount = 0; //弹起总数
            m_nGravity = 0; //是否重力落地
            m_strDownSpeed = ""; //下落速度
            m_nFlyToSelf = 0; //是否朝自己 1是 0否
            m_nFlyDistance = 0; //飞行距离
            m_nFlySpeed = 0; //飞行速度
            m_nToGroundDissolve = 0; //是否落地静置消失 1是 0否
            m_strRotateInfo = ""; //朝某方向旋转
            m_nPrizeId = 0; //奖杯流程id (0:无)
        }

        /// <summary>
        /// Field order and types must match Serialize exactly. Each int takes four bytes, so
        /// inserting a field anywhere shifts all later reads and breaks existing data.
        /// </summary>
        public void Deserialize(BinaryReader br)
        {
            m_nTemplateID = br.ReadInt32(); //模板ID
            m_strName = DataUtil.ReadString(br); //名称
            m_strDescription = DataUtil.ReadString(br); //模板描述
            m_strDesc = DataUtil.ReadString(br); //描述
            m_strKind = DataUtil.ReadString(br); //掉落物边框ID
            m_strShadow = DataUtil.ReadString(br); //阴影
            m_strShadowScale = DataUtil.ReadString(br); //阴影大小
            m_strMainAssetID = DataUtil.ReadString(br); //美术资源ID
            m_strHeadHPAssetID = DataUtil.ReadString(br); //头顶血条ID
            m_strMainEffect = DataUtil.ReadString(br); //出现特效
            m_nPickUpTip = br.ReadInt32(); //拾取提示
            m_strPickUpSound = DataUtil.ReadString(br); //拾取音效
            m_strDropEffect = DataUtil.ReadString(br); //掉落特效
            m_strUseEffect = DataUtil.ReadString(br); //选定特效
            m_strPickUpEffect = DataUtil.ReadString(br); //捡起特效
            m_strSoulID = DataUtil.ReadString(br); //魂尾ID
            m_strArea = DataUtil.ReadString(br); //场景缩放
            m_nExist = br.ReadInt32(); //存在时间
            m_nDirectUse = br.ReadInt32(); //直接使用
            m_strScale = DataUtil.ReadString(br); //缩放
            m_strRotation = DataUtil.ReadString(br); //旋转
            m_nPickUpArea = br.ReadInt32(); //拾取范围
            m_nUpspringCount = br.ReadInt32(); //弹起总数
            m_nGravity = br.ReadInt32(); //是否重力落地
            m_strDownSpeed = DataUtil.ReadString(br); //下落速度
            m_nFlyToSelf = br.ReadInt32(); //是否朝自己 1是 0否
            m_nFlyDistance = br.ReadInt32(); //飞行距离
            m_nFlySpeed = br.ReadInt32(); //飞行速度
            m_nToGroundDissolve = br.ReadInt32(); //是否落地静置消失 1是 0否
            m_strRotateInfo = DataUtil.ReadString(br); //朝某方向旋转
            m_nPrizeId = br.ReadInt32(); //奖杯流程id (0:无)
        }

        /// <summary>
        /// Mirror of Deserialize. Data written before a layout change cannot be read back after it.
        /// </summary>
        public void Serialize(BinaryWriter bw)
        {
            bw.Write(m_nTemplateID); //模板ID
            DataUtil.Write(bw, m_strName); //名称
            DataUtil.Write(bw, m_strDescription); //模板描述
            DataUtil.Write(bw, m_strDesc); //描述
            DataUtil.Write(bw, m_strKind); //掉落物边框ID
            DataUtil.Write(bw, m_strShadow); //阴影
            DataUtil.Write(bw, m_strShadowScale); //阴影大小
            DataUtil.Write(bw, m_strMainAssetID); //美术资源ID
            DataUtil.Write(bw, m_strHeadHPAssetID); //头顶血条ID
            DataUtil.Write(bw, m_strMainEffect); //出现特效
            bw.Write(m_nPickUpTip); //拾取提示
            DataUtil.Write(bw, m_strPickUpSound); //拾取音效
            DataUtil.Write(bw, m_strDropEffect); //掉落特效
            DataUtil.Write(bw, m_strUseEffect); //选定特效
            DataUtil.Write(bw, m_strPickUpEffect); //捡起特效
            DataUtil.Write(bw, m_strSoulID); //魂尾ID
            DataUtil.Write(bw, m_strArea); //场景缩放
            bw.Write(m_nExist); //存在时间
            bw.Write(m_nDirectUse); //直接使用
            DataUtil.Write(bw, m_strScale); //缩放
            DataUtil.Write(bw, m_strRotation); //旋转
            bw.Write(m_nPickUpArea); //拾取范围
            bw.Write(m_nUpspringCount); //弹起总数
            bw.Write(m_nGravity); //是否重力落地
            DataUtil.Write(bw, m_strDownSpeed); //下落速度
            bw.Write(m_nFlyToSelf); //是否朝自己 1是 0否
            bw.Write(m_nFlyDistance); //飞行距离
            bw.Write(m_nFlySpeed); //飞行速度
            bw.Write(m_nToGroundDissolve); //是否落地静置消失 1是 0否
            DataUtil.Write(bw, m_strRotateInfo); //朝某方向旋转
            bw.Write(m_nPrizeId); //奖杯流程id (0:无)
        }
    }
}

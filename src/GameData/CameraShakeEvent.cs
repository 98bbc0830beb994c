/*
 * Describes a camera shake as acting event data: duration, recovery time, frequency and per-axis
 * intensity. These are serialized after the base ActingEventData fields in a fixed order.
 */
using System.IO;
using System.Security.Cryptography;
using GFramework;

namespace GameData
{
	/// <summary>
	/// auto generated
	/// </summary>
    public class CameraShakeEvent : ActingEventData
    {
        [PartialSection("Serialize")]
        public float fDuration = 0;
        //幅度恢复时间
        [PartialSection("Serialize")]
        public float fDebilityDuration = 0;
        //频率
        [PartialSection("Serialize")]
        public float fFrequency = 0;

        /// <summary>
        /// The backing fields are what get serialized; the public properties below wrap them.
        /// </summary>
        [PartialSection("Serialize")]
        private float _fIntensityX = 0;
        [PartialSection("Serialize")]
        private float _fIntensityY = 0;
        [PartialSection("Serialize")]
        private float _fIntensityZ = 0;

        public float fIntensityX
        {
            get { return _fIntensityX; }
            // The setters cap intensity at 0.5, so setting 0.8 stores 0.5. Values below 0.5,
            // including negative ones, are stored as given.
            set { _fIntensityX = value; if (_fIntensityX > 0.5f) _fIntensityX = 0.5f; }
        }
        public float fIntensityY
        {
            get { return _fIntensityY; }
            set { _fIntensityY = value; if (_fIntensityY > 0.5f) _fIntensityY = 0.5f; }
        }
        public float fIntensityZ
        {
            get { return _fIntensityZ; }
            set { _fIntensityZ = value; if (_fIntensityZ > 0.5f) _fIntensityZ = 0.5f; }
        }

        public override void Serialize(BinaryWriter bw)
        {
            base.Serialize(bw);
        bw.Write(fDuration);
        bw.Write(fDebilityDuration);
        bw.Write(fFrequency);
        bw.Write(_fIntensityX);
        bw.Write(_fIntensityY);
        bw.Write(_fIntensityZ);
        }

        public override void Deserialize(BinaryReader br)
        {
            base.Deserialize(br);
            fDuration = br.ReadSingle();
            fDebilityDuration = br.ReadSingle();
            fFrequency = br.ReadSingle();
            // Deserialize assigns the backing fields directly and bypasses the setters, so a
            // stored intensity above 0.5 loads without the cap.
            _fIntensityX = br.ReadSingle();
            _fIntensityY = br.ReadSingle();
            _fIntensityZ = br.ReadSingle();
            Deserialize_End();
        }
    }
}

/*
 * Reads one camera box's position, rotation, scale and two axis vectors from a binary stream; the
 * constructor does not read boxName.
 */
using System;

namespace GameData
{
    // 摄像机机关信息
    public class LSBoxData
    {
        public string boxName;
        public LSVector position;
        public LSVector rotation;
        public LSVector realScale;
        public LSVector _xAxis;
        public LSVector _yAxis;

        public LSBoxData(System.IO.BinaryReader reader)
        {
            // The read order must match the stream: three Int32-encoded vectors, then two
            // Int16-encoded axes.
            position = LSVector.Parse(reader, System.TypeCode.Int32);
            rotation = LSVector.Parse(reader, System.TypeCode.Int32);
            realScale = LSVector.Parse(reader, System.TypeCode.Int32);
            _xAxis = LSVector.Parse(reader, System.TypeCode.Int16);
            _yAxis = LSVector.Parse(reader, System.TypeCode.Int16);
        }
    }
}

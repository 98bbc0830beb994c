namespace GameData
{
    /// <summary>
    /// One key frame of a collision box: the frame it applies from and the box's placement then
    /// (the same values LSBoxData reads).
    /// </summary>
    public class KeyFrame
    {
        public int frameIndex;
        public LSVector rotation;
        public LSVector _center;
        public LSVector _realScale;
        public LSVector _extents;
        public LSVector _xAxis;
        public LSVector _yAxis;
    }
}

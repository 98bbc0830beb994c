namespace GameData
{
    /// <summary>
    /// A UI position of a guide step (x;y;z in the table).
    /// </summary>
    public struct MyVector3
    {
        public float x;
        public float y;
        public float z;

        public MyVector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static MyVector3 zero
        {
            get { return new MyVector3(0, 0, 0); }
        }
    }
}

namespace GameData
{
    /// <summary>
    /// A collision box of the lock-step scene (the collision view registers and shows it). Its
    /// snapshot copy goes through Overwrite like every record's.
    /// </summary>
    public class LSBox : DataStructure
    {
        public virtual void Overwrite(LSBox other)
        {
            if (HasOverwrite(this))
                return;
            Overwrite_Custom(other);
        }
    }
}

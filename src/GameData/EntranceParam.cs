namespace GameData
{
    /// <summary>
    /// An entrance's parameters; its snapshot copy goes through Overwrite like every record's.
    /// </summary>
    public class EntranceParam : DataStructure
    {
        public virtual void Overwrite(EntranceParam other)
        {
            if (HasOverwrite(this))
                return;
            Overwrite_Custom(other);
        }
    }
}

using System;

namespace GameData
{
    /// <summary>
    /// Marks a field as part of the named generated section (always "Serialize": the fields the
    /// record's Serialize/Deserialize and Overwrite carry).
    /// </summary>
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property, AllowMultiple = true)]
    public class PartialSectionAttribute : Attribute
    {
        public string section;

        public PartialSectionAttribute(string section)
        {
            this.section = section;
        }
    }

    /// <summary>
    /// Marks a field the code generator of the records' C# (Serialize, Deserialize, Overwrite) takes in.
    /// </summary>
    [AttributeUsage(AttributeTargets.All)]
    public class GeneratorCSClassAttribute : Attribute
    {
    }

    /// <summary>
    /// Marks a field the record serializes (the older spelling of PartialSection("Serialize")).
    /// </summary>
    [AttributeUsage(AttributeTargets.All)]
    public class SerializeAttribute : Attribute
    {
    }
}

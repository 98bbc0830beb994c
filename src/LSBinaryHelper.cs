/*
 * Writes LSVector and LSVector2 as consecutive 32-bit integers and reads them back, so a reader
 * must take fields in the same x, y, z order the writer used.
 */
using System;
using System.IO;

public class LSBinaryHelper
{
    //辅助类，写LSVector
    public static void Write(BinaryWriter writer, LSVector v)
    {   
        // Casting to Int32 fixes each component at 4 bytes, so one LSVector takes 12 bytes.
        writer.Write((Int32)v.x);
        writer.Write((Int32)v.y);
        writer.Write((Int32)v.z);
    }

    public static LSVector ReadLSVector(BinaryReader reader)
    {
        LSVector t;
        t.x = reader.ReadInt32();
        t.y = reader.ReadInt32();
        t.z = reader.ReadInt32();

        return t;
    }


	public static void WriteLSVector2(BinaryWriter writer, LSVector2 v)
	{   
		writer.Write((Int32)v.x);
		writer.Write((Int32)v.y);
	}
	
	public static LSVector2 ReadLSVector2(BinaryReader reader)
	{
		LSVector2 t;
		t.x = reader.ReadInt32();
		t.y = reader.ReadInt32();

		return t;
	}
}

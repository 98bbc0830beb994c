using System;
using System.IO;
using ProtoBuf.Meta;

namespace net
{
	/// <summary>
	/// Serializes packets and messages with protobuf-net's default model. Deserialize merges into the
	/// value it is given, so callers keep their own instance.
	/// </summary>
	public class SocketSerializer
	{
		public void Serialize(Stream dest, object value)
		{
			// A heartbeat has no message: it goes out with an empty body.
			if (value == null) return;
			RuntimeTypeModel.Default.Serialize(dest, value);
		}

		public object Deserialize(Stream source, object value, Type type)
		{
			return RuntimeTypeModel.Default.Deserialize(source, value, type);
		}
	}
}

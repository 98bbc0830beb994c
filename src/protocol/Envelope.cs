using System;
using ProtoBuf;

namespace protocol
{
	/// <summary>
	/// What a Packet carries in its serialized body.
	/// </summary>
	public enum PacketType
	{
		Request,
		Response,
		Error,
		Heartbeat,
		Shutdown
	}

	/// <summary>
	/// The envelope every frame holds after its length and serial header.
	/// </summary>
	[ProtoContract]
	public class Packet : IExtensible
	{
		[ProtoMember(1)]
		public uint identity;

		[ProtoMember(2)]
		public PacketType type;

		[ProtoMember(3)]
		public uint version;

		[ProtoMember(4)]
		public uint serial;

		[ProtoMember(5)]
		public byte[] serialized;

		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}

	/// <summary>
	/// A call of one method of one service; request holds the method's serialized request message.
	/// </summary>
	[ProtoContract]
	public class Request : IExtensible
	{
		[ProtoMember(1)]
		public uint service;

		[ProtoMember(2)]
		public uint method;

		[ProtoMember(3)]
		public byte[] request;

		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}

	/// <summary>
	/// The reply to a Request; response holds the method's serialized response message.
	/// </summary>
	[ProtoContract]
	public class Response : IExtensible
	{
		[ProtoMember(1)]
		public byte[] response;

		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}

	/// <summary>
	/// A failed call (or a shutdown notice): an error code and its text.
	/// </summary>
	[ProtoContract]
	public class Error : IExtensible
	{
		[ProtoMember(1)]
		public int code;

		[ProtoMember(2)]
		public string info;

		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}

	/// <summary>
	/// The empty message of methods that return nothing.
	/// </summary>
	[ProtoContract]
	public class Void : IExtensible
	{
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}

	/// <summary>
	/// The message EchoService sends and echoes back.
	/// </summary>
	[ProtoContract]
	public class Content : IExtensible
	{
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}

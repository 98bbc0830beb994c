/*
 * Declares one generic call that sends a protobuf request to a service method chosen by two
 * indices.
 */
using System;
using ProtoBuf;

namespace protocol
{
	public interface IRpcChannel
	{
		void CallMethod<T>(uint service_index, uint method_index, IRpcController controller, T request, IExtensible response, Action<IExtensible> done) where T : IExtensible;
	}
}

/*
 * The base class for served services. Its defaults do nothing and return null prototypes, and
 * service_index is its key in the repository.
 */
using System;
using ProtoBuf;

namespace protocol
{
	public class IService
	{
		public virtual void CallMethod(uint method_index, IRpcController controller, IExtensible request, Action<IExtensible> done)
		{
		}

		public virtual IExtensible GetRequestPrototype(uint method_index)
		{
			return null;
		}

		public virtual IExtensible GetResponsePrototype(uint method_index)
		{
			return null;
		}

		public uint service_index;
	}
}

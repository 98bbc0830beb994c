/*
 * A registry of services keyed by their service_index, used to route incoming requests.
 */
using System.Collections.Generic;
using protocol;

namespace net
{
	public class ServiceRepository
	{
		private int getServiceIndex(IService service)
		{
			return (int)service.service_index;
		}

		public IService getServiceByIndex(int index)
		{
			if (!this.m_dictService.ContainsKey(index))
			{
				return null;
			}
			return this.m_dictService[index];
		}

		public bool hasService(IService service)
		{
			return this.m_dictService.ContainsKey(this.getServiceIndex(service));
		}

		/// <summary>
		/// Refuses a second service with the same index and returns false.
		/// </summary>
		public bool registerService(IService service)
		{
			if (this.hasService(service))
			{
				return false;
			}
			this.m_dictService.Add(this.getServiceIndex(service), service);
			return true;
		}

		/// <summary>
		/// Removal goes by index, so passing another instance with the same index removes the
		/// registered one.
		/// </summary>
		public bool unregisterService(IService service)
		{
			if (!this.hasService(service))
			{
				return false;
			}
			this.m_dictService.Remove(this.getServiceIndex(service));
			return true;
		}

		public uint getServiceCount()
		{
			return (uint)this.m_dictService.Count;
		}

		private Dictionary<int, IService> m_dictService = new Dictionary<int, IService>();
	}
}

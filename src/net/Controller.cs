using ProtoBuf;
using protocol;

namespace net
{
	/// <summary>
	/// Carries the callback that receives replies and errors, and the identity of the current
	/// incoming request.
	/// </summary>
	public class Controller : IRpcController
	{
		public uint identity { get; set; }

		public Controller.MessageCBDelegate MessageCB { get; set; }

		/// <summary>
		/// Exactly one of response and error is set. Incoming errors pass response as null.
		/// </summary>
		public delegate void MessageCBDelegate(IExtensible request, IExtensible response, IExtensible error);
	}
}

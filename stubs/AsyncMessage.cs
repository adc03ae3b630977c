// Stand-in for the outside library's queue message and its message types: only the members the
// send-test window sets.
namespace Kingdee.BOS.Core.Enums
{
	public static class BOSEnums
	{
		public enum Enu_MqMsgType
		{
			Workflow,
			CloudUserVisitStat
		}
	}
}

namespace Kingdee.BOS.Core.Schedules
{
	using Kingdee.BOS.Core.Enums;

	public class AsyncMessage
	{
		public string ServiceType { get; set; }

		public Context Context { get; set; }

		public BOSEnums.Enu_MqMsgType MqMsgType { get; set; }

		public string NewDataInfo { get; set; }
	}
}

// Stand-in for the outside library's context: only the members the send-test window sets.
namespace Kingdee.BOS
{
	public class Context
	{
		public long UserId { get; set; }

		public string DBId { get; set; }
	}
}

// Stand-in for the outside library's message-queue send clients. The queue server can't be had
// here, so a client delivers each message as one JSON file into queue/<MqMsgType>/ beside the
// running program; its "connection" is a communicator id taken from a process-wide counter.
using System;
using System.IO;
using System.Threading;
using Kingdee.BOS.Core.Schedules;
using Newtonsoft.Json;

namespace Kingdee.BOS.CloudQueue
{
	public interface IMessageSendClient<T>
	{
		void SendMessage(T message);

		void DisConnect();
	}
}

namespace Kingdee.BOS.CloudQueue.Client
{
	public class MessageSendClient : IMessageSendClient<AsyncMessage>
	{
		private static long lastCommunicatorId;

		private readonly object connectLock = new object();

		private long communicatorId;

		public long GetCommunicatorId()
		{
			lock (connectLock)
			{
				return communicatorId;
			}
		}

		public void SendMessage(AsyncMessage message)
		{
			lock (connectLock)
			{
				if (communicatorId == 0)
				{
					communicatorId = Interlocked.Increment(ref lastCommunicatorId);
				}
			}
			string folder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "queue", message.MqMsgType.ToString());
			Directory.CreateDirectory(folder);
			File.WriteAllText(Path.Combine(folder, Guid.NewGuid().ToString("N") + ".json"), JsonConvert.SerializeObject(message));
		}

		public void DisConnect()
		{
			lock (connectLock)
			{
				communicatorId = 0L;
			}
		}
	}

	public class WorkflowMQSendClient : MessageSendClient
	{
	}

	public static class MessageClientFactory
	{
		// Static initializers run once, before first use, even when many threads ask at once.
		private static readonly WorkflowMQSendClient workflowClient = new WorkflowMQSendClient();

		private static readonly MessageSendClient messageClient = new MessageSendClient();

		public static WorkflowMQSendClient GetSingleWorkflowMsgSendClient()
		{
			return workflowClient;
		}

		public static MessageSendClient GetMessageSendClient()
		{
			return messageClient;
		}
	}
}

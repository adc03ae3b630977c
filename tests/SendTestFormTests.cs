/*
 * These xUnit tests drive the send-test window the way a user would and then check what came out.
 * They find controls by name, set values, click toolstrip buttons and pump the message loop.
 * Results are read from the log pane's text and from the JSON files the send client writes under
 * queue/<message type>/. Every test shares that folder and the factory's static clients, so tests
 * run one at a time. Each test also starts with the folder deleted.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using Kingdee.BOS.CloudQueue.Client;
using Kingdee.BOS.Core.Enums;
using Kingdee.BOS.Core.Schedules;
using MDS.Test;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace MDS.Tests
{
	public class SendTestFormTests : IDisposable
	{
		/// <summary>
		/// This is the same root the send client writes under: the program's base directory plus
		/// queue.
		/// </summary>
		private static readonly string QueueFolder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "queue");

		private readonly SendTestForm form = new SendTestForm();

		/// <summary>
		/// xUnit builds a new instance for each test, so removing the folder here keeps file counts
		/// and folder-absence checks free of earlier tests' output.
		/// </summary>
		public SendTestFormTests()
		{
			if (Directory.Exists(QueueFolder))
			{
				Directory.Delete(QueueFolder, true);
			}
			form.Show();
		}

		public void Dispose()
		{
			form.Dispose();
		}

		private T Find<T>(string name) where T : Control
		{
			// Searches nested controls too and takes the first match. A name that isn't found
			// throws IndexOutOfRangeException, because the result array is empty.
			return (T)form.Controls.Find(name, true)[0];
		}

		private ToolStripItem Button(string name)
		{
			// Toolstrip buttons are not Controls, so they are looked up by name in the tsMain
			// strip's Items.
			return Find<ToolStrip>("tsMain").Items[name];
		}

		private string Log => Find<RichTextBox>("txtLog").Text;

		private string[] QueueFiles(string msgType)
		{
			string folder = Path.Combine(QueueFolder, msgType);
			// A missing folder counts as zero files, since the client only creates it on its first
			// send of that type.
			return Directory.Exists(folder) ? Directory.GetFiles(folder) : new string[0];
		}

		// Pumps the form's messages (its 3-second log timer among them) until done() holds.
		private static void PumpUntil(Func<bool> done, int seconds = 30)
		{
			Stopwatch watch = Stopwatch.StartNew();
			while (!done())
			{
				// Fails the test once the limit passes instead of looping forever. The limit is 30
				// seconds by default.
				Assert.True(watch.Elapsed.TotalSeconds < seconds, "timed out");
				Application.DoEvents();
				Thread.Sleep(20);
			}
		}

		// One thread so that the counts are exact; starts the run and pumps until it is over.
		private void RunToEnd(int maxSendCount)
		{
			Find<NumericUpDown>("numMaxThreadCount").Value = 1;
			Find<NumericUpDown>("numMaxSendCount").Value = maxSendCount;
			Button("btnStart").PerformClick();
			// Start stays disabled while a run is active. Seeing it enabled again after the end
			// line shows the form reset both buttons.
			Assert.False(Button("btnStart").Enabled);
			PumpUntil(() => Log.Contains("测试结束"));
			Assert.True(Button("btnStart").Enabled);
			Assert.False(Button("btnStop").Enabled);
		}

		[Fact]
		public void OpensWithBothAppNamesAndTheFirstSelected()
		{
			ComboBox appNames = Find<ComboBox>("cbbSendAppNameList");
			Assert.Equal("发送测试", form.Text);
			Assert.Equal(new[] { "K3Cloud_Workflow_Send_App", "K3Cloud_Message_Send_App" }, appNames.Items.Cast<string>());
			Assert.Equal(0, appNames.SelectedIndex);
		}

		[Fact]
		public void SendsWorkflowMessagesBuiltFromTheSettings()
		{
			Find<TextBox>("txtMsgServiceType").Text = "Some.Service,Some.Assembly";
			Find<NumericUpDown>("numMsgRunTimeSpan").Value = 250;
			Find<TextBox>("txtMsgBody").Text = "{\"a\":1,\"Text\":\"x\"}";
			RunToEnd(3);
			string[] files = QueueFiles("Workflow");
			Assert.Equal(3, files.Length);
			foreach (string file in files)
			{
				AsyncMessage message = JsonConvert.DeserializeObject<AsyncMessage>(File.ReadAllText(file));
				Assert.Equal("Some.Service,Some.Assembly", message.ServiceType);
				// Neither id is set by this test, so the form fills in these fixed values.
				Assert.Equal(16394L, message.Context.UserId);
				Assert.Equal("999999999", message.Context.DBId);
				Assert.Equal(BOSEnums.Enu_MqMsgType.Workflow, message.MqMsgType);
				JObject data = JObject.Parse(message.NewDataInfo);
				Assert.Equal(1, (int)data["a"]);
				// The body's Text value "x" is replaced, while other keys such as a pass through
				// unchanged. RunTimeSpan is added from the 250 in the numeric box.
				Assert.Equal("this is a test message.", (string)data["Text"]);
				Assert.Equal(250, (int)data["RunTimeSpan"]);
			}
			Assert.EndsWith("测试结束，消息发送次数：3，消息发送成功数：3...", Log);
		}

		[Fact]
		public void MessageAppSendsCloudUserVisitStatMessages()
		{
			Find<ComboBox>("cbbSendAppNameList").SelectedIndex = 1;
			RunToEnd(2);
			Assert.Equal(2, QueueFiles("CloudUserVisitStat").Length);
			// The second app name sends only the CloudUserVisitStat type, so no Workflow folder
			// appears.
			Assert.Empty(QueueFiles("Workflow"));
		}

		[Fact]
		public void SingletonClientKeepsOneConnectionUntilTheWindowCloses()
		{
			// Collects every communicator id written to the log, one per send.
			Func<long[]> communicatorIds = () => Regex.Matches(Log, @"通讯识别号\[(\d+)\]").Cast<Match>().Select(m => long.Parse(m.Groups[1].Value)).ToArray();
			Find<CheckBox>("cbbClientSingleton").Checked = true;
			RunToEnd(3);
			long[] singletonIds = communicatorIds();
			Assert.Equal(3, singletonIds.Length);
			Assert.Single(singletonIds.Distinct());
			Assert.NotEqual(0L, singletonIds[0]);
			// With the singleton option, all three sends share one nonzero id, and it is the one
			// the factory's shared workflow client holds.
			Assert.Equal(singletonIds[0], MessageClientFactory.GetSingleWorkflowMsgSendClient().GetCommunicatorId());

			Button("btnClearLog").PerformClick();
			Find<CheckBox>("cbbClientSingleton").Checked = false;
			RunToEnd(3);
			// Without it, each of the three sends gets its own id.
			Assert.Equal(3, communicatorIds().Distinct().Count());

			form.Close();
			// Closing the window disconnects the shared client, which resets its id to zero.
			Assert.Equal(0L, MessageClientFactory.GetSingleWorkflowMsgSendClient().GetCommunicatorId());
		}

		[Fact]
		public void StopsAtTheMessageCountLimit()
		{
			Find<NumericUpDown>("numMaxSendMsgCount").Value = 2;
			RunToEnd(10);
			// The message-count limit of 2 ends the run before the 10 sends it allows.
			Assert.Equal(2, QueueFiles("Workflow").Length);
			Assert.EndsWith("测试结束，消息发送次数：2，消息发送成功数：2...", Log);
		}

		[Fact]
		public void StopEndsALongRun()
		{
			Find<NumericUpDown>("numMaxThreadCount").Value = 2;
			Find<NumericUpDown>("numMaxSendCount").Value = 999999999;
			Button("btnStart").PerformClick();
			PumpUntil(() => QueueFiles("Workflow").Length > 0);
			Button("btnStop").PerformClick();
			Assert.True(Button("btnStart").Enabled);
			// Each of the two threads logs its own exit line after Stop.
			PumpUntil(() => Regex.Matches(Log, "测试线程已退出").Count == 2);
			Assert.Contains("测试结束", Log);
		}

		[Fact]
		public void ClearLogEmptiesTheLogPane()
		{
			RunToEnd(1);
			Button("btnClearLog").PerformClick();
			Assert.Equal("", Log);
		}

		[Theory]
		[InlineData(true)]
		[InlineData(false)]
		public void ClosingDuringARunStopsItAndDisconnectsTheClients(bool byExitButton)
		{
			Find<CheckBox>("cbbClientSingleton").Checked = true;
			Find<NumericUpDown>("numMaxSendCount").Value = 999999999;
			Button("btnStart").PerformClick();
			PumpUntil(() => QueueFiles("Workflow").Length > 0);
			if (byExitButton)
			{
				Button("btnClose").PerformClick();
			}
			else
			{
				// As the window's own close button does.
				form.Close();
			}
			Assert.True(form.IsDisposed);
			Thread.Sleep(500);
			int sent = QueueFiles("Workflow").Length;
			Thread.Sleep(500);
			// Two counts taken half a second apart must match, so no sending thread keeps writing
			// after the window is gone.
			Assert.Equal(sent, QueueFiles("Workflow").Length);
			Assert.Equal(0L, MessageClientFactory.GetSingleWorkflowMsgSendClient().GetCommunicatorId());
		}

		[Fact]
		public void BlankServiceTypeOrAppNameStartsNothing()
		{
			Find<TextBox>("txtMsgServiceType").Text = " ";
			Button("btnStart").PerformClick();
			Assert.True(Button("btnStart").Enabled);

			Find<TextBox>("txtMsgServiceType").Text = "Some.Service";
			Find<ComboBox>("cbbSendAppNameList").SelectedIndex = -1;
			Button("btnStart").PerformClick();
			Assert.True(Button("btnStart").Enabled);

			Stopwatch watch = Stopwatch.StartNew();
			// Waits longer than the 3-second log timer, so any start line the form had queued
			// would have reached the pane by now.
			PumpUntil(() => watch.Elapsed.TotalSeconds > 3.5);
			Assert.DoesNotContain("测试开始", Log);
			Assert.False(Directory.Exists(QueueFolder));
		}

		[Fact]
		public void BadJsonBodyLogsEachSendAsFailed()
		{
			Find<TextBox>("txtMsgBody").Text = "{bad";
			RunToEnd(2);
			Assert.Equal(2, Regex.Matches(Log, "发送失败，异常信息：").Count);
			Assert.EndsWith("测试结束，消息发送次数：2，消息发送成功数：0...", Log);
			// Failed sends write no files, so the folder is never created.
			Assert.False(Directory.Exists(QueueFolder));
		}
	}
}

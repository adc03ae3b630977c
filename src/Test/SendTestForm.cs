/*
 * A WinForms tool that load-tests message sending. It starts a chosen number of worker threads,
 * and each one repeatedly builds an AsyncMessage and sends it through a workflow client or a plain
 * message send client, while counting attempts and successful sends. Workers never touch controls:
 * they add timestamped lines to a shared list under a lock. A 3-second timer moves those lines
 * into the log box on the UI thread and clicks Stop once every worker has ended. Clients that are
 * not disconnected after sending are collected so that closing the form can disconnect them.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Kingdee.BOS;
using Kingdee.BOS.CloudQueue;
using Kingdee.BOS.CloudQueue.Client;
using Kingdee.BOS.Core.Enums;
using Kingdee.BOS.Core.Schedules;
using Kingdee.BOS.JSON;
using Kingdee.BOS.Util;
using log4net;
using Newtonsoft.Json;

namespace MDS.Test
{
	public class SendTestForm : Form
	{
		/// <summary>
		/// Receives full exception details for failed sends, while the on-screen log gets a
		/// serialized copy.
		/// </summary>
		private static readonly ILog Logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

		/// <summary>
		/// Pending log lines shared by the worker threads and the timer; every access is under
		/// lock(logs), and each timer tick empties it.
		/// </summary>
		private readonly List<string> logs = new List<string>(1000000);

		private const string K3Cloud_Workflow_Send_App = "K3Cloud_Workflow_Send_App";

		private const string K3Cloud_Message_Send_App = "K3Cloud_Message_Send_App";

		private readonly List<Thread> threadList = new List<Thread>();

		/// <summary>
		/// Loaded into the combo box; the first entry is the workflow app, and any other selected
		/// name gets the plain message client and message type.
		/// </summary>
		private string[] sendAppNames = new string[] { K3Cloud_Workflow_Send_App, K3Cloud_Message_Send_App };

		/// <summary>
		/// Clients kept after sending; the list also serves as the lock that pairs additions with
		/// the isClosed check.
		/// </summary>
		private List<IMessageSendClient<AsyncMessage>> clientLists = new List<IMessageSendClient<AsyncMessage>>();

		/// <summary>
		/// Worker loops run while this is true; a thread notices the change only after its current
		/// send and sleep.
		/// </summary>
		private bool isTesting;

		private bool isClosed;

		/// <summary>
		/// Send attempts across all threads, kept at or below maxSendCount by RunTest.
		/// </summary>
		private int totalSendCounter;

		/// <summary>
		/// Sends that returned without throwing, counted after SendMessage returns.
		/// </summary>
		private int totalSendMsgCounter;

		/// <summary>
		/// This field and the ones below it through msgBody are snapshots filled by CheckParameter,
		/// so edits made on the form during a run do not reach the threads.
		/// </summary>
		private string sendAppName;

		private int maxThreadCount;

		private int maxSendCount;

		private int maxSendMsgCount;

		private bool clientSingleton;

		private bool disposeAfterSend;

		private string msgServiceType;

		private int msgRunTimeSpan;

		private string msgBody;

		private System.ComponentModel.IContainer components;

		private ToolStrip tsMain;

		private ToolStripButton btnStart;

		private ToolStripButton btnStop;

		private ToolStripButton btnClose;

		private SplitContainer spMain;

		private Panel pnLeft;

		private Label label1;

		private ComboBox cbbSendAppNameList;

		private Panel pnRight;

		private NumericUpDown numMaxThreadCount;

		private Label label3;

		private System.Windows.Forms.Timer tmLog;

		private NumericUpDown numMaxSendMsgCount;

		private Label label2;

		private NumericUpDown numMsgRunTimeSpan;

		private Label label4;

		private GroupBox gbTestSet;

		private Label label5;

		private TextBox txtMsgServiceType;

		private GroupBox gbLog;

		private RichTextBox txtLog;

		private GroupBox gbMsg;

		private GroupBox gbSendApp;

		private Label label6;

		private TextBox txtMsgBody;

		private CheckBox cbbClientSingleton;

		private CheckBox cbbDisposeAfterSend;

		private Label label7;

		private NumericUpDown numMaxSendCount;

		private ToolStripButton btnClearLog;

		public SendTestForm()
		{
			InitializeComponent();
		}

		private void SendTestForm_Load(object sender, EventArgs e)
		{
			cbbSendAppNameList.Items.AddRange(sendAppNames);
			cbbSendAppNameList.SelectedIndex = 0;
		}

		private void SendTestForm_FormClosed(object sender, FormClosedEventArgs e)
		{
			// Workers stop, and once isClosed is set none adds to clientLists again, so it is safe
			// to go through. Disconnect errors are ignored so one failing client does not stop the
			// rest from being closed.
			isTesting = false;
			lock (clientLists)
			{
				isClosed = true;
			}
			if (clientLists.Count > 0)
			{
				foreach (IMessageSendClient<AsyncMessage> client in clientLists)
				{
					try
					{
						client.DisConnect();
					}
					catch
					{
					}
				}
			}
		}

		private void btnStart_Click(object sender, EventArgs e)
		{
			Start();
		}

		private void btnStop_Click(object sender, EventArgs e)
		{
			Stop();
		}

		private void btnClearLog_Click(object sender, EventArgs e)
		{
			txtLog.Clear();
		}

		private void btnClose_Click(object sender, EventArgs e)
		{
			if (isTesting)
			{
				btnStop.PerformClick();
			}
			Close();
		}

		private void tmLog_Tick(object sender, EventArgs e)
		{
			// An empty threadList counts as all workers ended; the Enabled check stops this click
			// from repeating after the run is over.
			if (btnStop.Enabled && (threadList.Count == 0 || threadList.All(td => !td.IsAlive)))
			{
				btnStop.PerformClick();
			}
			string[] array;
			// Only the copied count is removed under the lock, so lines that threads add meanwhile
			// stay for the next tick; the slow text box work happens outside the lock.
			lock (logs)
			{
				array = logs.ToArray();
				if (array.Length == 0)
				{
					return;
				}
				logs.RemoveRange(0, array.Length);
			}
			string text = "\r\n" + string.Join("\r\n", array);
			// Past about a million characters, all earlier text is dropped rather than trimmed.
			if (txtLog.TextLength > 1000000)
			{
				txtLog.Clear();
			}
			txtLog.AppendText(text);
			txtLog.Select();
		}

		private void Start()
		{
			if (CheckParameter())
			{
				AddLog("测试开始...");
				// Counters are reset before any thread starts, because the threads compare them
				// against the limits.
				threadList.Clear();
				isTesting = true;
				totalSendCounter = 0;
				totalSendMsgCounter = 0;
				btnStart.Enabled = !isTesting;
				btnStop.Enabled = isTesting;
				StartTestThread();
			}
		}

		/// <summary>
		/// Returns false and focuses the first empty required field; the numeric boxes need no
		/// check because each has a minimum of 1.
		/// </summary>
		private bool CheckParameter()
		{
			sendAppName = cbbSendAppNameList.Text;
			if (string.IsNullOrWhiteSpace(sendAppName))
			{
				cbbSendAppNameList.Focus();
				return false;
			}
			maxThreadCount = Convert.ToInt32(numMaxThreadCount.Value);
			maxSendCount = Convert.ToInt32(numMaxSendCount.Value);
			maxSendMsgCount = Convert.ToInt32(numMaxSendMsgCount.Value);
			clientSingleton = cbbClientSingleton.Checked;
			disposeAfterSend = cbbDisposeAfterSend.Checked;
			msgServiceType = txtMsgServiceType.Text.Trim();
			if (string.IsNullOrWhiteSpace(msgServiceType))
			{
				txtMsgServiceType.Focus();
				return false;
			}
			msgRunTimeSpan = Convert.ToInt32(numMsgRunTimeSpan.Value);
			msgBody = txtMsgBody.Text.Trim();
			return true;
		}

		private void Stop()
		{
			// Threads are not joined here; each one exits on its own after it sees isTesting turn
			// false.
			threadList.Clear();
			isTesting = false;
			btnStart.Enabled = !isTesting;
			btnStop.Enabled = isTesting;
			AddLog(string.Format("测试结束，消息发送次数：{0}，消息发送成功数：{1}...", totalSendCounter, totalSendMsgCounter));
		}

		private void StartTestThread()
		{
			// Threads get logical ids starting at 1; for example, 10 threads get ids 1 to 10.
			for (int i = 0; i < maxThreadCount; i++)
			{
				Thread thread = new Thread(RunTest);
				thread.Start(i + 1);
				threadList.Add(thread);
			}
		}

		private void RunTest(object arg)
		{
			int threadId = Convert.ToInt32(arg);
			AddLog(threadId, "测试线程已启动...");
			// Per-thread message number, used only in log lines.
			int sendMsgCounter = 1;
			while (isTesting)
			{
				try
				{
					// The increment and the limit check are one atomic step, so the threads send
					// maxSendCount times in all; a thread past the limit takes its step back.
					if (Interlocked.Increment(ref totalSendCounter) > maxSendCount)
					{
						Interlocked.Decrement(ref totalSendCounter);
						break;
					}
					AddLog(threadId, $"第{totalSendCounter}次发送开始...");
					SendMessage(threadId, sendMsgCounter);
					sendMsgCounter++;
					// The thread whose increment reaches maxSendMsgCount leaves the loop; with a
					// limit of 3, the third successful send ends that thread.
					if (Interlocked.Increment(ref totalSendMsgCounter) >= maxSendMsgCount)
					{
						break;
					}
				}
				catch (Exception ex)
				{
					// A failed send is logged and the loop goes on; the attempt stays counted in
					// totalSendCounter, but sendMsgCounter does not advance, so the next message
					// reuses the same number.
					Logger.Error("SendMessageError", ex);
					AddLog(threadId, $"第{sendMsgCounter}条消息发送失败，异常信息：{ex.Message}\r\n异常堆栈：{JsonConvert.SerializeObject(ex)}\r\n");
				}
				Thread.Sleep(10);
			}
			AddLog(threadId, "测试线程已退出...");
		}

		private AsyncMessage CreateMessage()
		{
			AsyncMessage asyncMessage = new AsyncMessage();
			asyncMessage.ServiceType = msgServiceType;
			asyncMessage.Context = new Context
			{
				UserId = 16394L,
				DBId = "999999999"
			};
			// The workflow app name selects the Workflow type, and any other name selects
			// CloudUserVisitStat.
			asyncMessage.MqMsgType = sendAppName == K3Cloud_Workflow_Send_App ? BOSEnums.Enu_MqMsgType.Workflow : BOSEnums.Enu_MqMsgType.CloudUserVisitStat;
			// The body is parsed again for every message, and Text and RunTimeSpan overwrite keys
			// of the same name; invalid JSON throws here and is handled by RunTest as a failed
			// send.
			JSONObject jsonObject = (string.IsNullOrWhiteSpace(msgBody) ? new JSONObject() : JSONObject.Parse(msgBody));
			jsonObject.Put("Text", "this is a test message.");
			jsonObject.Put("RunTimeSpan", msgRunTimeSpan);
			asyncMessage.NewDataInfo = JsonConvert.SerializeObject(jsonObject);
			return asyncMessage;
		}

		private void SendMessage(int threadId, int sendMsgCounter)
		{
			AsyncMessage asyncMessage = CreateMessage();
			IMessageSendClient<AsyncMessage> messageSendClient;
			if (sendAppName == K3Cloud_Workflow_Send_App)
			{
				// In singleton mode the factory's instance is used, and otherwise a new client is
				// created on each call.
				messageSendClient = clientSingleton ? MessageClientFactory.GetSingleWorkflowMsgSendClient() : new WorkflowMQSendClient();
			}
			else
			{
				messageSendClient = clientSingleton ? MessageClientFactory.GetMessageSendClient() : new MessageSendClient();
			}
			AddLog(threadId, $"第{sendMsgCounter}条消息发送中...");
			try
			{
				messageSendClient.SendMessage(asyncMessage);
				// The +1 shows the count this send will reach, because RunTest increments
				// totalSendMsgCounter only after this method returns.
				AddLog(threadId, $"第{sendMsgCounter}条消息已发送，通讯识别号[{GetCommunicatorId(messageSendClient)}]，累计发送数量：{totalSendMsgCounter + 1}");
			}
			finally
			{
				// Clients that are kept, after a failed send too, are stored so FormClosed can
				// disconnect them, or disconnected here once it has run; with singleton clients the
				// same instance is added once per send, so the list can hold many duplicates.
				if (clientSingleton || !disposeAfterSend)
				{
					lock (clientLists)
					{
						if (isClosed)
						{
							messageSendClient.DisConnect();
						}
						else
						{
							clientLists.Add(messageSendClient);
						}
					}
				}
				else
				{
					// A client that is neither a singleton nor kept is disconnected right after
					// its send.
					messageSendClient.DisConnect();
				}
			}
		}

		private void AddLog(string log)
		{
			string item = string.Format("{0}:{1}", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), log);
			lock (logs)
			{
				logs.Add(item);
			}
		}

		private void AddLog(int threadId, string log)
		{
			// Shows both the logical id given at start and the managed thread id.
			string item = $"线程号[{threadId}({Thread.CurrentThread.ManagedThreadId})]:{DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")}:{log}";
			lock (logs)
			{
				logs.Add(item);
			}
		}

		private long GetCommunicatorId(IMessageSendClient<AsyncMessage> client)
		{
			// The method is looked up by name through reflection, so a client type without a
			// public GetCommunicatorId gives 0, and a value that cannot be converted also falls
			// back to 0.
			MethodInfo method = client.GetType().GetMethod("GetCommunicatorId", BindingFlags.Instance | BindingFlags.Public);
			if (method == null)
			{
				return 0L;
			}
			object value = method.Invoke(client, null);
			return ObjectUtils.Object2Int64(value, 0L);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Designer layout; tmLog is enabled from creation with a 3000 ms interval, and btnStop
		/// starts disabled until Start enables it.
		/// </summary>
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager componentResourceManager = new System.ComponentModel.ComponentResourceManager(typeof(MDS.Test.SendTestForm));
			this.tsMain = new System.Windows.Forms.ToolStrip();
			this.btnStart = new System.Windows.Forms.ToolStripButton();
			this.btnStop = new System.Windows.Forms.ToolStripButton();
			this.btnClearLog = new System.Windows.Forms.ToolStripButton();
			this.btnClose = new System.Windows.Forms.ToolStripButton();
			this.spMain = new System.Windows.Forms.SplitContainer();
			this.pnLeft = new System.Windows.Forms.Panel();
			this.gbTestSet = new System.Windows.Forms.GroupBox();
			this.gbMsg = new System.Windows.Forms.GroupBox();
			this.label6 = new System.Windows.Forms.Label();
			this.txtMsgBody = new System.Windows.Forms.TextBox();
			this.numMsgRunTimeSpan = new System.Windows.Forms.NumericUpDown();
			this.label5 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.txtMsgServiceType = new System.Windows.Forms.TextBox();
			this.gbSendApp = new System.Windows.Forms.GroupBox();
			this.label7 = new System.Windows.Forms.Label();
			this.numMaxSendCount = new System.Windows.Forms.NumericUpDown();
			this.cbbDisposeAfterSend = new System.Windows.Forms.CheckBox();
			this.cbbClientSingleton = new System.Windows.Forms.CheckBox();
			this.cbbSendAppNameList = new System.Windows.Forms.ComboBox();
			this.label1 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.numMaxThreadCount = new System.Windows.Forms.NumericUpDown();
			this.label2 = new System.Windows.Forms.Label();
			this.numMaxSendMsgCount = new System.Windows.Forms.NumericUpDown();
			this.pnRight = new System.Windows.Forms.Panel();
			this.gbLog = new System.Windows.Forms.GroupBox();
			this.txtLog = new System.Windows.Forms.RichTextBox();
			this.tmLog = new System.Windows.Forms.Timer(this.components);
			this.tsMain.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)this.spMain).BeginInit();
			this.spMain.Panel1.SuspendLayout();
			this.spMain.Panel2.SuspendLayout();
			this.spMain.SuspendLayout();
			this.pnLeft.SuspendLayout();
			this.gbTestSet.SuspendLayout();
			this.gbMsg.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)this.numMsgRunTimeSpan).BeginInit();
			this.gbSendApp.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)this.numMaxSendCount).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.numMaxThreadCount).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.numMaxSendMsgCount).BeginInit();
			this.pnRight.SuspendLayout();
			this.gbLog.SuspendLayout();
			base.SuspendLayout();
			this.tsMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.btnStart, this.btnStop, this.btnClearLog, this.btnClose });
			this.tsMain.Location = new System.Drawing.Point(0, 0);
			this.tsMain.Name = "tsMain";
			this.tsMain.Size = new System.Drawing.Size(1184, 25);
			this.tsMain.TabIndex = 0;
			this.tsMain.Text = "toolStrip1";
			this.btnStart.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.btnStart.Image = (System.Drawing.Image)componentResourceManager.GetObject("btnStart.Image");
			this.btnStart.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.btnStart.Name = "btnStart";
			this.btnStart.Size = new System.Drawing.Size(36, 22);
			this.btnStart.Text = "启动";
			this.btnStart.Click += new System.EventHandler(btnStart_Click);
			this.btnStop.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.btnStop.Enabled = false;
			this.btnStop.Image = (System.Drawing.Image)componentResourceManager.GetObject("btnStop.Image");
			this.btnStop.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.btnStop.Name = "btnStop";
			this.btnStop.Size = new System.Drawing.Size(36, 22);
			this.btnStop.Text = "停止";
			this.btnStop.Click += new System.EventHandler(btnStop_Click);
			this.btnClearLog.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.btnClearLog.Image = (System.Drawing.Image)componentResourceManager.GetObject("btnClearLog.Image");
			this.btnClearLog.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.btnClearLog.Name = "btnClearLog";
			this.btnClearLog.Size = new System.Drawing.Size(60, 22);
			this.btnClearLog.Text = "清空日志";
			this.btnClearLog.Click += new System.EventHandler(btnClearLog_Click);
			this.btnClose.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.btnClose.Image = (System.Drawing.Image)componentResourceManager.GetObject("btnClose.Image");
			this.btnClose.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new System.Drawing.Size(36, 22);
			this.btnClose.Text = "退出";
			this.btnClose.Click += new System.EventHandler(btnClose_Click);
			this.spMain.Dock = System.Windows.Forms.DockStyle.Fill;
			this.spMain.Location = new System.Drawing.Point(0, 25);
			this.spMain.Name = "spMain";
			this.spMain.Panel1.Controls.Add(this.pnLeft);
			this.spMain.Panel2.Controls.Add(this.pnRight);
			this.spMain.Size = new System.Drawing.Size(1184, 737);
			this.spMain.SplitterDistance = 400;
			this.spMain.TabIndex = 1;
			this.pnLeft.Controls.Add(this.gbTestSet);
			this.pnLeft.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnLeft.Location = new System.Drawing.Point(0, 0);
			this.pnLeft.Name = "pnLeft";
			this.pnLeft.Size = new System.Drawing.Size(400, 737);
			this.pnLeft.TabIndex = 2;
			this.gbTestSet.Controls.Add(this.gbMsg);
			this.gbTestSet.Controls.Add(this.gbSendApp);
			this.gbTestSet.Dock = System.Windows.Forms.DockStyle.Fill;
			this.gbTestSet.Location = new System.Drawing.Point(0, 0);
			this.gbTestSet.Name = "gbTestSet";
			this.gbTestSet.Size = new System.Drawing.Size(400, 737);
			this.gbTestSet.TabIndex = 14;
			this.gbTestSet.TabStop = false;
			this.gbTestSet.Text = "测试参数设置";
			this.gbMsg.Controls.Add(this.label6);
			this.gbMsg.Controls.Add(this.txtMsgBody);
			this.gbMsg.Controls.Add(this.numMsgRunTimeSpan);
			this.gbMsg.Controls.Add(this.label5);
			this.gbMsg.Controls.Add(this.label4);
			this.gbMsg.Controls.Add(this.txtMsgServiceType);
			this.gbMsg.Dock = System.Windows.Forms.DockStyle.Top;
			this.gbMsg.Location = new System.Drawing.Point(3, 197);
			this.gbMsg.Name = "gbMsg";
			this.gbMsg.Size = new System.Drawing.Size(394, 300);
			this.gbMsg.TabIndex = 16;
			this.gbMsg.TabStop = false;
			this.gbMsg.Text = "消息参数";
			this.label6.AutoSize = true;
			this.label6.Location = new System.Drawing.Point(11, 99);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(101, 12);
			this.label6.TabIndex = 15;
			this.label6.Text = "消息数据包(Json)";
			this.txtMsgBody.Location = new System.Drawing.Point(115, 95);
			this.txtMsgBody.Multiline = true;
			this.txtMsgBody.Name = "txtMsgBody";
			this.txtMsgBody.Size = new System.Drawing.Size(250, 100);
			this.txtMsgBody.TabIndex = 2;
			this.numMsgRunTimeSpan.Location = new System.Drawing.Point(115, 68);
			this.numMsgRunTimeSpan.Maximum = new decimal(new int[] { 999999999, 0, 0, 0 });
			this.numMsgRunTimeSpan.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
			this.numMsgRunTimeSpan.Name = "numMsgRunTimeSpan";
			this.numMsgRunTimeSpan.Size = new System.Drawing.Size(120, 21);
			this.numMsgRunTimeSpan.TabIndex = 1;
			this.numMsgRunTimeSpan.Value = new decimal(new int[] { 1000, 0, 0, 0 });
			this.label5.AutoSize = true;
			this.label5.Location = new System.Drawing.Point(47, 24);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(65, 12);
			this.label5.TabIndex = 13;
			this.label5.Text = "消息服务类";
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(-1, 72);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(113, 12);
			this.label4.TabIndex = 10;
			this.label4.Text = "消息处理时长(毫秒)";
			this.txtMsgServiceType.Location = new System.Drawing.Point(115, 20);
			this.txtMsgServiceType.Multiline = true;
			this.txtMsgServiceType.Name = "txtMsgServiceType";
			this.txtMsgServiceType.Size = new System.Drawing.Size(250, 42);
			this.txtMsgServiceType.TabIndex = 0;
			this.txtMsgServiceType.Text = "Kingdee.BOS.Workflow.App.Core.BackJob.MqTestBackJobService,Kingdee.BOS.Workflow.App.Core";
			this.gbSendApp.Controls.Add(this.label7);
			this.gbSendApp.Controls.Add(this.numMaxSendCount);
			this.gbSendApp.Controls.Add(this.cbbDisposeAfterSend);
			this.gbSendApp.Controls.Add(this.cbbClientSingleton);
			this.gbSendApp.Controls.Add(this.cbbSendAppNameList);
			this.gbSendApp.Controls.Add(this.label1);
			this.gbSendApp.Controls.Add(this.label3);
			this.gbSendApp.Controls.Add(this.numMaxThreadCount);
			this.gbSendApp.Controls.Add(this.label2);
			this.gbSendApp.Controls.Add(this.numMaxSendMsgCount);
			this.gbSendApp.Dock = System.Windows.Forms.DockStyle.Top;
			this.gbSendApp.Location = new System.Drawing.Point(3, 17);
			this.gbSendApp.Name = "gbSendApp";
			this.gbSendApp.Size = new System.Drawing.Size(394, 180);
			this.gbSendApp.TabIndex = 15;
			this.gbSendApp.TabStop = false;
			this.gbSendApp.Text = "测试参数";
			this.label7.AutoSize = true;
			this.label7.Location = new System.Drawing.Point(47, 77);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(65, 12);
			this.label7.TabIndex = 12;
			this.label7.Text = "发送总次数";
			this.numMaxSendCount.Location = new System.Drawing.Point(115, 73);
			this.numMaxSendCount.Maximum = new decimal(new int[] { 999999999, 0, 0, 0 });
			this.numMaxSendCount.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
			this.numMaxSendCount.Name = "numMaxSendCount";
			this.numMaxSendCount.Size = new System.Drawing.Size(120, 21);
			this.numMaxSendCount.TabIndex = 2;
			this.numMaxSendCount.Value = new decimal(new int[] { 999, 0, 0, 0 });
			this.cbbDisposeAfterSend.AutoSize = true;
			this.cbbDisposeAfterSend.Checked = true;
			this.cbbDisposeAfterSend.CheckState = System.Windows.Forms.CheckState.Checked;
			this.cbbDisposeAfterSend.Location = new System.Drawing.Point(115, 149);
			this.cbbDisposeAfterSend.Name = "cbbDisposeAfterSend";
			this.cbbDisposeAfterSend.Size = new System.Drawing.Size(240, 16);
			this.cbbDisposeAfterSend.TabIndex = 5;
			this.cbbDisposeAfterSend.Text = "发送消息后销毁连接(连接泄漏模拟测试)";
			this.cbbDisposeAfterSend.UseVisualStyleBackColor = true;
			this.cbbClientSingleton.AutoSize = true;
			this.cbbClientSingleton.Location = new System.Drawing.Point(115, 127);
			this.cbbClientSingleton.Name = "cbbClientSingleton";
			this.cbbClientSingleton.Size = new System.Drawing.Size(132, 16);
			this.cbbClientSingleton.TabIndex = 4;
			this.cbbClientSingleton.Text = "客户端使用单例模式";
			this.cbbClientSingleton.UseVisualStyleBackColor = true;
			this.cbbSendAppNameList.FormattingEnabled = true;
			this.cbbSendAppNameList.Location = new System.Drawing.Point(115, 20);
			this.cbbSendAppNameList.Name = "cbbSendAppNameList";
			this.cbbSendAppNameList.Size = new System.Drawing.Size(250, 20);
			this.cbbSendAppNameList.TabIndex = 0;
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(11, 23);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(101, 12);
			this.label1.TabIndex = 3;
			this.label1.Text = "发送应用程序名称";
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(47, 50);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(65, 12);
			this.label3.TabIndex = 6;
			this.label3.Text = "线程总数量";
			this.numMaxThreadCount.Location = new System.Drawing.Point(115, 46);
			this.numMaxThreadCount.Maximum = new decimal(new int[] { 10000, 0, 0, 0 });
			this.numMaxThreadCount.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
			this.numMaxThreadCount.Name = "numMaxThreadCount";
			this.numMaxThreadCount.Size = new System.Drawing.Size(120, 21);
			this.numMaxThreadCount.TabIndex = 1;
			this.numMaxThreadCount.Value = new decimal(new int[] { 10, 0, 0, 0 });
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(47, 104);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(65, 12);
			this.label2.TabIndex = 8;
			this.label2.Text = "消息总数量";
			this.numMaxSendMsgCount.Location = new System.Drawing.Point(115, 100);
			this.numMaxSendMsgCount.Maximum = new decimal(new int[] { 999999999, 0, 0, 0 });
			this.numMaxSendMsgCount.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
			this.numMaxSendMsgCount.Name = "numMaxSendMsgCount";
			this.numMaxSendMsgCount.Size = new System.Drawing.Size(120, 21);
			this.numMaxSendMsgCount.TabIndex = 3;
			this.numMaxSendMsgCount.Value = new decimal(new int[] { 999999, 0, 0, 0 });
			this.pnRight.Controls.Add(this.gbLog);
			this.pnRight.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnRight.Location = new System.Drawing.Point(0, 0);
			this.pnRight.Name = "pnRight";
			this.pnRight.Size = new System.Drawing.Size(780, 737);
			this.pnRight.TabIndex = 0;
			this.gbLog.Controls.Add(this.txtLog);
			this.gbLog.Dock = System.Windows.Forms.DockStyle.Fill;
			this.gbLog.Location = new System.Drawing.Point(0, 0);
			this.gbLog.Name = "gbLog";
			this.gbLog.Size = new System.Drawing.Size(780, 737);
			this.gbLog.TabIndex = 15;
			this.gbLog.TabStop = false;
			this.gbLog.Text = "测试日志";
			this.txtLog.Dock = System.Windows.Forms.DockStyle.Fill;
			this.txtLog.Location = new System.Drawing.Point(3, 17);
			this.txtLog.Name = "txtLog";
			this.txtLog.Size = new System.Drawing.Size(774, 717);
			this.txtLog.TabIndex = 0;
			this.txtLog.Text = "";
			this.tmLog.Enabled = true;
			this.tmLog.Interval = 3000;
			this.tmLog.Tick += new System.EventHandler(tmLog_Tick);
			base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 12f);
			base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			base.ClientSize = new System.Drawing.Size(1184, 762);
			base.Controls.Add(this.spMain);
			base.Controls.Add(this.tsMain);
			base.Name = "SendTestForm";
			base.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "发送测试";
			base.FormClosed += new System.Windows.Forms.FormClosedEventHandler(SendTestForm_FormClosed);
			base.Load += new System.EventHandler(SendTestForm_Load);
			this.tsMain.ResumeLayout(false);
			this.tsMain.PerformLayout();
			this.spMain.Panel1.ResumeLayout(false);
			this.spMain.Panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)this.spMain).EndInit();
			this.spMain.ResumeLayout(false);
			this.pnLeft.ResumeLayout(false);
			this.gbTestSet.ResumeLayout(false);
			this.gbMsg.ResumeLayout(false);
			this.gbMsg.PerformLayout();
			((System.ComponentModel.ISupportInitialize)this.numMsgRunTimeSpan).EndInit();
			this.gbSendApp.ResumeLayout(false);
			this.gbSendApp.PerformLayout();
			((System.ComponentModel.ISupportInitialize)this.numMaxSendCount).EndInit();
			((System.ComponentModel.ISupportInitialize)this.numMaxThreadCount).EndInit();
			((System.ComponentModel.ISupportInitialize)this.numMaxSendMsgCount).EndInit();
			this.pnRight.ResumeLayout(false);
			this.gbLog.ResumeLayout(false);
			base.ResumeLayout(false);
			base.PerformLayout();
		}
	}
}

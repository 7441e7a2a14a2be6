#define TRACE

using System;
using System.Diagnostics;

namespace RecMicConfigurationTool
{
	/// <summary>
	/// デバッグログを出力します
	/// </summary>
	internal class DebugLog
	{
		/// <summary>
		/// A single instance, created when the class is first used. All static methods write
		/// through it.
		/// </summary>
		private static DebugLog instance = new DebugLog();

		/// <summary>
		/// Until Initialize or SetDebugLevel is called, this holds the default value of DebugLevel.
		/// </summary>
		public DebugLevel level;

		/// <summary>
		/// コンストラクタ
		/// </summary>
		private DebugLog()
		{
		}

		/// <summary>
		/// メッセージを出力します
		/// </summary>
		/// <param name="level">出力レベルを設定します</param>
		/// <param name="msg">メッセージを設定します</param>
		public void Output(DebugLevel level, string msg)
		{
			// A message is written only when its level is not above the configured level.
			// DebugLevel values must therefore rise with verbosity for this filter to work.
			if (this.level < level) return;

			// 出力日時
			string dateTime = DateTime.Now.ToString("yyyyMMdd HH:mm:ss.fff");

			// スレッドID
			int tid = System.Threading.Thread.CurrentThread.ManagedThreadId;

			// Each line looks like "[yyyyMMdd HH:mm:ss.fff][thread id] message". Trace.WriteLine
			// is compiled in because TRACE is defined at the top of this file.
			Trace.WriteLine(string.Format("[{0}][{1}] {2}", dateTime, tid, msg));
		}

		/// <summary>
		/// 初期化（デバッグログ レベル設定）
		/// </summary>
		/// <param name="level">デバッグログ レベルを設定します</param>
		public static void Initialize(DebugLevel level)
		{
			// This does the same as SetDebugLevel.
			instance.level = level;
		}

		/// <summary>
		/// デバッグログ レベルを設定します
		/// </summary>
		/// <param name="level">デバッグログ レベルを設定します</param>
		public static void SetDebugLevel(DebugLevel level)
		{
			instance.level = level;
		}

		/// <summary>
		/// 情報ログを出力します
		/// </summary>
		/// <param name="msg">メッセージを設定します</param>
		public static void TraceInfo(string msg)
		{
			instance.Output(DebugLevel.Info, msg);
		}

		/// <summary>
		/// エラーログを出力します
		/// </summary>
		/// <param name="msg">メッセージを設定します</param>
		public static void TraceErr(string msg)
		{
			instance.Output(DebugLevel.Error, msg);
		}

		/// <summary>
		/// デバッグログを出力します
		/// </summary>
		/// <param name="msg">メッセージを設定します</param>
		public static void TraceDbg(string msg)
		{
			instance.Output(DebugLevel.Debug, msg);
		}
	}
}

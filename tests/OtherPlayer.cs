using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Play;

namespace Game.Tests
{
	/// <summary>Another player: the player program (Play.dll) in its own process and folder, on the tests'
	/// loopback ports (GAME_NET_PORT is inherited).</summary>
	internal sealed class OtherPlayer : IDisposable
	{
		readonly Process mProcess;
		readonly BlockingCollection<string> mLines = new BlockingCollection<string>();
		readonly string mFolder = Directory.CreateTempSubdirectory("game-other").FullName;
		int mMark;
		bool mDisposed;

		/// <summary>Starts at scene with the prefs lines given ("i\tkey\tvalue") and, if given, this nickname.</summary>
		public OtherPlayer(string scene, string nickName = null, params string[] prefs)
		{
			File.WriteAllLines(Path.Combine(mFolder, "prefs.txt"), nickName == null ? prefs : prefs.Append("s\tLocalMultiplayerNickName\t" + nickName));
			ProcessStartInfo si = new ProcessStartInfo("dotnet") { RedirectStandardInput = true, RedirectStandardOutput = true, RedirectStandardError = true, WorkingDirectory = mFolder };
			si.ArgumentList.Add(typeof(Player).Assembly.Location);
			si.ArgumentList.Add(scene);
			si.Environment["GAME_PREFS"] = "prefs.txt";
			si.Environment["GAME_DATA"] = mFolder;
			mProcess = Process.Start(si);
			mProcess.OutputDataReceived += (o, e) => { if (e.Data != null) mLines.Add(e.Data); };
			mProcess.BeginOutputReadLine();
			mProcess.BeginErrorReadLine();
			Run();
		}

		/// <summary>Runs the commands and gives what they printed (an unknown command marks the end).</summary>
		public List<string> Run(params string[] commands)
		{
			string mark = "mark" + ++mMark;
			foreach (string c in commands.Append(mark)) mProcess.StandardInput.WriteLine(c);
			List<string> lines = new List<string>();
			while (mLines.TryTake(out string line, 30000) && line != "error: unknown command " + mark) lines.Add(line);
			return lines;
		}

		/// <summary>The process goes without a word, as a crashed one does.</summary>
		public void Vanish()
		{
			mProcess.Kill();
			mProcess.WaitForExit();
		}

		public void Dispose()
		{
			if (mDisposed) return;
			mDisposed = true;
			if (!mProcess.HasExited) mProcess.StandardInput.WriteLine("quit");
			if (!mProcess.WaitForExit(5000)) mProcess.Kill();
			mProcess.Dispose();
			Directory.Delete(mFolder, true);
		}
	}
}

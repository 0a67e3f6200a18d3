// A player session for the tests: a fresh engine, its own PlayerPrefs file and data folder, and
// the lines the player printed.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using Play;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Game.Tests
{
	public sealed class Session : IDisposable
	{
		public readonly List<string> Lines = new List<string>();
		public readonly string Folder = Directory.CreateTempSubdirectory("game-test").FullName;
		readonly Player mPlayer;

		public Session(string scene)
		{
			Engine.Clear();
			Environment.SetEnvironmentVariable("GAME_DATA", Folder);
			PlayerPrefs.FilePath = Path.Combine(Folder, "playerprefs.txt");
			mPlayer = new Player(Lines.Add);
			Run("load " + scene);
		}

		/// <summary>Runs the commands and gives what they printed.</summary>
		public List<string> Run(params string[] commands)
		{
			int from = Lines.Count;
			foreach (string c in commands) mPlayer.Run(c);
			return Lines.Skip(from).ToList();
		}

		static int sPorts = 20000 + new System.Random().Next(1500) * Loopback.Range;

		/// <summary>Closes this process's endpoint and points GAME_NET_PORT (for it and the players it starts)
		/// at a block of ports no other call in this process had, from a random start so that runs side by
		/// side seldom meet; disposing it puts the setting back.</summary>
		public static Ports FreshPorts() { return new Ports(sPorts += Loopback.Range); }

		public sealed class Ports : IDisposable
		{
			public readonly int First;
			readonly string mWas = Environment.GetEnvironmentVariable("GAME_NET_PORT");

			internal Ports(int first)
			{
				Loopback.Close();
				Environment.SetEnvironmentVariable("GAME_NET_PORT", (First = first).ToString(CultureInfo.InvariantCulture));
			}

			public void Dispose() { Environment.SetEnvironmentVariable("GAME_NET_PORT", mWas); }
		}

		public void Dispose()
		{
			Engine.Clear();
			Loopback.Close();
			Directory.Delete(Folder, true);
		}
	}
}

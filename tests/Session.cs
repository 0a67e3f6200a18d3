// A player session for the tests: a fresh engine, its own PlayerPrefs file and data folder, and
// the lines the player printed.
using System;
using System.Collections.Generic;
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

		public void Dispose()
		{
			Engine.Clear();
			Loopback.Close();
			Directory.Delete(Folder, true);
		}
	}
}

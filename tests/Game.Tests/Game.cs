// Runs the game in-process as the host starts it: a fresh engine, a data folder and the server stand-in.
using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class Game : IDisposable
{
	public readonly string Data = Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N"));
	readonly GameServer m_Server = new GameServer();

	public Game(Action<string> prepare = null)
	{
		Engine.Reset();
		Engine.Seed = 1;
		Engine.DataPath = Data;
		Engine.CachePath = Path.Combine(Data, "cache");
		Directory.CreateDirectory(Data);
		if (prepare != null) prepare(Data);
		m_Server.Start();
		Scenes.Register(m_Server.Url);
		Scenes.Start();
	}

	// From the logo through the title's touch to the battle on "Main".
	public GameManager StartMain()
	{
		Wait(4);
		Tap("Title/TouchArea");
		Wait(1);
		return DataManager.instance.GM;
	}

	public void Wait(float seconds) { Engine.Run(seconds); }
	public GameObject Find(string path) { return Commands.Find(path); }
	public void Tap(string path) { Commands.Tap(Find(path)); }
	public string Show(string path = null) { return Commands.Show(path); }

	public void Dispose()
	{
		Engine.Reset();
		m_Server.Stop();
		GameServer.MinVersion = 0;
	}
}

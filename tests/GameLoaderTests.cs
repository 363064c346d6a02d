/*
 * Runs GameLoader against the stub file server, first writing each reply it should get as a file,
 * then checks the version, URL and loaded text or label.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class GameLoaderTests {
	/// <summary>
	/// Runs once, so all tests share one server, on a port apart from Program's 8080.
	/// </summary>
	static GameLoaderTests(){
		GameLoader.host = "localhost:8181";
		GamesServer.Start(GameLoader.host);
	}

	[Fact]
	public void LocalLoad(){
		File.WriteAllText("solo.unity3d", "solo game");
		new GameLoader { gameName = "solo", isLocal = true }.Run();
		Assert.Equal("solo game", WWW.loaded.text);
	}

	[Fact]
	public void VersionedLoad(){
		Directory.CreateDirectory("games/duo/php");
		// The asserts expect only the part before the tilde, 1.2, as the version and in the file
		// name.
		File.WriteAllText("games/duo/php/callback3.php", "1.2~build 7");
		File.WriteAllText("games/duo/duo_1.2.unity3d", "duo game");
		var loader = new GameLoader { gameName = "duo" };
		loader.Run();
		Assert.Equal("1.2", loader.gameVersion);
		Assert.Equal("duo game", WWW.loaded.text);
	}

	[Fact]
	public void VersionCheckFailureTriesUnversionedFile(){
		Directory.CreateDirectory("games/bad/php");
		File.WriteAllText("games/bad/php/callback3.php", "dberror");
		var loader = new GameLoader { gameName = "bad" };
		loader.Run();
		Assert.Null(loader.gameVersion);
		// Without a version the name ends in bad_, which no written file serves.
		Assert.EndsWith("/games/bad/bad_.unity3d", loader.gameURL);
		Assert.Contains("404", GUI.lastLabel);
	}
}

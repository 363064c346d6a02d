using System.IO;
using UnityEngine;
using Xunit;

public class GameLoaderTests {
	[Fact]
	public void LocalLoad(){
		File.WriteAllText("solo.unity3d", "solo game");
		new GameLoader { gameName = "solo", isLocal = true }.Run();
		Assert.Equal("solo game", WWW.loaded.text);
	}
}

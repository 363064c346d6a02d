// Serves folder args[0] locally, then runs GameLoader on game args[1]; any third argument sets
// isLocal.
System.IO.Directory.SetCurrentDirectory(args[0]);
GameLoader.host = "localhost:8080";
GamesServer.Start(GameLoader.host);
new GameLoader { gameName = args[1], isLocal = args.Length > 2 }.Run();

// Does the web player's part: dotnet run --project example -- FOLDER GAME [local]
System.IO.Directory.SetCurrentDirectory(args[0]);
GameLoader.host = "localhost:8080";
new GameLoader { gameName = args[1], isLocal = args.Length > 2 }.Run();

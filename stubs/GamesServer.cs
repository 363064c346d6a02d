// Stand-in for the games server: answers GET and POST alike with the current folder's file at the path, or a 404.
using System.IO;
using System.Net;
using System.Threading.Tasks;

public static class GamesServer {
	public static void Start(string host){
		var listener = new HttpListener();
		listener.Prefixes.Add("http://" + host + "/");
		listener.Start();
		Task.Run(() => {
			while(true){
				var context = listener.GetContext();
				var path = context.Request.Url.LocalPath.TrimStart('/');
				if(File.Exists(path)){
					context.Response.Close(File.ReadAllBytes(path), true);
				}else{
					context.Response.StatusCode = 404;
					context.Response.Close();
				}
			}
		});
	}
}

// The console program of the stand-in for the game's login and game servers (see Server.cs).
//
//   dotnet run --project stubs/GameServer -- [--login-port N] [--game-port N] [--script FILE]
//
// Settings, each an option or else an environment variable, else the default:
//   --login-port  GAME_SERVER_LOGIN_PORT  the login server's port (default 20011, the client's login port)
//   --game-port   GAME_SERVER_GAME_PORT   the game server's port, handed out to the client (default 20012)
//   --script      GAME_SERVER_SCRIPT      the script (default login-to-game.json beside the program)
// Both listen on 127.0.0.1. Every message got and sent is written to standard output. Commands on standard
// input, one a line:
//   push [login|game] {"NAME": {fields}}   send a message to the connected client (fields as in a script)
//   quit                                   stop
// When standard input ends, the server keeps running until it is stopped.

using System;
using System.IO;
using System.Threading;

namespace GameServer
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            int loginPort = int.Parse(Setting(args, "--login-port", "GAME_SERVER_LOGIN_PORT", Server.c_defaultLoginPort.ToString()));
            int gamePort = int.Parse(Setting(args, "--game-port", "GAME_SERVER_GAME_PORT", Server.c_defaultGamePort.ToString()));
            string scriptPath = Setting(args, "--script", "GAME_SERVER_SCRIPT", Path.Combine(AppContext.BaseDirectory, "login-to-game.json"));

            Server server = new Server(Script.Load(scriptPath), loginPort, gamePort);
            server.LogWriter = Console.Out;
            server.Start();
            Console.Out.WriteLine("script " + scriptPath);

            string line;
            while ((line = Console.In.ReadLine()) != null)
            {
                line = line.Trim();
                if (line == "quit")
                {
                    server.Stop();
                    return 0;
                }
                if (line.StartsWith("push "))
                {
                    string rest = line.Substring(5).Trim();
                    Channel? channel = null;
                    if (rest.StartsWith("login "))
                    {
                        channel = Channel.Login;
                        rest = rest.Substring(6);
                    }
                    else if (rest.StartsWith("game "))
                    {
                        channel = Channel.Game;
                        rest = rest.Substring(5);
                    }
                    try
                    {
                        server.Push(rest, channel);
                    }
                    catch (Exception e)
                    {
                        Console.Out.WriteLine("push: " + e.Message);
                    }
                }
                else if (line.Length > 0)
                {
                    Console.Out.WriteLine("commands: push [login|game] {\"NAME\": {fields}} | quit");
                }
            }
            Thread.Sleep(Timeout.Infinite);
            return 0;
        }

        private static string Setting(string[] args, string option, string variable, string fallback)
        {
            int i = Array.IndexOf(args, option);
            if (i >= 0 && i + 1 < args.Length)
            {
                return args[i + 1];
            }
            return Environment.GetEnvironmentVariable(variable) ?? fallback;
        }
    }
}

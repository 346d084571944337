using System;

/// <summary>
/// The start: the host's part that the engine plays on a phone. It builds the scene, runs the
/// frames and takes the player's input as lines on standard input; the end of input ends it.
/// </summary>
public static class Program
{
    public static void Main(string[] args)
    {
        Host host = new Host(Environment.TickCount);
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            Console.Write(host.Run(line));
        }
    }
}

// Plays the engine's part: puts the scripts on one GameObject and runs one frame for each line of
// standard input ("type TEXT", "press CAPTION", "log TEXT", or a plain frame).
using System;
using System.Diagnostics;
using UnityEngine;

GameObject obj = new GameObject();
obj.AddComponent<LogDisplayer>();
obj.AddComponent<MemoryStateDisplayer>();
obj.AddComponent<MemoryCheckTest>();
obj.AddComponent<SystemInfoDisplayer>();
obj.SendMessage("Start");

Stopwatch frameClock = Stopwatch.StartNew();
int frame = 0;
string line;
while ((line = Console.ReadLine()) != null)
{
    GUI.typedText = line.StartsWith("type ") ? line.Substring(5) : null;
    GUI.pressedCaption = line.StartsWith("press ") ? line.Substring(6) : null;
    if (line.StartsWith("log "))
        LogDisplayer.Instance.ScreenLog(line.Substring(4));

    Time.deltaTime = (float)frameClock.Elapsed.TotalSeconds;
    frameClock.Restart();
    Console.WriteLine("---- frame " + ++frame);
    obj.SendMessage("Update");
    obj.SendMessage("OnGUI");
}
obj.SendMessage("OnDestroy");

// Plays the host's part: loads "Main Menu", then reads `click NAME`, `key NAME` and `wait SECONDS` from
// standard input and prints the active Texts after each.
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;

Host.Reset("PlayerPrefs.txt");
Host.AddLevel("Main Menu", Scenes.MainMenu);
Host.AddLevel("Game Play", Scenes.GamePlay);
Application.LoadLevel("Main Menu");
Show();
string line;
while ((line = System.Console.ReadLine()) != null)
{
	string[] command = line.Trim().Split(' ', 2);
	if (command.Length < 2) continue;
	if (command[0] == "click" && !Host.Click(command[1])) System.Console.WriteLine("No active object named " + command[1]);
	if (command[0] == "key") Host.Press(System.Enum.Parse<KeyCode>(command[1]));
	if (command[0] == "wait") Host.Run(float.Parse(command[1], CultureInfo.InvariantCulture));
	Show();
}

static void Show()
{
	Host.Run(0.1f);
	System.Console.WriteLine("-- " + Application.loadedLevelName + " --");
	foreach (Text text in Object.FindObjectsOfType<Text>()) System.Console.WriteLine(text.name + ": " + text.text);
}

using System;
using System.Globalization;
using UnityEngine;

/// <summary>
/// Starts the game as Unity would, from the loading scene, and runs the commands read from standard
/// input, one a line: "seconds command", when the game clock reaches it; "end" stops.
/// The first argument is the lane count: 2, 3 or 4, default 3.
/// </summary>
public static class Program {

	public static void Main(string[] args){
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		Scenes.Register(args.Length > 0 ? int.Parse(args[0]) : 3);
		Host.LoadScene(0);
		string line;
		while ((line = Console.ReadLine()) != null){
			string[] words = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
			if (words.Length != 2){
				continue;
			}
			while (Time.time < float.Parse(words[0])){
				Play.Frame();
			}
			if (words[1] == "end"){
				return;
			}
			Play.Command(words[1]);
		}
	}
}

// Starts the game: loads the level as scene 0 and plays it frame by frame from the commands typed on standard input.
using System;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

// Application.Quit raises quitting, which ends the loop before another line is read.
bool running = true;
Application.quitting += () => running = false;
Level.Load();
// One step runs the Awake and Start queued by Build and the first trigger contacts, so the first
// status shows a started scene.
Level.Play(1);
Console.WriteLine("Commands: right N, left N, wait N, jump, fire, look; on the death screen: continue, restart, quit.");
Status();
string line;
while (running && (line = Console.ReadLine()) != null)
{
    var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    int n = 0;
    // One word is a command by itself. Two words make a command only when the second is a whole
    // number of 0 or more. So "right 10" gives "right N" with n 10, while "right -3" or "jump 2"
    // falls to the default case.
    string command = words.Length == 1 ? words[0] : words.Length == 2 && int.TryParse(words[1], out n) && n >= 0 ? words[0] + " N" : "";
    // Uses Engine.Get because GameObject.Find skips inactive objects, and the death screen starts
    // inactive.
    bool dead = Engine.Get("DeathScreen").activeSelf;
    var ui = GameObject.Find("Canvas").GetComponent<UIStateMachine>();
    switch (command)
    {
        case "right N": Level.Play(n, 1); break;
        case "left N": Level.Play(n, -1); break;
        case "wait N": Level.Play(n); break;
        case "jump": Level.Play(1, 0, GlobalStringVar.JUMP_BUTTON); break;
        case "fire": Level.Play(1, 0, GlobalStringVar.FIRE_BUTTON); break;
        case "look":
            foreach (var g in Engine.objects) Console.WriteLine($"  {g.name} {g.transform.position}{(g.activeInHierarchy ? "" : " (inactive)")}");
            break;
        case "continue" when dead: ui.ContinueGame(); break;
        case "restart" when dead: ui.RestartingLevel(); break;
        case "quit" when dead: ui.CloseGame(); break;
        // Rejected input skips the status line.
        case "continue" or "restart" or "quit": Console.WriteLine("The death screen is not open."); continue;
        default: Console.WriteLine($"Not a command: {line}"); continue;
    }
    Status();
}

void Status()
{
    var player = GameObject.Find("Player");
    var health = player.GetComponent<Health>();
    var score = GameObject.Find("Crystals").GetComponent<TotalLevelScore>();
    string screens = (Engine.Get("HUD").activeSelf ? " HUD" : "") + (Engine.Get("DeathScreen").activeSelf ? " DeathScreen" : "");
    Console.WriteLine($"t={Time.time:F2}s player {player.transform.position} HP {health.currentHealth}/{health.maxHealth}"
        + $" bar {GameObject.Find("HPBar").GetComponent<Image>().fillAmount:F2} crystals {GameObject.Find("CrystalCount").GetComponent<TextMeshProUGUI>().text}"
        + $" left {score.GetCurentNumberCrystals()}/{score.GetNumberCrystals()} screens:{screens}");
}

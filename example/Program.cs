// The start: does the host's part for the main menu on the stand-in engine. It builds the menu's
// objects as its scene would hold them, then for each word (play, more, exit, escape) clicks that
// button or releases Escape and runs about a second of frames. The ad and plugin calls print
// themselves; this prints each button's colour as it changes and the scene that loads.
using System.Collections.Generic;
using UnityEngine;

Host.Reset();
Host.build = level => Debug.Log("scene " + level + " loads");
List<string> words = new List<string>(args);
if (words.Remove("--android")) Host.Android();

GameObject cam = new GameObject("Main Camera") { tag = "MainCamera" };
cam.AddComponent<Camera>();
MainMenuButtonScript menu = cam.AddComponent<MainMenuButtonScript>();
menu.aSource = cam.AddComponent<AudioSource>();
menu.buttonClick = new AudioClip();
Dictionary<string, GameObject> buttons = new Dictionary<string, GameObject>();
string[] names = { "play", "more", "exit" };
for (int i = 0; i < names.Length; i++)
{
    GameObject button = new GameObject(names[i]);
    button.transform.position = new Vector3(i * 2, 0, 5);
    button.AddComponent<SpriteRenderer>();
    button.AddComponent<BoxCollider>();
    buttons[names[i]] = button;
}
menu.playButton = buttons["play"];
menu.moreButton = buttons["more"];
menu.exitButton = buttons["exit"];

Dictionary<string, Color> shown = new Dictionary<string, Color>();
void Run()
{
    for (int frame = 0; frame < 10; frame++)
    {
        Host.Frames(1);
        foreach (KeyValuePair<string, GameObject> button in buttons)
        {
            if (!button.Value) continue;
            Color color = button.Value.GetComponent<SpriteRenderer>().color;
            if (shown.TryGetValue(button.Key, out Color was) && !was.Equals(color))
                Debug.Log(button.Key + " button turns " + (color.Equals(Color.gray) ? "grey" : color.Equals(Color.white) ? "white" : color.ToString()));
            shown[button.Key] = color;
        }
    }
}

Run();
foreach (string word in words)
{
    Debug.Log("> " + word);
    if (word == "escape") Host.KeyUp(KeyCode.Escape);
    else if (buttons.ContainsKey(word)) Host.Click(buttons[word].transform.position.x, 0);
    else
    {
        Debug.Log("unknown word, not clicked: " + word);
        continue;
    }
    Run();
}

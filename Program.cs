/*
 * Builds a title scene for index 0 and a play scene for any other index, then drives the engine
 * from standard input. Each line sets held arrows, sends any other word as a message to every
 * script, runs frames, and prints every object's transform and every Image. Start must run before
 * Run.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

// The start: builds the scenes as the editor would and runs frames from typed lines.
public static class Program
{
    public static List<GameObject> Build(int index)
    {
        if (index == 0)
        {
            return [new GameObject("Title", new GameStart()), new GameObject("Planet", new SimpleRotate())];
        }
        // Prefabs, out of the scene.
        var explosion = new GameObject("Explosion").transform;
        // Explosion and Meteor are left out of the returned list, so no frame updates them; other
        // scripts only hold them, and Object.Instantiate clones their components into the scene.
        var meteor = new GameObject("Meteor", new Meteor { explode = explosion }, new Collider()) { tag = "Enemy" };
        // The same Image is later given to the Flash object, whose constructor makes Flash its
        // owner.
        var global = new Global { meteor = meteor.transform, flash = new Image() };
        var audio = new AudioSource();
        return
        [
            new GameObject("Global", global),
            new GameObject("Flash", global.flash),
            new GameObject("Ship", new Movement { global = global, explode = explosion, audioData = audio }, audio, new Collider()) { tag = "Player" },
            new GameObject("Earth", new Earth { global = global }) { transform = { position = new Vector3(0, 0, 200) } },
        ];
    }

    public static void Start()
    {
        // Registering Build means each SceneManager.LoadScene builds that scene anew at the end of
        // a frame, so nothing carries over between loads.
        Engine.scenes = Build;
        Engine.scene = Build(0);
    }

    // Arrow words are held, a number of frames runs, another word clicks a button; then the scene prints.
    public static void Run(string line)
    {
        // The default is one frame; with several numbers the last wins, so "up 5 2" runs two
        // frames.
        var frames = 1;
        Input.held.Clear();
        foreach (var word in line.Split())
        {
            if (int.TryParse(word, out var count))
            {
                frames = count;
            }
            else if (new[] { "up", "down", "left", "right" }.Contains(word))
            {
                Input.held.Add(word);
            }
            else
            {
                Engine.All<MonoBehaviour>().ToList().ForEach(s => s.SendMessage(word));
            }
        }
        for (var i = 0; i < frames; i++)
        {
            Engine.Frame();
        }
        Engine.scene.ForEach(o => Console.WriteLine($"{o.name} position {o.transform.position} rotation {o.transform.rotation} scale {o.transform.localScale}"));
        Engine.All<Image>().ToList().ForEach(i => Console.WriteLine($"flash colour {i.color} size {i.rectTransform.sizeDelta}"));
    }

    static void Main()
    {
        Start();
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            Run(line);
        }
    }
}

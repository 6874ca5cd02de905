// Plays the host's part for the game's scripts: builds one scene in code, as an editor scene would,
// then feeds it frames, keys and trigger contacts read from standard input, one command a line.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

// Each GameObject joins the engine's single scene when it is constructed, and so does the bare
// object made below for txtDialogos.
var player = new GameObject();
var playerRenderer = player.AddComponent<SpriteRenderer>();
var controller = player.AddComponent<prueba>();
controller.speed = 0.1f;
controller.jumpf = 1;
// The chained assignment makes sprIdle the renderer's starting sprite, so the status line prints
// "idle" before any frame has run.
controller.sprIdle = playerRenderer.sprite = new Sprite { name = "idle" };
controller.sprWalking = new Sprite { name = "walking" };
controller.txtDialogos = new GameObject().AddComponent<TextMesh>();

var patrol = new GameObject();
var moveX = patrol.AddComponent<MoveX>();
moveX.speed = 0.1f;
moveX.timeToWait = 1;

var spiderObject = new GameObject();
var spiderRenderer = spiderObject.AddComponent<SpriteRenderer>();
var spiderEnemy = spiderObject.AddComponent<spider>();
spiderEnemy.speed = 0.1f;
spiderEnemy.timeToWait = 1;
spiderEnemy.sprgoUp = spiderRenderer.sprite = new Sprite { name = "up" };
spiderEnemy.sprgodown = new Sprite { name = "down" };

var staticObject = new GameObject();
var staticRenderer = staticObject.AddComponent<SpriteRenderer>();
var staticEnemy = staticObject.AddComponent<enemigosestaticos>();
staticEnemy.spr1 = staticRenderer.sprite = new Sprite { name = "phase1" };
staticEnemy.spr2 = new Sprite { name = "phase2" };
staticEnemy.spr3 = new Sprite { name = "phase3" };
staticEnemy.spr4 = new Sprite { name = "phase4" };

// The keys are the names accepted as the second word of enter and exit commands; any other name
// falls through to the usage line.
var objects = new Dictionary<string, GameObject>
{
    ["player"] = player, ["patrol"] = patrol, ["spider"] = spiderObject, ["static"] = staticObject,
};
// Key words are checked against these names before Enum.Parse, so a lowercase or numeric key such
// as "d" or "1" gets the usage line instead of being parsed.
var keyNames = Enum.GetNames(typeof(KeyCode));

string line;
while ((line = Console.ReadLine()) != null)
{
    var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    // A frame line is a count then held keys. For example "3 D W" runs three 0.1 s frames with D
    // and W held, and they count as pressed only in the first; "0" runs no frames and only prints
    // the state.
    if (words.Length > 0 && int.TryParse(words[0], out var frames) && words.Skip(1).All(keyNames.Contains))
    {
        Engine.Run(frames, 0.1f, words.Skip(1).Select(Enum.Parse<KeyCode>).ToArray());
    }
    else if (words.Length > 2 && (words[0] == "enter" || words[0] == "exit") && objects.TryGetValue(words[1], out var target))
    {
        // A trigger collider of that tag touches or leaves the object, delivered as the physics would.
        var contact = new GameObject { tag = string.Join(" ", words.Skip(2)) }.AddComponent<Collider2D>();
        // The words after the object name are joined with single spaces, so "enter player wall
        // enemy" delivers the tag "wall enemy".
        target.SendMessage(words[0] == "enter" ? "OnTriggerEnter2D" : "OnTriggerExit2D", contact);
    }
    else
    {
        Console.WriteLine("usage: N [A|D|W|S|Space ...] | enter|exit player|patrol|spider|static TAG");
        // Skipping the status line means bad input prints only the usage text.
        continue;
    }
    // Each accepted command prints one status line; the 0.## format rounds to two decimals and
    // drops trailing zeros, so 4.0 prints as 4.
    var position = player.transform.position;
    Console.WriteLine($"player ({position.x:0.##}, {position.y:0.##}) {playerRenderer.sprite.name} flipX {playerRenderer.flipX}"
        + $" \"{controller.txtDialogos.text}\" | patrol x {patrol.transform.position.x:0.##}"
        + $" | spider y {spiderObject.transform.position.y:0.##} {spiderRenderer.sprite.name} | static {staticRenderer.sprite.name}");
}

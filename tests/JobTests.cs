/*
 * Tests the game's behaviours by building each object by hand, driving it with Engine.Run and
 * trigger messages, and checking positions, sprites and dialogue text. Every test shares the
 * engine's static scene and clock, so objects from earlier tests stay in the scene and keep
 * getting Update; each test checks only the objects it made. Engine.Run clears held keys when it
 * returns, so each call with a key is a fresh press.
 */
using UnityEngine;
using Xunit;

// One class, so the tests run one at a time on the engine's single scene.
public class JobTests
{
    /// <summary>
    /// Spawn is (3, 4), speed 1 and jumpf 2; the tests below trace these as one unit of x per
    /// walking frame and a two-unit lane hop.
    /// </summary>
    static prueba Player()
    {
        var player = new GameObject();
        player.transform.position = new Vector3(3, 4);
        player.AddComponent<SpriteRenderer>();
        var script = player.AddComponent<prueba>();
        script.speed = 1;
        script.jumpf = 2;
        script.sprIdle = new Sprite();
        script.sprWalking = new Sprite();
        script.txtDialogos = new GameObject().AddComponent<TextMesh>();
        return script;
    }

    /// <summary>
    /// Each touch uses a new collider object carrying the tag, and sends the enter message unless
    /// another is named. SendMessage starts the target's behaviours first, so a touch before any
    /// frame still runs Start.
    /// </summary>
    static void Touch(Component target, string tag, string message = "OnTriggerEnter2D") =>
        target.gameObject.SendMessage(message, new GameObject { tag = tag }.AddComponent<Collider2D>());

    [Fact]
    public void Walking_moves_by_speed_with_the_walking_sprite_facing_the_way()
    {
        var player = Player();
        var renderer = player.GetComponent<SpriteRenderer>();
        // Two frames holding A take x from 3 to 1; three frames with D then take it from 1 to 4
        // and set flipX.
        Engine.Run(2, 0.1f, KeyCode.A);
        Assert.Equal(1, player.transform.position.x);
        Assert.Same(player.sprWalking, renderer.sprite);
        Assert.False(renderer.flipX);
        Engine.Run(3, 0.1f, KeyCode.D);
        Assert.Equal(4, player.transform.position.x);
        Assert.True(renderer.flipX);
        Engine.Run(1, 0.1f);
        Assert.Same(player.sprIdle, renderer.sprite);
    }

    [Fact]
    public void Lane_hops_once_per_press()
    {
        var player = Player();
        // W is down only in the first of the three frames, so y rises by jumpf once, 4 to 6, not
        // three times.
        Engine.Run(3, 0.1f, KeyCode.W);
        Assert.Equal(6, player.transform.position.y);
        // Separate runs make two presses, and the test expects the W hop and the S hop to cancel,
        // leaving y at 6.
        Engine.Run(1, 0.1f, KeyCode.W);
        Engine.Run(1, 0.1f, KeyCode.S);
        Assert.Equal(6, player.transform.position.y);
    }

    [Fact]
    public void Each_deadly_tag_sends_the_player_back_to_its_spawn()
    {
        var player = Player();
        foreach (var tag in new[] { "enemy", "Deadzone", "wall enemy", "spider" })
        {
            // Walking right first, x 3 to 5, shows that each touch moves the player back rather
            // than leaving it at spawn.
            Engine.Run(2, 0.1f, KeyCode.D);
            Touch(player, tag);
            Assert.Equal((3f, 4f), (player.transform.position.x, player.transform.position.y));
        }
    }

    [Fact]
    public void Death_after_a_save_returns_to_the_saved_place()
    {
        var player = Player();
        Engine.Run(2, 0.1f, KeyCode.D);
        Touch(player, "save");
        // After saving at (5, 4), walking to x 8 and hopping to y 6 must not change where the
        // enemy touch sends the player.
        Engine.Run(3, 0.1f, KeyCode.D);
        Engine.Run(1, 0.1f, KeyCode.W);
        Touch(player, "enemy");
        Assert.Equal((5f, 4f), (player.transform.position.x, player.transform.position.y));
    }

    [Fact]
    public void Dialogue_zones_show_text_reply_on_space_and_clear_on_exit()
    {
        var player = Player();
        var zones = new[]
        {
            ("importante", "Te encontré reparadorzzz!!", "Ahhhhh!! Nooooo!!!"),
            ("coleccionable", " Te encontraste con alguien extraño", "parece que buscas algo.¿No será ésta pieza? "),
            ("TutorialMOV", "Bienvenido! Muevete con las teclas W,A,S,D,", "Chico listo  ya viste que onda"),
            ("TutorialHablar", "Para interactuar presiona la barra espaciadora.", "Bien Hecho"),
        };
        foreach (var (tag, entry, reply) in zones)
        {
            Touch(player, tag);
            Assert.Equal(entry, player.txtDialogos.text);
            // Space, down in this single frame, brings the reply while still in the zone; after
            // the exit clears the text, a second Space must leave it empty.
            Engine.Run(1, 0.1f, KeyCode.Space);
            Assert.Equal(reply, player.txtDialogos.text);
            Touch(player, tag, "OnTriggerExit2D");
            Assert.Equal("", player.txtDialogos.text);
            Engine.Run(1, 0.1f, KeyCode.Space);
            Assert.Equal("", player.txtDialogos.text);
        }
    }

    [Fact]
    public void Horizontal_patrol_pauses_at_each_node_then_turns()
    {
        var patrol = new GameObject().AddComponent<MoveX>();
        patrol.speed = 1;
        patrol.timeToWait = 1;
        // One 0.25 s frame at speed 1 takes x from 0 to 1.
        Engine.Run(1, 0.25f);
        Assert.Equal(1, patrol.transform.position.x);
        foreach (var (node, after) in new[] { ("NodoInicio", 0f), ("Nodo", 1f) })
        {
            Touch(patrol, node);
            Touch(patrol, node, "OnTriggerExit2D");
            // Four 0.25 s frames make up the one-second timeToWait, and the node's value is
            // reached only in the fifth frame: back to 0 after NodoInicio, forward to 1 after
            // Nodo.
            Engine.Run(4, 0.25f);
            Assert.NotEqual(after, patrol.transform.position.x);
            Engine.Run(1, 0.25f);
            Assert.Equal(after, patrol.transform.position.x);
        }
    }

    [Fact]
    public void Vertical_patrol_pauses_at_each_node_then_turns_with_its_sprite()
    {
        var spiderObject = new GameObject();
        var renderer = spiderObject.AddComponent<SpriteRenderer>();
        var enemy = spiderObject.AddComponent<spider>();
        enemy.speed = 1;
        enemy.timeToWait = 1;
        enemy.sprgodown = new Sprite();
        enemy.sprgoUp = new Sprite();
        Engine.Run(1, 0.25f);
        Assert.Equal(1, enemy.transform.position.y);
        // The sprite turns in the fourth frame after a touch, one frame before y reaches the
        // node's value: sprgodown after NodoInicio, sprgoUp after Nodo.
        foreach (var (node, after, sprite) in new[] { ("NodoInicio", 0f, enemy.sprgodown), ("Nodo", 1f, enemy.sprgoUp) })
        {
            Touch(enemy, node);
            Touch(enemy, node, "OnTriggerExit2D");
            Engine.Run(3, 0.25f);
            Assert.NotSame(sprite, renderer.sprite);
            Engine.Run(1, 0.25f);
            Assert.Same(sprite, renderer.sprite);
            Assert.NotEqual(after, enemy.transform.position.y);
            Engine.Run(1, 0.25f);
            Assert.Equal(after, enemy.transform.position.y);
        }
    }

    [Fact]
    public void Static_enemy_changes_sprite_once_each_phase_time_is_passed()
    {
        var staticObject = new GameObject();
        var renderer = staticObject.AddComponent<SpriteRenderer>();
        var enemy = staticObject.AddComponent<enemigosestaticos>();
        // The renderer starts on spr1, the sprite the list below expects again after spr4.
        enemy.spr1 = renderer.sprite = new Sprite();
        enemy.spr2 = new Sprite();
        enemy.spr3 = new Sprite();
        enemy.spr4 = new Sprite();
        // Frames of 0.25 s: a phase ends in the first frame that passes its time, not the one that reaches it.
        foreach (var (sprite, frames) in new[] { (enemy.spr2, 5), (enemy.spr3, 7), (enemy.spr4, 9), (enemy.spr1, 5), (enemy.spr2, 5) })
        {
            // Running one frame short first shows that the change lands on exactly the listed
            // frame; for example spr2 appears on the fifth 0.25 s frame and not the fourth.
            Engine.Run(frames - 1, 0.25f);
            Assert.NotSame(sprite, renderer.sprite);
            Engine.Run(1, 0.25f);
            Assert.Same(sprite, renderer.sprite);
        }
    }
}

/*
 * xUnit tests drive the game through Program.Run, capture the console output of each typed line,
 * and check printed transforms, flash colours and LoadScene and OpenURL messages. Each test's
 * construction reruns Program.Start, so it begins on the title scene. Input.held and the engine's
 * set of started scripts are static and persist between tests.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// One class, so that the tests, which share the scene, run one at a time.
public class JobTests
{
    public JobTests() => Program.Start();

    static string Type(string line)
    {
        var output = new StringWriter();
        // The writer is not restored, so each call returns only what that line printed.
        Console.SetOut(output);
        Program.Run(line);
        return output.ToString();
    }

    // Loads the game and starts its scripts.
    static Movement Play()
    {
        // The arrow loads scene 1 at the end of this frame; the empty line runs a frame in which
        // the new scripts receive Start.
        Type("up");
        Type("");
        return Engine.All<Movement>().Single();
    }

    [Fact]
    public void TitleButtonsOpenTheMakersPages()
    {
        Assert.Contains("OpenURL https://globalgamejam.org/users/example-user", Type("GameJamURL"));
        Assert.Contains("OpenURL https://www.patreon.com/example-creator", Type("PatreonURL"));
    }

    [Fact]
    public void AnArrowKeyStartsPlayAndAnotherKeyDoesNot()
    {
        Input.held.Add("space");
        Engine.Frame();
        Assert.Equal("Title", Engine.scene[0].name);
        foreach (var key in new[] { "up", "down", "left", "right" })
        {
            // Each key needs a fresh title scene, since the previous key loaded scene 1; Type also
            // clears the held space.
            Program.Start();
            Assert.Contains("LoadScene 1", Type(key));
        }
    }

    [Fact]
    public void ShipMovesTiltsAndStaysInside()
    {
        // A large life keeps meteor hits from ending play during the test.
        Play().life = 1000;
        Assert.Contains("Ship position (2, 0, 0) rotation (0, 22.23, 0)", Type("right 60"));
        Assert.Contains("Ship position (2, 2, 0) rotation (-22.23, 8.11, 0)", Type("up 60"));
        Assert.Contains("Ship position (-9, -4.5, 0)", Type("left down 900"));
    }

    [Fact]
    public void MeteorsFlyAtTheShipUntilTheLastTwentySeconds()
    {
        Play().life = 1000;
        var z = Engine.scene.Where(o => o.tag == "Enemy").ToDictionary(o => o, o => o.transform.position.z);
        for (var frame = 1; frame <= 6000; frame++)
        {
            Engine.Frame();
            foreach (var meteor in Engine.scene.Where(o => o.tag == "Enemy"))
            {
                var p = meteor.transform.position;
                // A meteor already seen must move 10 to 19 units toward lower z per second (its
                // per-frame change times 60); a new one must appear before 80 s, at z 150 within
                // the x and y ranges.
                Assert.True(p.z >= -15 && (z.TryGetValue(meteor, out var last)
                    ? (last - p.z) * 60 is > 9.99f and < 19.01f
                    : frame < 4800 && p.z == 150 && p.x is >= -10 and <= 9 && p.y is >= -5 and <= 4));
                z[meteor] = p.z;
            }
        }
        Assert.True(z.Count > 100);
        Assert.Contains(z.Keys, meteor => meteor.transform.rotation != Quaternion.identity);
        Assert.DoesNotContain(Engine.scene, o => o.tag == "Enemy");
    }

    [Fact]
    public void ThreeHitsLoseAndTheTitleReturns()
    {
        var ship = Play();
        for (var hit = 1; hit <= 3; hit++)
        {
            // The clone sits on the ship, so both radius-1 colliders overlap in the next frame.
            UnityEngine.Object.Instantiate(ship.global.meteor, ship.transform.position, Quaternion.identity);
            Assert.Contains("Ship sound plays", Type(""));
            Assert.Equal(3 - hit, ship.life);
        }
        var scene = Type("2");
        Assert.DoesNotContain("Ship", scene);
        Assert.Equal(4, Engine.scene.Count(o => o.name == "Explosion"));
        Assert.Contains("flash colour (255, 0, 0, 255) size (10, 10)", scene);
        // The title loads after more than 295 frames but within the next 10.
        Assert.DoesNotContain("LoadScene", Type("295"));
        Assert.Contains("Title position", Type("10"));
    }

    [Fact]
    public void SurvivingWinsAndALaterLossStillTurnsTheFlashRed()
    {
        var ship = Play();
        ship.life = 1000;
        Assert.Contains("flash colour (0, 105, 0, 255) size (120, 120)", Type("6010"));
        Assert.DoesNotContain("LoadScene", Type("280"));
        ship.life = 0;
        Assert.Contains("flash colour (255, 0, 0, 255)", Type("2"));
        Assert.Contains("Title position", Type("18"));
    }

    [Fact]
    public void EarthTurnsAndGrowsUntilThreeHundredOrGameOver()
    {
        var ship = Play();
        var earth = Engine.All<Earth>().Single().transform;
        Assert.Contains("rotation (0, -0.22, 0) scale (1.55, 1.55, 1.55)", Type("10"));
        earth.localScale = new Vector3(299.98f, 299.98f, 299.98f);
        // Starting just under 300, the scale ends at 300.03, so growth stops once it passes 300
        // rather than keeping its earlier pace.
        Assert.Contains("rotation (0, -0.42, 0) scale (300.03, 300.03, 300.03)", Type("10"));
        earth.localScale = new Vector3(1, 1, 1);
        // With no life the scale stays put while the turn continues.
        ship.life = 0;
        Assert.Contains("rotation (0, -0.62, 0) scale (1, 1, 1)", Type("10"));
    }

    [Fact]
    public void TitlePlanetTurns()
    {
        Assert.Contains("Planet position (0, 0, 0) rotation (0, -0.2, 0)", Type("10"));
    }
}

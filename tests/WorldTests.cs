/*
 * Tests the world around the plane in the game scene. The facts cover flying by on-screen stick
 * and by calibrated tilt, enemy damage and scoring, explosions, radar blips, building placement
 * and map blocks, the shadow, the outline shader and the components each plane must carry. The
 * constructor flies in first, so each fact starts in the air.
 */
using UnityEngine;
using Xunit;

public class WorldTests : Play
{
    public WorldTests() => Fly();

    [Fact]
    public void PlaneFliesAndTurnsByStickOrByCalibratedTilt()
    {
        Transform knob = GameObject.Find("knob").transform;
        Vector3 start = Player.position;
        Do("frames 60");
        // 60 frames at 1/60 s move the plane 50 units in z, which is 50 a second, holding heading
        // 0.
        Assert.Equal(50f, Player.position.z - start.z, 0);
        Assert.Equal(0f, Player.eulerAngles.y);

        // Holding the mouse at 300,200 drags the knob 80 to 100 units right. Thirty frames of that
        // turn the plane.
        Do("mouse 300 200");
        Assert.InRange(knob.localPosition.x, 80f, 100f);
        Do("frames 30");
        Assert.InRange(Player.eulerAngles.y, 5f, 60f);
        // After release the knob returns to the centre within 60 frames.
        Do("release", "frames 60");
        Assert.InRange(knob.localPosition.x, 0f, 1f);

        // Switches to tilt, tilts by 0.3 and calibrates. That tilt becomes level, so ten frames
        // leave the heading unchanged.
        Do("press HUD ControlsToggle", "tilt 0.3 0 0", "press Fighter_v2 resetAccel");
        float yaw = Player.eulerAngles.y;
        Do("frames 10");
        Assert.Equal(yaw, Player.eulerAngles.y, 3);
        // Tilt 0.2 past level, sensitivity 5, 30 degrees a second: 0.5 degrees a frame.
        Do("tilt 0.5 0 0");
        Assert.Equal(yaw + 0.5f, Player.eulerAngles.y, 2);

        // After game over, one frame lets it take effect, and the plane no longer moves.
        Get<GameManager>("GameManager").GameOver();
        Do("frames 1");
        start = Player.position;
        Do("frames 10");
        Assert.Equal(start, Player.position);
    }

    [Fact]
    public void OnlyThePlayersKillsScoreAndEachEnemyDiesOnce()
    {
        GameManager game = Get<GameManager>("GameManager");
        DamageManager enemy1 = Get<DamageManager>("Enemy1");
        // Enemy1 starts with 20 HP: one hit of 15 leaves 5 and scores nothing. The second hit
        // kills it, and the third lands on a dead enemy, so it is scored only once at 150.
        enemy1.ApplyDamage(new DamagePackage { Damage = 15, Owner = Player.gameObject });
        Assert.Equal((5, 0), (enemy1.HP, game.Score));
        enemy1.ApplyDamage(new DamagePackage { Damage = 15, Owner = Player.gameObject });
        enemy1.ApplyDamage(new DamagePackage { Damage = 15, Owner = Player.gameObject });
        Assert.Equal((150, 1, 1, 0), (game.Score, game.Killed, game.KilledAirplanes, game.TargetHits));

        // Enemy2 is killed by Target1 rather than the player, so it adds nothing to the score. The
        // 200 is 150 plus 50 for hitting Target1, which also counts as a kill.
        Do("hit Target1 20", "hit Enemy2 20 Target1");
        Assert.Equal((200, 2, 1, 1), (game.Score, game.Killed, game.KilledAirplanes, game.TargetHits));
        Assert.Null(GameObject.Find("Enemy1"));
        Assert.Null(GameObject.Find("Enemy2"));
        // One explosion is left by each destroyed object: Enemy1, Target1 and Enemy2.
        Assert.Equal(3, Object.FindObjectsOfType(typeof(Explosion)).Length);
    }

    [Fact]
    public void ExplosionPushesBodiesPlaysASoundAndGoesAway()
    {
        Do("hit Enemy1 20");
        Assert.NotNull(GameObject.Find("Explosion(Clone)"));
        // The explosion appears at Enemy1's position.
        Assert.Equal(new Vector3(0, 100, 600), GameObject.Find("Explosion(Clone)").transform.position);
        // The blast pushes Enemy2 in +x, while Target1 is left still.
        Assert.InRange(Get<Rigidbody>("Enemy2").velocity.x, 1f, 100f);
        Assert.Equal(0f, Get<Rigidbody>("Target1").velocity.x);
        Assert.Matches("Plays boom[12] at", Output);
        // The explosion is still there after 170 frames and gone by 185, a lifetime of about three
        // seconds.
        Do("frames 170");
        Assert.NotNull(GameObject.Find("Explosion(Clone)"));
        Do("frames 15");
        Assert.Null(GameObject.Find("Explosion(Clone)"));
    }

    [Fact]
    public void RadarShowsTheHeadingAndTheEnemies()
    {
        Do("mouse 300 200", "frames 10");
        // The compass z rotation follows the plane's yaw.
        Assert.Equal(Player.eulerAngles.y, GameObject.Find("compass").transform.localRotation.eulerAngles.z, 2);

        Transform blip1 = GameObject.Find("blip1").transform, blip3 = GameObject.Find("blip3").transform;
        Vector3 offset = GameObject.Find("Enemy1").transform.position - Player.position;
        // A near enemy's blip is its ground offset (x,z) scaled by 0.05.
        Assert.Equal(new Vector3(offset.x, offset.z, 0) * 0.05f, blip1.localPosition);
        offset = GameObject.Find("Target1").transform.position - Player.position;
        // Target1 is more than 2000 away, so its blip is pulled in to the 2000 radius and shrunk.
        // For example, at 4000 away the factor is 0.5, so the blip sits at 2000 * 0.05 = 100 units
        // and shows at half size.
        float far = 2000 / Vector2.Distance(new Vector2(offset.x, offset.z), Vector2.zero);
        Assert.Equal(new Vector3(offset.x, offset.z, 0) * (0.05f * far), blip3.localPosition);
        Assert.Equal(far, blip3.localScale.x, 3);

        Do("hit Enemy1 20", "frames 1");
        // A dead enemy's blip is parked at 200,200.
        Assert.Equal(new Vector3(200, 200, 0), blip1.localPosition);
        Do("frames 20");
        // Within 20 frames the list is refreshed and drops Enemy1, leaving Enemy2 and Target1.
        Assert.Equal(2, Get<RadarSystemMy>("Fighter_v2").enemylist.Length);

        // More enemies than blips: the list is still read.
        Object.Instantiate(GameObject.Find("Enemy2"), Vector3.zero, Quaternion.identity);
        Object.Instantiate(GameObject.Find("Enemy2"), Vector3.zero, Quaternion.identity);
        Do("frames 20", "hit Enemy2 20", "frames 20");
        // The two clones are added, and the original Enemy2 is removed, leaving Target1 and the
        // two clones.
        Assert.Equal(3, Get<RadarSystemMy>("Fighter_v2").enemylist.Length);
    }

    [Fact]
    public void MapPlacesAndRemovesBuildingsAndLaysBlocksOnTheGrid()
    {
        Transform map = GameObject.Find("Map").transform;
        for (int i = 0; i < 5; i++)
            Do("press Map GenerateBuildings");
        // Five rounds of placement leave between 1 and 57 * 6 buildings. Each building's Plane001
        // uses a material whose name is contained in "brick glass".
        Assert.InRange(map.childCount, 1, 57 * 6);
        for (int i = 0; i < map.childCount; i++)
            Assert.Contains(map.GetChild(i).Find("Plane001").GetComponent<Renderer>().material.name, "brick glass");
        Do("press Map DeleteBuildings");
        Assert.Equal(0, map.childCount);

        // Reposition lays a 5 by 5 grid of map blocks 1000 apart, centred on the map's x at z 0,
        // and moves the land block to the map's position.
        map.position = new Vector3(5000, 0, 0);
        Do("press Map Reposition");
        for (int j = -2; j <= 2; j++)
            for (int k = -2; k <= 2; k++)
                Assert.Single(GameObject.FindGameObjectsWithTag("mapblock"), b => b.transform.position == new Vector3(5000 + j * 1000, 0, k * 1000));
        Assert.Equal(map.position, GameObject.Find("landBlock").transform.position);
    }

    [Fact]
    public void ShadowStaysUnderThePlayer()
    {
        Do("mouse 300 100", "frames 30");
        // The shadow stays at the player's x and z but is held at ground height 0.
        Assert.Equal(new Vector3(Player.position.x, 0, Player.position.z), GameObject.Find("Shadow").transform.position);
    }

    [Fact]
    public void OutlineShaderGoesOnThePlaneButNotOnTrailsOrParticles()
    {
        Material body = Player.Find("body").GetComponent<Renderer>().material;
        Assert.Equal("Outline", body.shader.name);
        // The plane's body gets a red outline of width 0.02. The trail and smoke renderers are
        // left with no shader.
        Assert.Equal(new Color(1, 0, 0), body.values["_OutlineColor"]);
        Assert.Equal(0.02f, body.values["_Outline"]);
        Assert.Null(Player.Find("trail").GetComponent<Renderer>().material.shader);
        Assert.Null(Player.Find("smoke").GetComponent<Renderer>().material.shader);
    }

    [Fact]
    public void PlanesBringTheirRequiredParts()
    {
        Assert.NotNull(Get<PlayerManager>("Fighter_v2"));
        Assert.NotNull(Get<PlayerDead>("Fighter_v2"));
        Assert.NotNull(Get<PlayerController>("Fighter_v2"));
        Assert.NotNull(Get<Indicator>("Fighter_v2"));
        Assert.NotNull(Get<AIController>("Enemy1"));
    }
}

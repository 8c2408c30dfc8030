/*
 * Checks the player's movement, jumping, weapons, bombs, camera markers, object pools and score
 * text on map 1, reading results through the PlayerScript, its body Animator, GameCt statics and
 * the active copies in each named pool. Helpers find pooled objects by their clone name and turn a
 * shot's rotation into a whole-degree heading, so tests can tell what was fired and which way.
 */
using System;
using System.Linq;
using Prime31;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

public class PlayerTests
{
    static PlayerScript Player => Object.FindObjectOfType<PlayerScript>();
    static Vector3 Position => Player.transform.position;
    static Animator Body => Player.body.GetComponent<Animator>();

    /// <summary>
    /// Copies are matched by pool name plus (Clone), and only active ones count, so copies handed
    /// back drop out.
    /// </summary>
    static GameObject[] Active(string pool) => Engine.Objects.Where(o => o.name == pool + "(Clone)" && o.activeSelf).ToArray();

    /// <summary>
    /// Rotates the x axis by the shot's rotation and takes its angle in degrees; adding 360 before
    /// the modulo keeps it in 0 to 359, so atan2 180 gives 540 then 180, and -90 gives 270.
    /// </summary>
    static int Heading(GameObject shot)
    {
        Vector3 ahead = shot.transform.rotation * new Vector3(1, 0, 0);
        return (int)MathF.Round(MathF.Atan2(ahead.y, ahead.x) * 180 / MathF.PI + 360) % 360;
    }

    [Fact]
    public void JoystickSectorsWalkFaceAimAndCrouch()
    {
        Game.Map();

        // Stick angles read 90 as right, -90 left, 10 near straight up and 170 near straight down;
        // one second at 90 moves the player 1.5 to 2.5 units.
        Game.Do("stick 90", "wait 1");
        Assert.InRange(Position.x, 1.5f, 2.5f);
        Assert.Equal(1, Player.transform.localScale.x);
        Assert.True(Body.GetFloat("speed") > 0);

        float x = Position.x;
        Game.Do("stick -90", "wait 0.5");
        Assert.Equal(-1, Player.transform.localScale.x);
        Assert.True(Position.x < x - 0.5f);

        Game.Do("stick 10", "wait 0.1");
        Assert.True(Body.GetBool("sight"));

        Game.Do("stick 170", "wait 0.1");
        // Stick 170 crouches: the collider height drops to 0.5 from the 0.7 restored on release.
        Assert.Equal(0.5f, Player.GetComponent<BoxCollider2D>().size.y, 0.01f);
        Assert.True(Body.GetBool("sheet"));

        x = Position.x;
        Game.Do("stick 135", "wait 1");
        // At 135 the player covers only 0.3 to 0.7 units in a second, well under the pace at 90.
        Assert.InRange(Position.x - x, 0.3f, 0.7f);

        Game.Do("release", "wait 0.1");
        Assert.Equal(0.7f, Player.GetComponent<BoxCollider2D>().size.y, 0.01f);
        Assert.False(Body.GetBool("sight") || Body.GetBool("sheet"));
    }

    [Fact]
    public void TheCameraFollowsForwardAndItsLeftEdgeHoldsThePlayerBack()
    {
        Game.Map();

        Game.Do("stick 90", "wait 3");
        float left = GameCt.leftcam;
        // Walking right keeps the camera's left edge 3 units behind the player; walking back, the
        // edge stays and the player stops at it.
        Assert.Equal(Position.x - 3, left, 0.1f);

        Game.Do("stick -90", "wait 4");
        Assert.InRange(GameCt.leftcam, left, left + 0.1f);
        Assert.InRange(Position.x, GameCt.leftcam - 0.1f, GameCt.leftcam + 0.1f);
    }

    [Fact]
    public void JumpByButtonAndByUpArrowRisesAndLandsOnTheGround()
    {
        Game.Map();

        Game.Do("click GetButtonJump", "wait 0.3");
        Assert.True(Position.y > 1.5f);
        Game.Do("wait 1");
        // The player lands back at y 0.6, grounded, and the up arrow then jumps the same way.
        Assert.Equal(0.6f, Position.y, 2);
        Assert.True(Player.GetComponent<CharacterController2D>().isGrounded);

        Game.Do("key UpArrow", "wait 0.3");
        Assert.True(Position.y > 1.5f);
    }

    [Fact]
    public void TheGunFiresRightLeftAndUpWithItsFlash()
    {
        Game.Map();

        Game.Do("click GetButtonAttack", "click GetButtonOutAttack");
        GameObject bullet = Assert.Single(Active("bulletPlayer"));
        Assert.Equal(0, Heading(bullet));
        // The shot starts 0.3 units ahead of the player, with one flash from the light pool facing
        // the same way.
        Assert.Equal(Position.x + 0.3f, bullet.transform.position.x, 2);
        Assert.Equal(0, Heading(Assert.Single(Active("light"))));
        Assert.Contains("[audio] attackGunSound", Game.Log);

        // Firing by H while facing left and aiming up with stick 10 adds shots, so with the first
        // the headings are exactly 0, 90 and 180.
        Game.Do("stick -90", "wait 0.1", "release", "key H", "wait 0.02", "click GetButtonOutAttack");
        Game.Do("stick 10", "wait 0.1", "click GetButtonAttack", "click GetButtonOutAttack");

        Assert.Equal(new[] { 0, 90, 180 }, Active("bulletPlayer").Select(Heading).Distinct().OrderBy(h => h));
    }

    [Theory]
    [InlineData("aka", "attackAkaSound")]
    [InlineData("tiaaka", "attackAkaSound")]
    [InlineData("fire", "attackFireSound")]
    [InlineData("coi", "attackCoiSound")]
    public void APickedUpWeaponSpendsOneRoundAShotFromItsOwnPool(string weapon, string sound)
    {
        Game.Map();
        GameCt.shortgun = false;
        // Every weapon but coi fires through attackak, and only tiaaka's round counter breaks the
        // naming; one shot spends a round, 5 to 4, switches the body to animator layer 1 and uses
        // the weapon's own pool instead of a gun bullet.
        GameCt.attackak = weapon != "coi";
        GameCt.attackcoi = weapon == "coi";
        typeof(GameCt).GetField(weapon).SetValue(null, true);
        var rounds = typeof(GameCt).GetField(weapon == "tiaaka" ? "numbullettiaaka" : "numbullet" + weapon);
        rounds.SetValue(null, 5);

        Game.Do("click GetButtonAttack", "click GetButtonOutAttack");

        Assert.Equal(4, rounds.GetValue(null));
        Assert.Equal((0f, 1f), (Body.GetLayerWeight(0), Body.GetLayerWeight(1)));
        Assert.Single(Active(weapon));
        Assert.Empty(Active("bulletPlayer"));
        Assert.Contains("[audio] " + sound, Game.Log);
    }

    [Fact]
    public void TheKnifeStrikesWhenAnEnemyIsClose()
    {
        Game.Map();
        // With kclinh set the attack takes a copy from the knife pool and fires no bullet.
        GameCt.kclinh = true;

        Game.Do("click GetButtonAttack", "click GetButtonOutAttack");

        Assert.Single(Active("knife"));
        Assert.Empty(Active("bulletPlayer"));
        Assert.Contains("[audio] attackChaoSound", Game.Log);
    }

    [Fact]
    public void BombsByButtonAndByKAreThrownTheWayThePlayerFacesUntilNoneAreLeft()
    {
        Game.Map();

        Game.Do("click GetButtonBom");
        GameObject first = Assert.Single(Active("bomPlayer"));
        Assert.True(first.GetComponent<Rigidbody2D>().velocity.x > 0);
        // Each throw moves the way the player faces and costs one bomb, 15 to 14 to 13; at zero
        // the button throws nothing and the count stays 0.
        Assert.Equal(14, GameCt.numbom);

        Game.Do("stick -90", "wait 0.1", "release", "key K", "wait 0.02");
        GameObject second = Assert.Single(Active("bomPlayer"), bomb => bomb != first);
        Assert.True(second.GetComponent<Rigidbody2D>().velocity.x < 0);
        Assert.Equal(13, GameCt.numbom);

        GameCt.numbom = 0;
        Game.Do("click GetButtonBom");
        Assert.Equal(2, Active("bomPlayer").Length);
        Assert.Equal(0, GameCt.numbom);
    }

    [Fact]
    public void AnEmptyWeaponHandsOverToTheNextWithRoundsElseToTheGun()
    {
        Game.Map();
        GameCt.shortgun = false;
        GameCt.aka = true;
        GameCt.numbullettiaaka = 2;
        // Each 0.02-second frame lets an emptied weapon hand over: aka, at 0 since level start, to
        // tiaaka, then to fire and to coi as each previous count is zeroed.
        Game.Do("wait 0.02");
        Assert.True(GameCt.tiaaka && !GameCt.aka);

        GameCt.numbullettiaaka = 0;
        GameCt.numbulletfire = 3;
        Game.Do("wait 0.02");
        Assert.True(GameCt.fire && !GameCt.tiaaka);

        GameCt.numbulletfire = 0;
        GameCt.numbulletcoi = 1;
        Game.Do("wait 0.02");
        Assert.True(GameCt.coi && GameCt.attackcoi && !GameCt.fire);

        GameCt.numbulletcoi = 0;
        Game.Do("wait 0.02", "click GetButtonAttack", "click GetButtonOutAttack");
        // With no rounds left anywhere the attack falls back to the short gun, layer 0 and a plain
        // bullet.
        Assert.True(GameCt.shortgun);
        Assert.False(GameCt.attackcoi || GameCt.attackak || GameCt.coi);
        Assert.Equal((1f, 0f), (Body.GetLayerWeight(0), Body.GetLayerWeight(1)));
        Assert.Single(Active("bulletPlayer"));
    }

    [Fact]
    public void AtZeroHealthThePlayerTakesNoInputAndPlaysTheDeathPose()
    {
        Game.Map();
        GameCt.heathplayer = 0;

        Game.Do("stick 90", "wait 0.5");

        // At health 0 the stick moves nothing: x stays 0, die_1 plays and the hand is hidden.
        Assert.Equal(0, Position.x, 3);
        Assert.False(GameCt.sttplayer);
        Assert.Equal(Animator.StringToHash("die_1"), Body.GetCurrentAnimatorStateInfo(0).shortNameHash);
        Assert.False(Player.hand.activeSelf);
    }

    [Fact]
    public void TheRocketTurnsAndFliesTowardThePlayer()
    {
        Game.Map();
        var rocket = Object.FindObjectOfType<RocketScript>();
        Vector3 target = MapManager.Instance.posRambo.transform.position;
        float before = (target - rocket.transform.position).magnitude;

        Game.Do("wait 1");

        Vector3 toward = (target - rocket.transform.position).normalized, velocity = rocket.GetComponent<Rigidbody2D>().velocity;
        // After a second the rocket must be over 0.8 units closer, with its velocity along the
        // direction to posRambo above 0.95.
        Assert.True((target - rocket.transform.position).magnitude < before - 0.8f);
        Assert.True(toward.x * velocity.x + toward.y * velocity.y > 0.95f);
    }

    [Fact]
    public void EachMarkerSetsItsFlagsWhenItComesIntoView()
    {
        Game.Map();

        Game.Do("stick 90", "wait 9");

        Assert.True(GameCt.tangxy && GameCt.kttangxy && GameCt.giamxy && GameCt.ktgiamxy && GameCt.dung && GameCt.winmap);
        // Nine seconds of walking passes every marker; the climb and descent start and end x and
        // the win x read 5, 8, 11, 14 and 20.
        Assert.Equal((5f, 8f, 11f, 14f, 20f), (GameCt.vitribatdaulen, GameCt.vitriketthuclen.x, GameCt.vitribatdauxuong, GameCt.vitriketthucxuong.x, GameCt.vitriwin));

        GameCt.vuc = GameCt.boat1 = GameCt.boat2 = true;
        // A type 9 marker on the player clears vuc, boat1 and boat2 in the next frame.
        var marker = new GameObject("marker9").AddComponent<MocCameraScript>();
        marker.loaimoc = 9;
        marker.transform.position = Position;
        Game.Do("wait 0.02");
        Assert.False(GameCt.vuc || GameCt.boat1 || GameCt.boat2);
    }

    [Fact]
    public void GameScoreAddsTheScoreKeepsTheHighestStoresTheTotalAndShowsTheCounts()
    {
        Game.Map();
        GameScore score = GameScore.Instance;

        score.UpdateScoreTextUI(30);
        score.UpdateScoreTextUI(20);
        // The two calls add, 30 plus 20 giving 50, shown with a leading space.
        Assert.Equal(" 50", score.txtScore.text);

        GameCt.highscore = 80;
        score.CheckHightScore();
        Assert.Equal("80", score.highscoreText.text);
        GameCt.score = 120;
        score.CheckHightScore();
        // The best of 80 shows while the score is lower; score 120 beats it and shows in highText.
        Assert.Equal("120", score.highText.text);

        GameCt.totalscore = 10;
        score.TotalScore();
        // The total is the stored 10 plus the score 120, and is saved as well.
        Assert.Equal(("130", 130), (score.totalscore.text, PlayerPrefs.GetInt("strtotalscore")));

        GameCt.numbom = 9;
        Game.Do("wait 0.02");
        Assert.Equal((" 9", " 179"), (score.txtNumberBom.text, score.txtTimer.text));
    }

    [Fact]
    public void DeactivePoolReturnsEveryPool()
    {
        Game.Map();
        PoolScript pools = PoolScript.Instance;
        // Every public PoolScript field is read as a NewObjectPoolerScript, and one copy from each
        // is switched on before DeactivePool.
        var shots = typeof(PoolScript).GetFields().Select(field => ((NewObjectPoolerScript)field.GetValue(pools)).GetPooledObject()).ToList();
        shots.ForEach(shot => shot.SetActive(true));

        pools.DeactivePool();

        Assert.All(shots, shot => Assert.False(shot.activeSelf));
    }

    [Fact]
    public void APoolThatMayNotGrowHasNothingToGiveWhenEveryCopyIsInUse()
    {
        Game.Map();
        NewObjectPoolerScript pool = PoolScript.Instance.aka;
        pool.willGrow = false;
        // With growth off and pooledAmount copies active, the pool has no copy left to give.
        for (int i = 0; i < pool.pooledAmount; i++) pool.GetPooledObject().SetActive(true);

        Assert.Null(pool.GetPooledObject());
    }

    [Fact]
    public void TutorialOpenObShowsItsExit()
    {
        Game.Map();

        Assert.EndsWith("open: tutorialExit", Game.Do("click OpenOb"));
    }
}

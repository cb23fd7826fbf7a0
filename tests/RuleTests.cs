/*
 * Checks the edge rules of the game through the same stubbed frames: when defense applies, which
 * attack key wins, how often the sword sounds, an empty enemy factory, the caps on power cells and
 * on fire hit points, and the high score before and after saving.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// The rules and branches that the gameplay rests on.
/// </summary>
public class RuleTests : GameTest
{
    [Fact]
    public void DefenseIsTakenOnlyFromHitsAtLeastAsLarge()
    {
        Engine.Load(1);
        Frames(1);
        var player = Find<Player>();
        player.receive_damage(0.3f);
        // 0.3 is under the 0.5 defense, so it lands whole; 15 lands as 14.5, leaving 85.2.
        Assert.Equal(99.7f, player._hp, 3);
        player.receive_damage(15);
        Assert.Equal(85.2f, player._hp, 3);
    }

    [Fact]
    public void SpaceWinsOverO()
    {
        Engine.Load(1);
        Frames(5, KeyCode.Space, KeyCode.O);
        Assert.Equal("AttaqueNormale", Find<Player>().GetComponent<Animator>().state);
        Assert.Equal(0, Count<ShockWave>());
    }

    [Fact]
    public void SwordSoundsAtMostOnceEachHalfSecond()
    {
        Engine.Load(1);
        Frames(100, KeyCode.Space);
        // 100 frames are 2 s; one sound per half second allows 3 or 4, depending on where the
        // first one falls.
        Assert.InRange(Heard("sword"), 3, 4);
    }

    [Fact]
    public void FactoryWithoutPrefabsSpawnsNothing()
    {
        Engine.Load(1);
        Find<EnemyFactory>()._prefabs = new GameObject[0];
        Frames(410);
        Assert.Equal(0, Count<Enemy>());
    }

    [Fact]
    public void CellsStayAtFiveAndThePlantNeverOverchargesTheFire()
    {
        Engine.Load(1);
        Frames(1);
        var player = Find<Player>();
        player._powerCell = 5;
        Spawn<PowerCell>(player.transform.position);
        Frames(1);
        Assert.Equal(5, player._powerCell);
        // A player already holding five leaves the cell lying.
        Assert.Equal(1, Count<PowerCell>());

        var fire = Find<Fire>();
        fire._hp = 1450;
        player.transform.position = Find<PowerPlant>().transform.position;
        Frames(1);
        // 1450, less a frame's drain, plus 150 would pass 1500, so the fire stops at its maximum.
        Assert.Equal(fire._maxhp, fire._hp);
        Assert.Equal(4, player._powerCell);
        fire._dmg_per_seconds = 0;
        Frames(1);
        // With the fire full and no longer draining, the plant keeps the remaining cells.
        Assert.Equal(4, player._powerCell);
    }

    [Fact]
    public void HighScoreReadsZeroWhenNeverSavedAndRisesWithABetterScore()
    {
        Engine.Load(2);
        Frames(1);
        Assert.Equal("HighScore: 0\nScore : 0", Find<HighScore>().Txt.text);
        Engine.Load(1);
        Find<Score>().addScore(9);
        Find<Score>().saveScore();
        Engine.Load(2);
        Frames(1);
        Assert.Equal("HighScore: 9\nScore : 9", Find<HighScore>().Txt.text);
    }
}

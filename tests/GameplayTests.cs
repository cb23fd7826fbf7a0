/*
 * Plays each feature through whole frames of the stubbed engine and checks what it leaves behind:
 * scene indices, component fields, UI text and fills, the names of clips heard, and saved prefs.
 * Each test starts its own scene with Engine.Load, and the base constructor gives it a fresh prefs
 * file and an empty audio log. Frames are 0.02 s each, and most expected numbers follow from that:
 * the fire loses 1 hit point a frame, and hits on the player and on enemies here land 0.5 short.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

/// <summary>
/// One test for each thing the game does, from the menu to the high-score screen.
/// </summary>
public class GameplayTests : GameTest
{
    /// <summary>
    /// Loading waits for the end of a frame, so the frame that follows lets a requested scene
    /// appear.
    /// </summary>
    static void Click(string button)
    {
        GameObject.Find(button).GetComponent<My_SceneManager>().OnClick();
        Engine.Frame();
    }

    [Fact]
    public void MenuButtonsLoadTheirSceneAndSixQuits()
    {
        Engine.Load(0);
        Click("Credits");
        Assert.Equal(3, SceneManager.active);
        Click("Menu");
        Click("Play");
        Assert.Equal(1, SceneManager.active);
        Assert.NotNull(Find<Player>());
        Engine.Load(0);
        Click("Quit");
        Assert.True(Application.quitRequested);
    }

    [Fact]
    public void MusicPlaysAnotherClipWhenTheLastEnds()
    {
        Engine.Load(0);
        // 250 frames are 5 s; whichever clip comes first, its end falls inside that time and the
        // end of a second clip does not, so exactly two starts are logged.
        Frames(250);
        Assert.Equal(2, AudioSource.played.Count);
        Assert.All(AudioSource.played, clip => Assert.Contains(clip, Find<AudioPlayer>().clips));
    }

    [Fact]
    public void MenuBackgroundSlidesForwardThenJumpsBack()
    {
        Engine.Load(0);
        Transform background = Find<Slide>().transform;
        var z = new System.Collections.Generic.List<float>();
        // The first frame runs Start and one Update, giving z = 0.1, so z moves 0.1 a frame; once
        // it passes 2 it is set to -2 and moves on to -1.9.
        for (int i = 0; i < 30; i++)
        {
            Frames(1);
            z.Add(background.localPosition.z);
        }
        Assert.Equal(0.1f, z[0], 3);
        int jump = z.IndexOf(-2);
        Assert.True(z[jump - 1] > 2);
        Assert.Equal(-1.9f, z[jump + 1], 3);
    }

    [Fact]
    public void CreditsScrollUp()
    {
        Engine.Load(3);
        Frames(2);
        // Two frames raise the text by 0.2 each.
        Assert.Equal(0.4f, Find<SlideCredits>().transform.position.y, 3);
    }

    [Fact]
    public void PlayerRunsDiagonallyTurningWithTheCameraBehind()
    {
        Engine.Load(1);
        Frames(1);
        Transform player = Find<Player>().transform;
        Frames(50, KeyCode.D, KeyCode.S);
        // 50 frames are 1 s at speed 10 along the normalised (1, 0, -1), so x rises and z falls by
        // 10/√2, about 7.07, from the start at (0, 0, 6).
        Assert.Equal(10 / System.MathF.Sqrt(2), player.position.x, 2);
        Assert.Equal(6 - 10 / System.MathF.Sqrt(2), player.position.z, 2);
        Assert.Equal("Run", player.GetComponent<Animator>().state);
        Assert.Equal(Quaternion.LookRotation(new Vector3(1, 0, -1)), player.rotation);
        // The camera keeps its build offset of (0, 10, -10) from the player.
        Assert.Equal(player.position + new Vector3(0, 10, -10), Camera.main.transform.position);
    }

    [Fact]
    public void SwordHitsAnEnemyForFifteenLessDefenseWithItsSound()
    {
        Engine.Load(1);
        Frames(30, KeyCode.Space);
        var enemy = Spawn<Enemy>(new Vector3(0, 0, 12));
        Frames(1);
        enemy._hp = 20;
        enemy.transform.position = Find<Weapon>().transform.position;
        // With the enemy moved onto the sword, one hit takes its 20 hit points to 5.5: 15 damage
        // less 0.5.
        Frames(1, KeyCode.Space);
        Assert.Equal(5.5f, enemy._hp);
        Assert.True(Heard("sword") > 0);
    }

    [Fact]
    public void ShockWaveCostsTheFireGrowsKillsWithoutScoreAndGoes()
    {
        Engine.Load(1);
        Frames(1);
        var enemy = Spawn<Enemy>(new Vector3(0, 0, 12));
        Frames(3, KeyCode.O);
        Assert.Equal(1, Count<ShockWave>());
        // Four frames have drained 4 hit points, and the shock wave cost 100.
        Assert.Equal(1500 - 4 - 100, Find<Fire>()._hp);
        Frames(49);
        // The wave grows by about one unit of scale a frame.
        Assert.InRange(Find<ShockWave>().transform.localScale.x, 49, 51);
        // The kill leaves one explosion but adds no points.
        Assert.False(enemy);
        Assert.Equal(1, Count<ParticleSystem>());
        Assert.Equal("Score: 0", Find<Score>().Txt.text);
        Frames(52);
        Assert.Equal(0, Count<ShockWave>());
    }

    [Fact]
    public void FactorySpawnsEachIntervalAndEnemiesWalkToTheFire()
    {
        Engine.Load(1);
        // 205 frames are 4.1 s, so the first spawn at the 4 s interval has moved less than half a
        // unit from z = 20 at speed 2.
        Frames(205);
        Enemy enemy = Find<Enemy>();
        Assert.Equal(1, Count<Enemy>());
        Assert.InRange(enemy.transform.position.z, 19.5f, 19.99f);
        Frames(200);
        Assert.Equal(2, Count<Enemy>());
        // 200 frames more bring the second spawn, and 4 s at speed 2 have carried the first enemy
        // about 8 units nearer the fire.
        Assert.True(enemy.transform.position.z < 12);
    }

    [Fact]
    public void EnemyTouchingThePlayerHurtsItUntilTheGameEnds()
    {
        Engine.Load(1);
        Frames(1);
        var player = Find<Player>();
        Spawn<Enemy>(player.transform.position);
        Frames(1);
        // One touch costs the player 4.5: a 5 hit less 0.5.
        Assert.Equal(95.5f, player._hp);
        Assert.Equal(0.95f, Find<PlayerBatteryHp>().ImgHealthBar.fillAmount, 3);
        player._hp = 4;
        Find<Score>().addScore(7);
        Spawn<Enemy>(player.transform.position);
        Frames(1);
        // From 4 hit points the next 4.5 ends the game: scene 2, with the score saved under DATA1.
        Assert.Equal(2, SceneManager.active);
        Assert.Equal(7, PlayerPrefs.GetInt("DATA1"));
    }

    [Fact]
    public void KillScoresExplodesAndDropsACell()
    {
        Engine.Load(1);
        Frames(1, KeyCode.Space);
        var enemy = Spawn<Enemy>(Find<Weapon>().transform.position);
        // A probability of 1 makes the drop certain.
        enemy.spawnWhenDieProbability = 1;
        Frames(1, KeyCode.Space);
        Assert.False(enemy);
        // A kill scores 2.
        Assert.Equal("Score: 2", Find<Score>().Txt.text);
        Assert.Equal(1, Count<PowerCell>());
        Assert.Equal(1, Heard("explosion"));
        Frames(95);
        // The explosion is still there 95 frames after the kill frame and gone 10 frames later, so
        // it lasts about 2 s.
        Assert.Equal(1, Count<ParticleSystem>());
        Frames(10);
        Assert.Equal(0, Count<ParticleSystem>());
    }

    [Fact]
    public void EnemyReachingTheFireCostsFortyAndThreePoints()
    {
        Engine.Load(1);
        Frames(1);
        // At z = 1.2 the enemy's box already overlaps the fire's: twice the gap, 2.4, is under the
        // summed depths 2 + 1.
        var enemy = Spawn<Enemy>(new Vector3(0, 0, 1.2f));
        Frames(1);
        Assert.False(enemy);
        // Two frames of drain plus 40 for the enemy; the score also drops by 3, and no explosion
        // is made.
        Assert.Equal(1500 - 2 - 40, Find<Fire>()._hp);
        Assert.Equal("Score: -3", Find<Score>().Txt.text);
        Assert.Equal(0, Count<ParticleSystem>());
        Assert.Equal(1, Heard("fire hurt"));
    }

    [Fact]
    public void FireDrainsEachStepAndItsEndSavesTheScore()
    {
        Engine.Load(1);
        Frames(10);
        var fire = Find<Fire>();
        Assert.Equal(1490, fire._hp);
        Assert.Equal(1490f / 1500, Find<PlayerBatteryHp>().ImgBatteryCharge.fillAmount, 3);
        Find<Score>().addScore(5);
        fire._hp = 1;
        Frames(1);
        Assert.Equal(2, SceneManager.active);
        Assert.Equal(5, PlayerPrefs.GetInt("DATA1"));
    }

    [Fact]
    public void PlayerPicksUpCellsAndThePlantRechargesTheFire()
    {
        Engine.Load(1);
        Frames(1);
        var player = Find<Player>();
        var cell = Spawn<PowerCell>(player.transform.position);
        Frames(1);
        Assert.Equal(1, player._powerCell);
        Assert.False(cell);
        var fire = Find<Fire>();
        fire._hp = 1000;
        player.transform.position = Find<PowerPlant>().transform.position;
        Frames(2);
        // Two frames of drain, then 150 for the one cell delivered at the plant.
        Assert.Equal(1000 - 2 + 150, fire._hp);
        Assert.Equal(0, player._powerCell);
    }

    [Fact]
    public void ScoreTextShowsTheScore()
    {
        Engine.Load(1);
        Frames(1);
        Find<Score>().addScore(7);
        Frames(1);
        Assert.Equal("Score: 7", Find<Score>().Txt.text);
    }

    [Fact]
    public void GameOverShowsTheBestAndTheLastScore()
    {
        // DATA0 holds the best score and DATA1 the last one.
        PlayerPrefs.SetInt("DATA0", 20);
        Engine.Load(1);
        Frames(1);
        Find<Score>().addScore(9);
        Find<Fire>()._hp = 1;
        Frames(2);
        Assert.Equal("HighScore: 20\nScore : 9", Find<HighScore>().Txt.text);
    }
}

/*
 * Drives the game through Program.BuildScene and the stub's PlayFrame. Each test runs frames and
 * then checks the dealt swatches, the question's entry animation or the handling of clicks.
 * Swatches are judged by their color against the question's color.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class GameTests
{
    readonly GameManager game = Program.BuildScene();
    List<Transform> Swatches => game.answerGroup.children;

    void Frames(int count) { while (count-- > 0) game.PlayFrame(); }
    /// <summary>
    /// Compares only red, green and blue and ignores alpha, so a bound of 0 demands an exact match.
    /// </summary>
    bool Near(Transform swatch, float most)
    {
        Color a = swatch.gameObject.GetComponent<Image>().color, b = game.question.color;
        return new[] { a.r - b.r, a.g - b.g, a.b - b.b }.All(d => Math.Abs(d) <= most);
    }

    [Fact]
    public void ADealReplacesTheSwatches()
    {
        Frames(1);
        // Copied because Swatches returns the live children list, which the deal changes.
        var last = Swatches.ToList();
        game.ResetMe();
        Assert.InRange(Swatches.Count, 3, 6);
        Assert.Empty(Swatches.Intersect(last));
        Assert.Single(Swatches, s => Near(s, 0));
        Assert.All(Swatches, s => Assert.True(s.gameObject.activeSelf && Near(s, 0.1f)));
    }

    [Fact]
    public void StartSavesTheRestPoseThatTheQuestionFliesInTo()
    {
        var question = game.question;
        var pose = question.transform.localPosition = new Vector3(5, 6, 7);
        Frames(1);
        // With a pose y of 6, the first frame must place the question at y 206 or higher, turned
        // at least 90 degrees.
        Assert.True(question.transform.localPosition.y >= 206 && question.transform.localEulerAngles.z >= 90);
        Frames(1);
        Assert.True(question.color.a < 0.1f);
        // This makes 65 frames in all, just over one second at 1/64 second each.
        Frames(63);
        Assert.True(question.color.a == 1 && question.transform.localEulerAngles.z == 0);
        Assert.Equal(pose, question.transform.localPosition);
    }

    [Fact]
    public void OnlyTheRightClickDealsAgain()
    {
        var log = new System.IO.StringWriter();
        Console.SetOut(log);
        Frames(1);
        var round = Swatches.ToList();
        // The exact match is the answer, and wrong is whichever of the first two swatches it
        // isn't.
        int right = round.FindIndex(s => Near(s, 0)), wrong = right == 0 ? 1 : 0;
        round[wrong].gameObject.GetComponent<Button>().onClick.Invoke();
        Assert.Equal(round, Swatches);
        round[right].gameObject.GetComponent<Button>().onClick.Invoke();
        Assert.Equal($"{wrong}\nIncorrect!\n{right}\n", log.ToString());
        Assert.NotEqual(round, Swatches);
    }
}

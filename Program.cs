/*
 * Builds a scene with a GameManager, a question image, a hidden answer template and an answer
 * group, then plays it in the console: frames run, the colors print, and the typed index clicks
 * that swatch.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
    public static GameManager BuildScene()
    {
        var game = new GameObject().AddComponent<GameManager>();
        game.question = new GameObject().AddComponent<Image>();
        var template = new GameObject();
        template.SetActive(false);
        template.AddComponent<Button>();
        game.AnswerTemplate = template.AddComponent<Image>();
        game.answerGroup = new GameObject().transform;
        return game;
    }

    static void Main()
    {
        var game = BuildScene();
        // children is a readonly list, so this one reference sees every swatch later added or
        // removed.
        var swatches = game.answerGroup.children;
        while (true)
        {
            // At 1/64 second per frame, this runs exactly 96 frames.
            for (float t = 0; t < 1.5f; t += Time.deltaTime) game.PlayFrame();
            Console.WriteLine($"Question: {game.question.color} at {game.question.transform.localPosition}");
            for (int i = 0; i < swatches.Count; i++) Console.WriteLine($"{i}: {swatches[i].gameObject.GetComponent<Image>().color}");
            if (!int.TryParse(Console.ReadLine(), out int n)) return;
            if (n >= 0 && n < swatches.Count) swatches[n].gameObject.GetComponent<Button>().onClick.Invoke();
        }
    }
}

/*
 * Runs a color-matching round: the question image animates in from a random offset and tilt while
 * fading in, then takes a random color. Answer buttons get near-miss colors, and exactly one gets
 * the true color. Each button passes its index to TestMe, and a correct pick calls ResetMe for a
 * new round; correctAnswer and answers carry the round's state.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class GameManager : MonoBehaviour
{

    private Vector3 questionPos;
    private Vector3 questionRot;

    public Image question;
    public Image AnswerTemplate;
    public Transform answerGroup;
    Color currentColor = new Color(0, 0, 0);
    int correctAnswer = 0;
    List<GameObject> answers = new List<GameObject>();
    

    void Start()
    {
        // Save these values off.
        questionPos = question.transform.localPosition;
        questionRot = question.transform.localEulerAngles;

        ResetMe();
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void ResetMe()
    {
        // question position.
        float x = Random.Range(-350.0f, 350.0f);
        float y = Random.Range(200.0f, 450.0f);
        float z = Random.Range(90.0f, 359.0f);
        // The two-argument constructor sets z to 0 rather than to questionPos.z.
        Vector3 startPos = new Vector3(questionPos.x + x, questionPos.y + y);
        Vector3 startRot = new Vector3(questionRot.x, questionRot.y, questionRot.z + z);
        // Stops any earlier animation so two coroutines don't write the same transform.
        StopAllCoroutines();
        StartCoroutine(moveQuestion(startPos, startRot));

        for(int i = 0; i < answers.Count; i++)
        {
            Destroy(answers[i]);
        }
        answers.Clear();

        // question color.
        float r = Random.Range(0.0f, 1.0f);
        float g = Random.Range(0.0f, 1.0f);
        float b = Random.Range(0.0f, 1.0f);
        currentColor = new Color(r, g, b);
        question.color = currentColor;

        // answers.
        int count = Random.Range(3, 7);
        for (int i = 0; i < count; i++)
        {
            GameObject answer = Instantiate(AnswerTemplate.gameObject, answerGroup);
            answer.SetActive(true);
            float dr = Random.Range(-0.1f, 0.1f);
            float dg = Random.Range(-0.1f, 0.1f);
            float db = Random.Range(-0.1f, 0.1f);
            Color wrongColor = new Color(currentColor.r + dr, currentColor.g + dg, currentColor.b + db);
            answer.GetComponent<Image>().color = wrongColor;
            // A per-iteration copy; capturing i directly would make every button report count.
            int index = i;
            answer.GetComponent<Button>().onClick.AddListener(() => TestMe(index));
            answers.Add(answer);
        }

        // The chosen button's jittered color is overwritten with the exact one.
        correctAnswer = Random.Range(0, count);
        answers[correctAnswer].GetComponent<Image>().color = currentColor;
    }


    public IEnumerator moveQuestion(Vector3 pos, Vector3 rot)
    {
        float i = 0;
        while (i < 1.5f)
        {
            Color oldColor = new Color(question.color.r, question.color.g, question.color.b, 0);
            Color newColor = new Color(question.color.r, question.color.g, question.color.b, 1);
            // Lerp clamps t at 1, so after one second the fade and motion are complete, and the
            // last half second only repeats the final pose.
            question.color = Color.Lerp(oldColor, newColor, i / 1.0f);
            question.transform.localPosition = Vector3.Lerp(pos, questionPos, i / 1.0f);
            question.transform.localEulerAngles = Vector3.Lerp(rot, questionRot, i / 1.0f);
            i += Time.deltaTime;
            yield return null;
        }
    }

    public void TestMe(int value)
    {
        Debug.Log(value);
        if(value == correctAnswer)
        {
            ResetMe();
        }
        else
        {
            // A wrong pick leaves the current round unchanged.
            Debug.Log("Incorrect!");
        }
    }
}

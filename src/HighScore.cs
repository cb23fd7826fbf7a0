/*
 * Shows the best and last scores that Score.saveScore stores as DATA0 and DATA1;
 * PlayerPrefs.GetInt yields 0 for a missing key.
 */
using UnityEngine;

public class HighScore : MonoBehaviour
{
    public UnityEngine.UI.Text Txt;
    // Start is called before the first frame update
    void Start()
    {
        SetScore();
    }

    public void SetScore()
    {
        string HighScore = PlayerPrefs.GetInt("DATA0").ToString();
        string CurrentScore = PlayerPrefs.GetInt("DATA1").ToString();
        Txt.text = string.Format("HighScore: {0}\nScore : {1}", HighScore, CurrentScore);
    }
}

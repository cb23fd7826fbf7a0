/*
 * Holds the running score and redraws it every frame. saveScore stores it as the last score
 * (DATA1) and raises the best score (DATA0) when it is beaten.
 */
using UnityEngine;

public class Score : MonoBehaviour
{
    public UnityEngine.UI.Text Txt;
    private int _score = 0;

    public void addScore(int score)
    {
        _score += score;
    }

    private void Update()
    {
        SetScore(_score);
    }

    public void SetScore(int score)
    {
        Txt.text = string.Format("Score: {0}", score);
    }

    public void saveScore()
    {
        if (PlayerPrefs.GetInt("DATA0") < _score)
        {
            PlayerPrefs.SetInt("DATA0", _score);
        }
        PlayerPrefs.SetInt("DATA1", _score);
    }
}

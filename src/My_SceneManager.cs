using UnityEngine;
using UnityEngine.SceneManagement;

public class My_SceneManager : MonoBehaviour
{
    public int _target;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void OnClick()
    {
        // Index 6 means quit; the editor ignores Quit so the load below still runs there.
        if (_target == 6)
        {
            Application.Quit();
        }
        SceneManager.LoadScene(_target);
    }
}

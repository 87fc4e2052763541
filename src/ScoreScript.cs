using UnityEngine;
using UnityEngine.UI;

public class ScoreScript : MonoBehaviour
{
    /// <summary>
    /// Static, so every score label and every writer share one value across scenes.
    /// </summary>
    public static int scoreValue = 0;
    Text score;

    // Start is called before the first frame update
    void Start()
    {
        score = GetComponent<Text>();
    }

    // Update is called once per frame
    void Update()
    {
        // Refreshed every frame, so writers only need to change scoreValue.
        score.text = "" + scoreValue;
    }
}

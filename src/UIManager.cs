using UnityEngine;
using UnityEngine.UI;

public class UIManager : MonoBehaviour
{
    private Image hp;

    // Start is called before the first frame update
    void Start()
    {
        hp = GameObject.Find("Canvas").transform.Find("HP").GetComponent<Image>();
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void UpdateHP(int life)
    {
        // Maps hp 0–100 onto fill 0–1. For example, 35 hp gives a fill of 0.35.
        hp.fillAmount = life / 100.0f;
    }
}

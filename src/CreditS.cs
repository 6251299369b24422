using UnityEngine;
using UnityEngine.SceneManagement;
public class CreditS : MonoBehaviour
{
    bool isSiapKlik;
    // Start is called before the first frame update
    void Start()
    {
        isSiapKlik = false;
    }

    // Update is called once per frame
    void Update()
    {
        // GetMouseButton accepts a held button as well as a fresh press, but only after kelarAnim
        // has run.
        if (Input.GetMouseButton(0) && isSiapKlik)
        {
            SoundManager.instance.Stop_BGM("Credit");
            SoundManager.instance.PlayBGM("Amb");
            SceneManager.LoadScene("scenes01");
        }
    }
    public void kelarAnim()
    {
        isSiapKlik = true;
    }
}

/*
 * Runs the main menu's intro. Start queues delayed DOTween moves that bring each element in, then
 * starts endless yoyo pulses, drift and sway. It also makes sure the background music object is
 * playing and starts a coroutine that keeps swapping Cake1's sprite. Play1 and Policy both play
 * the click sound and wait half a second before loading scene 1 or opening a web page. Escape
 * quits the application.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using DG.Tweening;
using System.Collections;


public class Main_Menu_A : MonoBehaviour
{
    public GameObject Text;
    public GameObject Play,Couple;
    public GameObject Cake1, Cake2;
    public GameObject CoupleS;
    public Sprite[] Cakes;

    void Start ()
    {
        Couple.transform.DOMove(new Vector3(-1.81f, -1.39f, 0), 2.0f).SetEase(Ease.Linear).SetDelay(0.5f);
        Cake2.transform.DOMove(new Vector3(1.04f, 0, 0), 0.5f).SetEase(Ease.Linear).SetDelay(2);
        CoupleS.transform.DOMove(new Vector3(-0.937f, -0.43f, 0), 0.5f).SetEase(Ease.OutBack).SetDelay(2.4f);
        Cake1.transform.DOMove(new Vector3(2.3f, -1.02f, 0), 0.5f).SetEase(Ease.InOutBack).SetDelay(2.8f);
        Play.transform.DOMove(new Vector3(0.725f, -1.929f, 0), 0.5f).SetEase(Ease.InOutBack).SetDelay(3.2f);
        Text.transform.DOMove(new Vector3(0, 3.741f, 0), 0.5f).SetEase(Ease.InOutBack).SetDelay(2.3f);

        // A loop count of -1 repeats forever, and Yoyo plays each cycle back, so the text pulses
        // between its own scale and 0.95.
        Text.transform.DOScale(new Vector3(0.95f, 0.95f, 0), 0.7f).SetEase(Ease.OutBack).SetLoops(-1, LoopType.Yoyo);

        Play.transform.DOScale(new Vector3(0.95f,0.95f,0), 0.5f).SetEase(Ease.OutBack).SetLoops(-1, LoopType.Yoyo);

        // This starts after 3 s, once the entrance move begun at 2.4 s has finished at 2.9 s. It
        // then drifts between the two x positions every 4 s.
        CoupleS.transform.DOMove(new Vector3(-1.99f, -0.43f, 0), 4.0f).SetEase(Ease.Linear).SetLoops(-1, LoopType.Yoyo).SetDelay(3);

        CoupleS.transform.DORotate(new Vector3(0, 0, -7.92f), 1, RotateMode.WorldAxisAdd).SetLoops(-1, LoopType.Yoyo).SetEase(Ease.Linear).SetDelay(2);

        // The music is started only when it is not already playing, so a running track is not
        // restarted.
        if (!GameObject.Find("Bg_Sound").GetComponent<AudioSource>().isPlaying)
        {
            GameObject.Find("Bg_Sound").GetComponent<AudioSource>().Play();
        }
        StartCoroutine("Cahnge_Cake");
      
  }
    /// <summary>
    /// Waits 2.8 s, shows Cakes[1] for 2 s, restores Cakes[0], then starts itself again, so the
    /// swap repeats every 4.8 s. Cakes needs at least two sprites.
    /// </summary>
    IEnumerator Cahnge_Cake()
    {
        yield return new WaitForSeconds(2.8f);
       



        Cake1.GetComponent<SpriteRenderer>().sprite = Cakes[1];

        yield return new WaitForSeconds(2.0f);

        Cake1.GetComponent<SpriteRenderer>().sprite = Cakes[0];

        StartCoroutine("Cahnge_Cake");
    }
    IEnumerator Play1()
    {
        GameObject.Find("Click_S").GetComponent<AudioSource>().Play();
        // The wait lets the click sound be heard before the scene changes.
        yield return new WaitForSeconds(0.5f);
        SceneManager.LoadScene (1);
    }
    IEnumerator Policy()
    {
        GameObject.Find("Click_S").GetComponent<AudioSource>().Play();
        yield return new WaitForSeconds(0.5f);
        Application.OpenURL("http://www.studio.example/privacy-policy/");
    }
    void Update ()
    {
        if (Input.GetKey (KeyCode.Escape))
            Application.Quit ();
    }
}

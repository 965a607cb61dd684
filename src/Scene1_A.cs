/*
 * Runs the cake-choice screen. Start slides the two cakes in and starts looping pulse and sway
 * tweens. Select_One records the chosen cake in GameManager_A, locks both buttons, brings the
 * choice to the centre in front, and moves the Next button in. Next1 shows an interstitial ad,
 * then loads scene 2 for cake 1 or scene 3 otherwise. Escape loads scene 0.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using DG.Tweening;
using System.Collections;

public class Scene1_A : MonoBehaviour
{
    public GameObject Cake1,Cake2,Text;
    public GameObject Next;
    public GameObject loading;
    void Start ()
    {
        Cake1.transform.DOMove(new Vector3(-1.62f, -0.9f, 0), 0.5f).SetEase(Ease.Linear).SetDelay(0.5f);
        Cake2.transform.DOMove(new Vector3(1.81f, -0.9f, 0), 0.5f).SetEase(Ease.Linear).SetDelay(0.8f);
        Next.transform.DOScale(new Vector3(0.55f, 0.55f, 0), 0.5f).SetEase(Ease.OutBack).SetLoops(-1, LoopType.Yoyo);
        Text.transform.DORotate(new Vector3(0, 0, -7), 1.5f, RotateMode.WorldAxisAdd).SetLoops(-1, LoopType.Yoyo).SetEase(Ease.Linear);

    }
    /// <summary>
    /// The object name is built from cake, so GameObject.Find needs an object named "Cake" plus
    /// that number, such as Cake1 or Cake2.
    /// </summary>
    void Select_One(int cake)
    {
        GameManager_A.Instance.Select_One = cake;
        // Disabling both buttons stops a second pick after the first.
        Cake1.GetComponent<tk2dButton>().enabled = false;
		Cake2.GetComponent<tk2dButton>().enabled = false;
        // Both cakes drop to order 0 first, so only the chosen one, raised to 10 below, draws in
        // front.
        Cake1.GetComponent<SpriteRenderer>().sortingOrder = 0;
        Cake2.GetComponent<SpriteRenderer>().sortingOrder = 0;

        GameObject.Find("Cake" + cake).transform.DOMove(new Vector3(0,-0.9f, 0), 0.5f).SetEase(Ease.Linear);
        GameObject.Find("Cake" + cake).transform.DOScale(new Vector3(1,1, 0), 0.5f).SetEase(Ease.Linear);
        GameObject.Find("Cake" + cake).GetComponent<SpriteRenderer>().sortingOrder = 10;
        GameObject.Find("Particle_1").GetComponent<ParticleSystem>().Play();
        GameObject.Find("Particle_S").GetComponent<AudioSource>().Play();
         Next.transform.DOMove(new Vector3(2.46f, 1.33f, 0), 0.3f).SetEase(Ease.InOutBounce).SetDelay(0.6f);
    }

    IEnumerator Next1()
    {
        GameObject.Find("Click_S").GetComponent<AudioSource>().Play();
        loading.SetActive(true);
        // The short wait lets the loading overlay appear before the ad call. With the later 1.4 s,
        // that makes 1.5 s in all before the scene loads.
        yield return new WaitForSeconds(0.1f);
        AdsHandler.Instance.ShowIntestitial();
        yield return new WaitForSeconds(1.4f);
        // Only cake 1 goes to scene 2; any other value sets Flavour to 6 first and loads scene 3.
        if (GameManager_A.Instance.Select_One==1)
        {
            SceneManager.LoadScene(2);
        }
        else
        {
            GameManager_A.Instance.Flavour = 6;
            SceneManager.LoadScene(3);
        }
    }
    void Update ()
    {
        // GetKey is true on every frame the key is held, so the load is requested each of those
        // frames.
        if (Input.GetKey (KeyCode.Escape))
            SceneManager.LoadScene (0);
    }
}

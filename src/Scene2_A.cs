/*
 * Runs a selection screen: Start wobbles Text forever, resets GameManager_A's shared Flavour to 0
 * and slides Container in two steps. Select_Flav stores the pick, moves Next into place and plays
 * a particle effect and sound found by object name; Next1 plays a click and loads build index 3,
 * while Escape loads index 1.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using UnityEngine.SceneManagement;

public class Scene2_A : MonoBehaviour
{


    public GameObject Text;
    public GameObject Next;
    public GameObject Container;

    void Start()
    {
        Text.transform.DORotate(new Vector3(0, 0, 7), 1.5f, RotateMode.WorldAxisAdd).SetLoops(-1, LoopType.Yoyo).SetEase(Ease.Linear);
        GameManager_A.Instance.Flavour = 0;
        // Delays of 0.3 s and 0.6 s chain the two moves, so the second starts just as the 0.3 s
        // first move ends.
        Container.transform.DOLocalMove(new Vector3(-1.6f, -5.9605e-08f, 0), 0.3f).SetEase(Ease.Linear).SetDelay(0.3f);
        Container.transform.DOLocalMove(new Vector3(5.062f, -5.9605e-08f, 0), 0.3f).SetEase(Ease.Linear).SetDelay(0.6f);

    }
    public void Select_Flav(int Flv)
    {
        // Loops forever, so only the first pick (Flavour still 0 from Start) starts the pulse on Next.
        if (GameManager_A.Instance.Flavour == 0)
        {
            Next.transform.DOScale(new Vector3(0.55f, 0.55f, 0), 0.5f).SetEase(Ease.OutBack).SetLoops(-1, LoopType.Yoyo);
        }
        GameManager_A.Instance.Flavour = Flv;
        Next.transform.DOMove(new Vector3(2.46f, 1.33f, 0), 0.3f).SetEase(Ease.InOutBounce).SetDelay(0.6f);
        GameObject.Find("Particle_1").GetComponent<ParticleSystem>().Play();
        GameObject.Find("Particle_S").GetComponent<AudioSource>().Play();
    }
    IEnumerator Next1()
    {
        GameObject.Find("Click_S").GetComponent<AudioSource>().Play();
        // The 0.5 s wait lets the click sound play before the scene change.
        yield return new WaitForSeconds(0.5f);
        SceneManager.LoadScene(3);

    }
    private void Update()
    {
        if (Input.GetKey(KeyCode.Escape))
        {
            SceneManager.LoadScene(1);
        }
    }
}

/*
 * Drives a step-by-step mixing scene in which each ingredient coroutine snaps its item over the
 * bowl, tilts it, plays its particles, growing layer and sound, tilts it back, then usually
 * advances the pointer and adds Drag_A to the next item. The order runs flour, Egg2, Egg1, butter,
 * sugar, salt, powder, milk, then plate or spoon. Shared state lives in GameManager_A.Instance:
 * IndPosition indexes IndPos for the pointer, Select_One picks the fruit branch, Flavour picks
 * sprites, and Check_Complete is a one-shot finish flag. Start resets both, Update runs the finish
 * when the flag turns false, and Next1 leaves the scene.
 */
using System.Collections;
using DG.Tweening;
using UnityEngine;
using UnityEngine.SceneManagement;

public class Scene3_A : MonoBehaviour {
    public GameObject Flour;
    public GameObject Egg1;
    public GameObject Egg2;
    public GameObject ButterB;
    public GameObject Sugar;
    public GameObject Salt;
    public GameObject Powder;
    /// <summary>
    /// Pointer targets indexed by GameManager_A.Instance.IndPosition; Start uses index 0 and each
    /// IndMove call adds one, so the five IndMove calls here need at least six entries.
    /// </summary>
    public Vector3[] IndPos;
    public GameObject Ind;
    public Sprite EggSp;
    public GameObject Milk;
    public GameObject Plate;
    public GameObject Itm1;
    public GameObject Itm2;
    public GameObject Itm3;
    public GameObject Spoon;
    public Sprite[] SpoonSp;
    /// <summary>
    /// Indexed by Flavour minus one, so a Flavour of 1 selects element 0; Layers is indexed the
    /// same way.
    /// </summary>
    public Sprite[] Fruits;
    public Sprite[] Layers;
    public GameObject B1;
    /// <summary>
    /// Play_Part picks from indices 0 to 5, so this array needs at least six materials.
    /// </summary>
    public Material[] MyMaterials;
    public GameObject Next;
    public GameObject Layer_Anim;

    void Start() {
        // Resets the pointer to its first target and sets the finish flag to true, so Update stays
        // idle until something sets Check_Complete to false.
        GameManager_A.Instance.IndPosition = 0;
        GameManager_A.Instance.Check_Complete = true;

        // Infinite yoyo loop makes the pointer pulse for the whole scene, independent of the move
        // tweens IndMove starts later.
        Ind.transform.DOScale(new Vector3(0.65f, 0.65f, 0), 0.5f).SetEase(Ease.OutBack).SetLoops(-1, LoopType.Yoyo);
        Ind.transform.DOMove(IndPos[GameManager_A.Instance.IndPosition], 0.5f).SetEase(Ease.Linear).SetDelay(0.3f);
        // Only in the Select_One == 1 branch are the three fruit items and the layer sprite
        // swapped to the chosen flavour; otherwise they keep their scene sprites.
        if (GameManager_A.Instance.Select_One == 1) {
            for (int a = 1; a < 4; a++) {
                GameObject.Find("Itm" + a).GetComponent<SpriteRenderer>().sprite = Fruits[GameManager_A.Instance.Flavour - 1];
            }
            Layer_Anim.GetComponent<SpriteRenderer>().sprite = Layers[GameManager_A.Instance.Flavour - 1];
        }

        AdsHandler.Instance.ShowChartbost();
    }
    IEnumerator Rotate_Flour() {
        // A 0.001 second tween works as an instant snap to the pour position, while still going
        // through DOTween like the other moves.
        Flour.transform.DOMove(new Vector3(0.97f, 2.45f, 0), 0.001f).SetEase(Ease.Linear);
        // Drops the pointer behind the scene during the pour; IndMove sets it back to 10 when the
        // step ends.
        Ind.GetComponent<Renderer>().sortingOrder = 0;
        yield return new WaitForSeconds(0.2f);
        Flour.transform.DORotate(new Vector3(0f, 0f, 100), 0.4f).SetEase(Ease.Linear);
        yield return new WaitForSeconds(0.4f);
        GameObject.Find("Particle_F").GetComponent<ParticleSystem>().Play();
        // Flour_L grows to full size over 4 seconds, matching the 4.3 second wait below so the
        // pour ends just after the layer fills.
        GameObject.Find("Flour_L").transform.DOScale(new Vector3(1, 1, 0), 4f).SetEase(Ease.Linear);
        GameObject.Find("Flour_S").GetComponent<AudioSource>().Play();
        yield return new WaitForSeconds(4.3f);
        Flour.transform.DORotate(new Vector3(0f, 0f, 0), 0.3f).SetEase(Ease.Linear);
        Play_Part();
        yield return new WaitForSeconds(0.3f);
        // Pointer advances before Egg2 becomes draggable, so the hint shows the next item as soon
        // as it can be picked up.
        IndMove();
        Egg2.AddComponent<Drag_A>();
        Flour.transform.DOMove(new Vector3(-7f, 2.45f, 0), 0.3f).SetEase(Ease.Linear);
    }
    /// <summary>
    /// Handles Egg2 and hands control to Egg1 by adding Drag_A to it; the yolk tweens to the bowl
    /// in 0.2 seconds and is destroyed right after the matching wait, leaving the Egg_L1 layer in
    /// its place.
    /// </summary>
    IEnumerator Break_Egg4() {
        Egg2.transform.DOLocalMove(new Vector3(-3.41f, 3.92f, 0), 0.001f).SetEase(Ease.Linear);
        Ind.GetComponent<Renderer>().sortingOrder = 0;
        yield return new WaitForSeconds(0.2f);
        Egg2.GetComponent<SpriteRenderer>().sprite = EggSp;
        GameObject.Find("Yolk1").transform.DOMove(new Vector3(-1.304f, 0.5f, 0), 0.2f).SetEase(Ease.Linear);
        GameObject.Find("Egg_S").GetComponent<AudioSource>().Play();
        yield return new WaitForSeconds(0.2f);
        Destroy(GameObject.Find("Yolk1"));
        GameObject.Find("Egg_L1").transform.DOScale(new Vector3(1, 1, 0), 0.1f).SetEase(Ease.OutBounce);
        Play_Part();
        yield return new WaitForSeconds(0.2f);
        IndMove();
        // Snaps the empty shell off to the left, outside the working area.
        Egg2.transform.DOLocalMove(new Vector3(-12.41f, 3.92f, 0), 0.001f).SetEase(Ease.Linear);
        Egg1.AddComponent<Drag_A>();
    }
    /// <summary>
    /// Same as Break_Egg4 but for Egg1, Yolk2 and Egg_L2, and it hands control to the butter.
    /// </summary>
    IEnumerator Break_Egg1() {
        Egg1.transform.DOLocalMove(new Vector3(-3.5f, 3.92f, 0), 0.001f).SetEase(Ease.Linear);
        Ind.GetComponent<Renderer>().sortingOrder = 0;
        yield return new WaitForSeconds(0.2f);
        Egg1.GetComponent<SpriteRenderer>().sprite = EggSp;
        GameObject.Find("Yolk2").transform.DOMove(new Vector3(-1.304f, 0.5f, 0), 0.2f).SetEase(Ease.Linear);
        GameObject.Find("Egg_S").GetComponent<AudioSource>().Play();
        yield return new WaitForSeconds(0.2f);
        Destroy(GameObject.Find("Yolk2"));
        GameObject.Find("Egg_L2").transform.DOScale(new Vector3(1, 1, 0), 0.1f).SetEase(Ease.OutBounce);
        Play_Part();
        yield return new WaitForSeconds(0.2f);
        IndMove();
        Egg1.transform.DOLocalMove(new Vector3(-12.41f, 3.92f, 0), 0.001f).SetEase(Ease.Linear);
        ButterB.AddComponent<Drag_A>();
    }
    IEnumerator Rotate_Butter() {
        ButterB.transform.DOMove(new Vector3(0.97f, 2.45f, 0), 0.001f).SetEase(Ease.Linear);
        Ind.GetComponent<Renderer>().sortingOrder = 0;
        yield return new WaitForSeconds(0.2f);
        ButterB.transform.DORotate(new Vector3(0f, 0f, 90), 0.4f).SetEase(Ease.Linear);
        yield return new WaitForSeconds(0.4f);
        GameObject.Find("Particle_B").GetComponent<ParticleSystem>().Play();
        // Delay of 1.7 seconds plus 0.2 seconds of growth finishes at 1.9 seconds, just inside the
        // 2 second wait that follows.
        GameObject.Find("Butter_L").transform.DOScale(new Vector3(1, 1, 0), 0.2f).SetEase(Ease.Linear).SetDelay(1.7f);
        yield return new WaitForSeconds(2f);
        ButterB.transform.DORotate(new Vector3(0f, 0f, 0), 0.3f).SetEase(Ease.Linear);
        Play_Part();
        yield return new WaitForSeconds(0.3f);
        IndMove();
        Sugar.AddComponent<Drag_A>();
        ButterB.transform.DOMove(new Vector3(-7f, 2.45f, 0), 0.3f).SetEase(Ease.Linear);
    }
    IEnumerator Rotate_Sugar() {
        Ind.GetComponent<Renderer>().sortingOrder = 0;
        Sugar.transform.DOMove(new Vector3(-1.93f, 2.9f, 0), 0.3f).SetEase(Ease.Linear);
        yield return new WaitForSeconds(0.4f);
        Sugar.transform.DORotate(new Vector3(0f, 0f, 180), 0.1f).SetEase(Ease.Linear);
        // Infinite yoyo between y 2.9 and 2.5 shakes the shaker; it has to be stopped before the
        // shaker rotates back.
        Sugar.transform.DOMove(new Vector3(-1.93f, 2.5f, 0), 0.3f).SetEase(Ease.Linear).SetLoops(-1, LoopType.Yoyo);
        yield return new WaitForSeconds(0.4f);
        GameObject.Find("Particle_S1").GetComponent<ParticleSystem>().Play();
        GameObject.Find("Sugar_L").transform.DOScale(new Vector3(0.7f, 0.7f, 0), 2.5f).SetEase(Ease.Linear).SetDelay(0.5f);
        GameObject.Find("Flour_S").GetComponent<AudioSource>().Play();
        yield return new WaitForSeconds(3.6f);
        // DOPause pauses every tween on this transform, which halts the infinite shake loop so the
        // rotation back and the exit move are not fought by it.
        Sugar.transform.DOPause();
        Sugar.transform.DORotate(new Vector3(0f, 0f, 0), 0.3f).SetEase(Ease.Linear);
        Play_Part();
        yield return new WaitForSeconds(0.3f);
        IndMove();
        Salt.AddComponent<Drag_A>();
        Sugar.transform.DOMove(new Vector3(-7f, 1.3f, 0), 0.3f).SetEase(Ease.Linear);
    }
    /// <summary>
    /// Follows the sugar pattern, but it also stops Salt_S and ends by sliding EggBg and the salt
    /// out and the powder in, without an IndMove call or Drag_A on the powder.
    /// </summary>
    IEnumerator Rotate_Salt() {
        Ind.GetComponent<Renderer>().sortingOrder = 0;
        Salt.transform.DOMove(new Vector3(-2.43f, 2.9f, 0), 0.3f).SetEase(Ease.Linear);
        yield return new WaitForSeconds(0.4f);
        Salt.transform.DORotate(new Vector3(0f, 0f, 180), 0.1f).SetEase(Ease.Linear);
        Salt.transform.DOMove(new Vector3(-2.43f, 2.5f, 0), 0.3f).SetEase(Ease.Linear).SetLoops(-1, LoopType.Yoyo);
        yield return new WaitForSeconds(0.4f);
        GameObject.Find("Particle_Sa").GetComponent<ParticleSystem>().Play();
        GameObject.Find("Salt_L").transform.DOScale(new Vector3(0.7f, 0.7f, 0), 2.5f).SetEase(Ease.Linear).SetDelay(0.5f);
        GameObject.Find("Salt_S").GetComponent<AudioSource>().Play();
        yield return new WaitForSeconds(3.6f);
        Salt.transform.DOPause();
        Salt.transform.DORotate(new Vector3(0f, 0f, 0), 0.3f).SetEase(Ease.Linear);
        GameObject.Find("Salt_S").GetComponent<AudioSource>().Stop();
        Play_Part();
        yield return new WaitForSeconds(0.3f);
        GameObject.Find("EggBg").transform.DOMove(new Vector3(5.5f, 1.3f, 0), 0.3f).SetEase(Ease.Linear);
        Salt.transform.DOMove(new Vector3(-7f, 1.3f, 0), 0.3f).SetEase(Ease.Linear);
        Powder.transform.DOMove(new Vector3(1.87f, -1.9f, 0), 0.3f).SetEase(Ease.Linear);
    }
    IEnumerator Rotate_Powder() {
        Powder.transform.DOMove(new Vector3(0.97f, 2.45f, 0), 0.001f).SetEase(Ease.Linear);
        Ind.GetComponent<Renderer>().sortingOrder = 0;
        yield return new WaitForSeconds(0.2f);
        Powder.transform.DORotate(new Vector3(0f, 0f, 100), 0.4f).SetEase(Ease.Linear);
        yield return new WaitForSeconds(0.4f);
        // Raises the powder above the bowl's layers once it has tilted, so the tipped box draws in
        // front while pouring; the milk step does the same.
        Powder.GetComponent<Renderer>().sortingOrder = 5;
        GameObject.Find("Particle_P").GetComponent<ParticleSystem>().Play();
        GameObject.Find("Powder_L").transform.DOScale(new Vector3(1, 1, 0), 4f).SetEase(Ease.Linear);
        GameObject.Find("Flour_S").GetComponent<AudioSource>().Play();
        yield return new WaitForSeconds(4.3f);
        Powder.transform.DORotate(new Vector3(0f, 0f, 0), 0.3f).SetEase(Ease.Linear);
        Play_Part();
        yield return new WaitForSeconds(0.3f);
        Powder.transform.DOMove(new Vector3(-7f, 2.45f, 0), 0.3f).SetEase(Ease.Linear);
        Milk.transform.DOMove(new Vector3(1.87f, -1.9f, 0), 0.3f).SetEase(Ease.Linear);
        Milk.AddComponent<Drag_A>();
    }
    IEnumerator Rotate_Milk() {
        Milk.transform.DOMove(new Vector3(0.97f, 2.8f, 0), 0.001f).SetEase(Ease.Linear);
        Ind.GetComponent<Renderer>().sortingOrder = 0;
        yield return new WaitForSeconds(0.2f);
        Milk.transform.DORotate(new Vector3(0f, 0f, 80), 0.4f).SetEase(Ease.Linear);
        yield return new WaitForSeconds(0.4f);
        Milk.GetComponent<Renderer>().sortingOrder = 5;
        GameObject.Find("Particle_M").GetComponent<ParticleSystem>().Play();
        GameObject.Find("Milk_L").transform.DOScale(new Vector3(1, 1, 0), 4f).SetEase(Ease.Linear);
        GameObject.Find("Milk_S").GetComponent<AudioSource>().Play();
        yield return new WaitForSeconds(4.3f);
        Milk.transform.DORotate(new Vector3(0f, 0f, 0), 0.3f).SetEase(Ease.Linear);
        Play_Part();
        yield return new WaitForSeconds(0.3f);
        Milk.transform.DOMove(new Vector3(-7f, 2.8f, 0), 0.3f).SetEase(Ease.Linear);
        // Fruit branch brings in the plate of toppings; the other branch skips straight to the
        // spoon for mixing.
        if (GameManager_A.Instance.Select_One == 1) {
            Plate.transform.DOMove(new Vector3(1.61f, -1.79f, 0), 0.3f).SetEase(Ease.Linear);
        }
        else {
            Spoon.transform.DOMove(new Vector3(1.25f, 2.84f, 0), 0.3f).SetEase(Ease.Linear).SetDelay(0.5f);
        }
    }
    IEnumerator Rotate_Plate() {
        Plate.transform.DOMove(new Vector3(0.97f, 2.8f, 0), 0.001f).SetEase(Ease.Linear);
        yield return new WaitForSeconds(0.2f);
        Plate.transform.DORotate(new Vector3(0f, 0f, 50), 0.4f).SetEase(Ease.Linear);
        yield return new WaitForSeconds(0.5f);
        // Staggered durations and delays drop the three items one after another; the last lands at
        // 0.6 plus 0.7 seconds, slightly after the 1 second wait ends.
        Itm1.transform.DOMove(new Vector3(-1.04f, 0.78f, 0), 0.5f).SetEase(Ease.Linear);
        Itm2.transform.DOMove(new Vector3(-1.76f, 0.85f, 0), 0.6f).SetEase(Ease.Linear).SetDelay(0.3f);
        Itm3.transform.DOMove(new Vector3(-0.47f, 0.81f, 0), 0.7f).SetEase(Ease.Linear).SetDelay(0.6f);
        yield return new WaitForSeconds(1f);
        for (int a = 1; a < 4; a++) {
            // Reparents each item under Items and lifts it to order 6 so it stays with that group
            // and draws above the mixture; the objects must be named Itm1 to Itm3 for the lookup
            // to work.
            GameObject.Find("Itm" + a).transform.SetParent(GameObject.Find("Items").transform);
            GameObject.Find("Itm" + a).GetComponent<SpriteRenderer>().sortingOrder = 6;
        }
        Plate.transform.DORotate(new Vector3(0f, 0f, 0), 0.3f).SetEase(Ease.Linear);
        Play_Part();
        yield return new WaitForSeconds(0.3f);
        Plate.transform.DOMove(new Vector3(-7f, 2.8f, 0), 0.3f).SetEase(Ease.Linear);
        GameObject.Find("Bowl").transform.DOMove(new Vector3(0f, -1.25f, 0), 0.3f).SetEase(Ease.Linear);
        Spoon.transform.DOMove(new Vector3(1.25f, 2.84f, 0), 0.3f).SetEase(Ease.Linear).SetDelay(0.5f);
    }
    void Play_Part() {
        // Random.Range with integer bounds excludes the upper bound, so this picks a material
        // index from 0 to 5 for the celebration burst.
        GameObject.Find("Particle_1").GetComponent<Renderer>().material = MyMaterials[Random.Range(0, 6)];
        GameObject.Find("Particle_1").GetComponent<ParticleSystem>().Play();
        GameObject.Find("Particle_S").GetComponent<AudioSource>().Play();
    }
    void IndMove() {
        // Increments the shared index first, so the pointer moves to the next target and not the
        // current one; an index past the end of IndPos throws.
        GameManager_A.Instance.IndPosition++;
        Ind.GetComponent<Renderer>().sortingOrder = 10;
        // The 0.01 second move is effectively a jump, while the scale pulse from Start keeps
        // running.
        Ind.transform.DOMove(IndPos[GameManager_A.Instance.IndPosition], 0.01f).SetEase(Ease.Linear);
    }
    /// <summary>
    /// Plays the click and waits half a second so it can be heard, then loads build index 4 for the
    /// fruit branch or 6 otherwise.
    /// </summary>
    IEnumerator Next1() {
        GameObject.Find("Click_S").GetComponent<AudioSource>().Play();
        yield return new WaitForSeconds(0.5f);
        if (GameManager_A.Instance.Select_One == 1) {
            SceneManager.LoadScene(4);
        }
        else {
            SceneManager.LoadScene(6);
        }
    }

    void Update() {
        // Runs the finish only while the flag is false; setting it back to true at the end keeps
        // the tweens, particles and sounds from restarting on every frame.
        if (!GameManager_A.Instance.Check_Complete) {
            // Removes dragging from the spoon before it is sent off to the right, so it can no
            // longer be picked up.
            Destroy(Spoon.GetComponent<Drag_A>());
            Spoon.transform.DOMove(new Vector3(7.25f, 1f, 0), 0.3f).SetEase(Ease.Linear);
            Play_Part();
            Next.transform.DOScale(new Vector3(0.55f, 0.55f, 0), 0.5f).SetEase(Ease.OutBack).SetLoops(-1, LoopType.Yoyo);
            Next.transform.DOMove(new Vector3(2.46f, 1.33f, 0), 0.3f).SetEase(Ease.InOutBounce).SetDelay(0.6f);
            GameObject.Find("Bowl").transform.DOMove(new Vector3(0f, -1.25f, 0), 0.3f).SetEase(Ease.Linear);
            GameObject.Find("Mixing_S").GetComponent<AudioSource>().Stop();
            GameObject.Find("Gud_S").GetComponent<AudioSource>().Play();
            GameManager_A.Instance.Check_Complete = true;
        }
    }
}

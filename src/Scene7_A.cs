/*
 * Runs a cake and doll decorating sequence, sharing state with other components through flags and
 * counters on the GameManager_A singleton. Start resets those flags and starts looping tweens.
 * Picker methods such as Create_Rebin, Change_Hair and Create_fruit spawn a prefab at the tap
 * point and jump it into place. Each jump's completion callback clears a busy flag and a Create_N
 * flag, then fires Play_Part. Update watches those flags to bring Next back, watches Count_Mask to
 * end cream piping, and turns taps into bite marks in the finale, while Next1 advances Count_Click
 * from stage to stage.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

using DG.Tweening;

public class Scene7_A : MonoBehaviour {

    /// <summary>
    /// Indices 0 to 7 are used. Next1 shows a subset per stage, each picker resets its own entry to
    /// white and unpulsed, and Update re-enables index 1 when piping finishes.
    /// </summary>
    public GameObject[] Buttons;
    public GameObject Cake1, Cake2, Stand;
    /// <summary>
    /// Next1 and Select_One both loop over indices 0 to 7, so at least eight panels must be
    /// assigned.
    /// </summary>
    public GameObject[] Panels;
    public GameObject Piping;
    /// <summary>
    /// MyColor tints piping particles for the first cake and MyColor2 for the second; both are
    /// indexed by the 1-based cream number minus one.
    /// </summary>
    public Color[] MyColor, MyColor2;
    /// <summary>
    /// CakeColr holds the first cake's sprites and Doll_Clrs the second's, indexed the same way as
    /// MyColor and MyColor2.
    /// </summary>
    public Sprite[] CakeColr, Doll_Clrs;
    /// <summary>
    /// Filled from Particle_C in Click_Cream. Setting startColor on this module changes the live
    /// particle system it came from.
    /// </summary>
    public ParticleSystem.MainModule MyCol;
    public GameObject Next;
    public Color Newclr;
    /// <summary>
    /// Holds the ray origin of the latest tap, which becomes the spawn point of the next picked
    /// item.
    /// </summary>
    public Vector3 Position;
    /// <summary>
    /// The most recently spawned item. Do_False2 reads it after the dress jump to raise its sorting
    /// order.
    /// </summary>
    GameObject Myobj;

    public GameObject[] Rebins;
    public GameObject Cake3, Cake4, Doll;
    public GameObject[] Toppings;
    public GameObject[] GHairs;
    public Sprite[] HairsBg;
    public GameObject HairBg2;

    public GameObject[] Dresses;
    public GameObject[] Flowers, Fruits;

    public GameObject Bg1, Eat_Mask, Text1;

    public GameObject Replay, Home, Rate;
    /// <summary>
    /// Counts bites in the finale. Update shows the end buttons at 20, then sets it back to 19, so
    /// every further bite shows them again.
    /// </summary>
    int Count_Eat;
    /// <summary>
    /// The 1-based hair number of the last pick, kept until Do_False_hair chooses a background
    /// sprite from it.
    /// </summary>
    int HairB;
    /// <summary>
    /// Play_Part picks a random index from 0 to 5, so at least six materials are needed.
    /// </summary>
    public Material[] Mymaterial;

    /// <summary>
    /// ColorY marks a button as the one to press next, together with a looping scale pulse; ColorW
    /// marks it as used.
    /// </summary>
    public Color ColorY, ColorW;




    // Use this for initialization
    void Start()
    {
        // The GameManager_A singleton can keep values from an earlier run, so every stage flag is
        // reset here before any input is handled.
        GameManager_A.Instance.Count_Mask = 0;
        GameManager_A.Instance.CreamVal = 0;

        GameManager_A.Instance.Count_Click = 0;
        GameManager_A.Instance.Cakeone = false;

        // Each Create_N flag starts true and is cleared when its step finishes. Update shows Next
        // once every flag in a group is false, then sets one flag of the group back to true so
        // that group does not fire again.
        GameManager_A.Instance.Create_Top = true;
        GameManager_A.Instance.Create_1 = true;
        GameManager_A.Instance.Create_2 = true;
        GameManager_A.Instance.Create_3 = true;
        GameManager_A.Instance.Create_4 = true;
        GameManager_A.Instance.Create_5 = true;
        GameManager_A.Instance.Create_6 = true;
        GameManager_A.Instance.Create_7 = true;

        // While Eat_It is true, taps do not leave bite marks. Next1 clears it only in the final
        // stage.
        GameManager_A.Instance.Eat_It = true;
        GameManager_A.Instance.Hairs = false;

        Count_Eat = 0;

        Stand.transform.DOMove(new Vector3(-0.07f, -2.5f, 0), 0.5f).SetEase(Ease.Linear).SetDelay(0.4f);

        // These loops never end. The picker methods stop a button's pulse with DOPause and then
        // snap its scale back to 1.
        Next.transform.DOScale(new Vector3(0.55f, 0.55f, 0),0.5f).SetEase(Ease.OutBack).SetLoops(-1,LoopType.Yoyo);

        Replay.transform.DOScale(new Vector3(0.55f, 0.55f, 0),0.5f).SetEase(Ease.InBounce).SetLoops(-1,LoopType.Yoyo);
        Home.transform.DOScale(new Vector3(0.55f, 0.55f, 0),0.7f).SetEase(Ease.Linear).SetLoops(-1,LoopType.Yoyo);
        Rate.transform.DOScale(new Vector3(0.55f, 0.55f, 0), 0.6f).SetEase(Ease.OutBack).SetLoops(-1,LoopType.Yoyo);

        AdsHandler.Instance.ShowUnityAd();
    }
        /// <summary>
        /// Hides all eight panels and shows the one for the 1-based argument, so the argument must
        /// be between 1 and 8.
        /// </summary>
        void Select_One(int one)
        {
            for (int a = 0; a < 8; a++)
            {
                Panels[a].SetActive(false);
            }
            Panels[one - 1].SetActive(true);
            GameObject.Find("Click_S").GetComponent<AudioSource>().Play();
        }

        /// <summary>
        /// Applies cream number cream, which is 1-based, to the cake currently being worked on. For
        /// example, with Cakeone false, cream 3 sets Cake2 to CakeColr[2] and the particles to
        /// MyColor[2].
        /// </summary>
        public void Click_Cream(int cream)
        {
            GameManager_A.Instance.CreamVal = cream;


            MyCol = GameObject.Find("Particle_C").GetComponent<ParticleSystem>().main;
            if (!GameManager_A.Instance.Cakeone)
                Cake2.GetComponent<SpriteRenderer>().sprite = CakeColr[cream - 1];
            else
                Cake4.GetComponent<SpriteRenderer>().sprite = Doll_Clrs[cream - 1];



            if (!GameManager_A.Instance.Cakeone)
                MyCol.startColor = MyColor[cream - 1];
            else
                MyCol.startColor = MyColor2[cream - 1];


            // The masks go to sorting order 5 for the first cake and 8 for the second, and their
            // colliders are enabled so piping can hit them. Update later raises them to 10 when
            // the cake is finished.
            if (!GameManager_A.Instance.Cakeone)
            {
                for (int a = 0; a < GameObject.Find("Masks").transform.childCount; a++)
                {
                    GameObject.Find("Masks").transform.GetChild(a).GetComponent<Renderer>().sortingOrder = 5;
                    GameObject.Find("Masks").transform.GetChild(a).GetComponent<BoxCollider>().enabled = true;
                }
            }
            else
            {
                for (int a = 0; a < GameObject.Find("Masks").transform.childCount; a++)
                {
                    GameObject.Find("Masks").transform.GetChild(a).GetComponent<Renderer>().sortingOrder = 8;
                    GameObject.Find("Masks").transform.GetChild(a).GetComponent<BoxCollider>().enabled = true;
                }

            }


            // Brings the piping bag into view. The Drag_A component lets it be moved, and it is
            // added only once so a repeated click does not stack copies.
            Piping.transform.DOMove(new Vector3(1.67f, 1.79f, -0.32f), 0.5f).SetEase(Ease.Linear);

            if (!Piping.GetComponent<Drag_A>())
            {
                Piping.AddComponent<Drag_A>();
            }


            GameObject.Find("Click_S2").GetComponent<AudioSource>().Play();

            // Piping progress restarts at 0 on every cream pick, so Update's completion check must
            // be reached again with the new colour.
            GameManager_A.Instance.Count_Mask = 0;

            Buttons[6].transform.DOPause();
            Buttons[6].transform.DOScale(new Vector3(1, 1, 1), 0.001f);
            Buttons[6].GetComponent<SpriteRenderer>().color = ColorW;
        }

        /// <summary>
        /// Spawns ribbon prefab number rebin, which is 1-based, at the tap point and jumps it onto
        /// the current cake. The Rebin flag blocks a second spawn until Do_False clears it at the
        /// end of the jump.
        /// </summary>
        public void Create_Rebin(int rebin)
        {

            Ray myRay = Camera.main.ScreenPointToRay(Input.mousePosition);

            Position = new Vector3(myRay.origin.x, myRay.origin.y, myRay.origin.z);

            if (!GameManager_A.Instance.Rebin)
            {
                Myobj = (GameObject)Instantiate(Rebins[rebin - 1], Position, Quaternion.identity);
                Myobj.transform.DORotate(new Vector3(0, 0, 360), 0.5f, RotateMode.WorldAxisAdd);

                if (!GameManager_A.Instance.Cakeone)
                {
                    Myobj.transform.SetParent(GameObject.Find("Rebin1").transform);
                    // The first cake uses a world-space jump target, while the second uses a local
                    // target under Rebin2, which is why the two calls differ.
                    Myobj.transform.DOJump(new Vector3(-0.08f, -2.55f, -1), 2, 1, 0.5f).OnStepComplete(() => Do_False());
                    Myobj.transform.DOScale(new Vector3(1, 1, 0), 0.5f).SetEase(Ease.Linear);

                }
                else
                {
                    Myobj.transform.SetParent(GameObject.Find("Rebin2").transform);
                    Myobj.transform.DOLocalJump(new Vector3(0.06f, 1.49f, -1), 2, 1, 0.5f).OnStepComplete(() => Do_False());
                    Myobj.transform.DOScale(new Vector3(0.73f, 1, 0), 0.5f).SetEase(Ease.Linear);

                }

                GameManager_A.Instance.Rebin = true;

                GameObject.Find("Click_S2").GetComponent<AudioSource>().Play();

                Buttons[1].transform.DOPause();
                Buttons[1].transform.DOScale(new Vector3(1, 1, 1), 0.001f);
                Buttons[1].GetComponent<SpriteRenderer>().color = ColorW;
            }



        }

        /// <summary>
        /// Runs once when a ribbon jump completes. The loop stops one short of childCount, so it
        /// removes every child except the last one. Because SetParent appends children, the last
        /// child is the ribbon that just landed. Unity delays Destroy until the end of the frame,
        /// so the indices do not shift while the loop runs.
        /// </summary>
        void Do_False()
        {


            if (!GameManager_A.Instance.Cakeone)
            {
                for (int a = 0; a < GameObject.Find("Rebin1").transform.childCount - 1; a++)
                {
                    Destroy(GameObject.Find("Rebin1").transform.GetChild(a).gameObject);
                }
            }
            else
            {
                for (int a = 0; a < GameObject.Find("Rebin2").transform.childCount - 1; a++)
                {
                    Destroy(GameObject.Find("Rebin2").transform.GetChild(a).gameObject);
                }

            }

            GameManager_A.Instance.Rebin = false;
            Play_Part();

            // Brings the Next button back to its shown spot after a ribbon lands. Next1 moves it
            // to x 4.52 when a stage ends.
            Next.transform.DOMove(new Vector3(2.52f, 2.72f, 0), 0.3f).SetEase(Ease.InOutBounce).SetDelay(0.4f);
        }

        /// <summary>
        /// Spawns hair prefab number hair, which is 1-based, under the Hair object. Change_Dress
        /// uses the same Hairs flag, so only one hair or dress can be in flight at a time.
        /// </summary>
        public void Change_Hair(int hair)
        {

            Ray myRay = Camera.main.ScreenPointToRay(Input.mousePosition);

            Position = new Vector3(myRay.origin.x, myRay.origin.y, myRay.origin.z);

            if (!GameManager_A.Instance.Hairs)
            {
                HairB = hair;
                Myobj = (GameObject)Instantiate(GHairs[hair - 1], Position, Quaternion.identity);
                Myobj.transform.DORotate(new Vector3(0, 0, 360), 0.5f, RotateMode.WorldAxisAdd);
                Myobj.transform.SetParent(GameObject.Find("Hair").transform);
                Myobj.transform.DOScale(new Vector3(1, 1, 0), 0.5f).SetEase(Ease.Linear);
                Myobj.transform.DOLocalJump(new Vector3(0, 0, -1), 2, 1, 0.5f).OnStepComplete(() => Do_False_hair());
                GameManager_A.Instance.Hairs = true;



                GameObject.Find("Click_S2").GetComponent<AudioSource>().Play();

                Buttons[3].transform.DOPause();
                Buttons[3].transform.DOScale(new Vector3(1, 1, 1), 0.001f);
                Buttons[3].GetComponent<SpriteRenderer>().color = ColorW;
            }

        }

        /// <summary>
        /// Runs when the hair jump completes. Like Do_False, it keeps only the newest child under
        /// Hair.
        /// </summary>
        void Do_False_hair()
        {

            for (int a = 0; a < GameObject.Find("Hair").transform.childCount - 1; a++)
            {
                Destroy(GameObject.Find("Hair").transform.GetChild(a).gameObject);
            }

            // Hairs 1 to 8 have a matching background sprite. For example, hair 4 shows
            // HairsBg[3], while hair 9 or higher hides HairBg2.
            if (HairB < 9)
            {
                HairBg2.SetActive(true);
                HairBg2.GetComponent<SpriteRenderer>().sprite = HairsBg[HairB - 1];
            }
            else
            {
                HairBg2.SetActive(false);
            }


            GameManager_A.Instance.Hairs = false;
            // Clearing Create_3 is half of the condition Update uses to bring Next back. Do_False2
            // clears the other half, Create_4.
            GameManager_A.Instance.Create_3 = false;
            Play_Part();
        }


        /// <summary>
        /// Each call handles the stage stored in Count_Click and then increments it. Stage 0 moves
        /// to the second cake, stage 1 to the doll, stage 2 to the toppings, and any later value
        /// starts the eating finale.
        /// </summary>
        IEnumerator Next1()
        {
            if (GameManager_A.Instance.Count_Click == 0)
            {
                Panels[0].SetActive(false);
                Panels[1].SetActive(false);
                Buttons[0].SetActive(false);
                Buttons[6].SetActive(true);
                Buttons[6].transform.DOScale(new Vector3(1.1f, 1.1f, 0), 0.5f).SetEase(Ease.Linear).SetLoops(-1, LoopType.Yoyo);
                Buttons[6].GetComponent<SpriteRenderer>().color = ColorY;
                // From here on, the Cakeone flag sends cream, ribbons and piping-completion
                // effects to Cake3 and Cake4 and their matching arrays.
                GameManager_A.Instance.Cakeone = true;
                // Button 1 stays disabled until Update re-enables it when piping on the second
                // cake is finished.
                Buttons[1].GetComponent<tk2dButton>().enabled = false;


                GameObject.Find("Abc").transform.DOMove(new Vector3(7.21f, 1.25f, 0), 0.2f).SetEase(Ease.Linear);
                GameObject.Find("Masks").transform.DOLocalMove(new Vector3(7.19f, 3.47f, 0), 0.2f).SetEase(Ease.Linear);

                for (int a = 0; a < GameObject.Find("Masks").transform.childCount; a++)
                {
                    GameObject.Find("Masks").transform.GetChild(a).GetComponent<Renderer>().sortingOrder = 8;
                    GameObject.Find("Masks").transform.GetChild(a).GetComponent<BoxCollider>().enabled = true;
                }
            }
            else
                if (GameManager_A.Instance.Count_Click == 1)
            {

                // This loop covers indices 0 to 6 only, so Buttons[7] and Panels[7] are left as
                // they are at this stage.
                for (int a = 0; a < 7; a++)
                {
                    Buttons[a].SetActive(false);
                    Panels[a].SetActive(false);
                }
                Doll.transform.DOMove(new Vector3(0, 1.86f, 0), 0.6f).SetEase(Ease.Linear);

                Buttons[2].SetActive(true);
                Buttons[3].SetActive(true);
                Buttons[2].transform.DOScale(new Vector3(1.1f, 1.1f, 0), 0.5f).SetEase(Ease.Linear).SetLoops(-1, LoopType.Yoyo);
                Buttons[3].transform.DOScale(new Vector3(1.1f, 1.1f, 0), 0.5f).SetEase(Ease.Linear).SetLoops(-1, LoopType.Yoyo);
                Buttons[2].GetComponent<SpriteRenderer>().color = ColorY;
                Buttons[3].GetComponent<SpriteRenderer>().color = ColorY;

                // The masks are destroyed now that both cakes are finished, so later clicks cannot
                // reach them.
                for (int a = 0; a < GameObject.Find("Masks").transform.childCount; a++)
                {
                    Destroy(GameObject.Find("Masks").transform.GetChild(a).gameObject);
                }
            }
            else
                    if (GameManager_A.Instance.Count_Click == 2)
            {

                for (int a = 0; a < 8; a++)
                {
                    Buttons[a].SetActive(false);
                    Panels[a].SetActive(false);
                }

                Buttons[4].SetActive(true);
                Buttons[5].SetActive(true);
                Buttons[7].SetActive(true);

                Buttons[4].transform.DOScale(new Vector3(1.1f, 1.1f, 0), 0.5f).SetEase(Ease.Linear).SetLoops(-1, LoopType.Yoyo);
                Buttons[5].transform.DOScale(new Vector3(1.1f, 1.1f, 0), 0.5f).SetEase(Ease.Linear).SetLoops(-1, LoopType.Yoyo);
                Buttons[7].transform.DOScale(new Vector3(1.1f, 1.1f, 0), 0.5f).SetEase(Ease.Linear).SetLoops(-1, LoopType.Yoyo);
                Buttons[4].GetComponent<SpriteRenderer>().color = ColorY;
                Buttons[5].GetComponent<SpriteRenderer>().color = ColorY;
                Buttons[7].GetComponent<SpriteRenderer>().color = ColorY;

                GameManager_A.Instance.Create_Top = true;
                // Turning off this collider keeps taps on it from reaching its handlers while
                // toppings are placed.
                GameObject.Find("Abc").GetComponent<BoxCollider>().enabled = false;
            }
            else
            {
                for (int a = 0; a < 8; a++)
                {
                    Buttons[a].SetActive(false);
                    Panels[a].SetActive(false);
                }
                Bg1.SetActive(false);
                // From this point, Update turns taps inside the play area into bite marks.
                GameManager_A.Instance.Eat_It = false;

                Text1.transform.DOMove(new Vector3(0, 3.86f, 0), 0.2f).SetEase(Ease.Linear);

                GameObject.Find("Particle_2").GetComponent<ParticleSystem>().Play();

                GameObject.Find("Gud_S").GetComponent<AudioSource>().Play();
            }
            GameManager_A.Instance.Count_Click++;

            // Moves Next to x 4.52, away from the spot at x 2.52 where it is shown. Update or
            // Do_False brings it back when the next stage's steps are done.
            Next.transform.DOMove(new Vector3(4.52f, 2.72f, 0), 0.2f).SetEase(Ease.Linear);
            GameObject.Find("Click_S2").GetComponent<AudioSource>().Play();

            yield return new WaitForSeconds(0.1f);
        }

        /// <summary>
        /// Spawns dress prefab number dress, which is 1-based, under Dres and jumps it to the local
        /// origin. Do_False2 runs when the jump ends.
        /// </summary>
        public void Change_Dress(int dress)
        {


            Ray myRay = Camera.main.ScreenPointToRay(Input.mousePosition);

            Position = new Vector3(myRay.origin.x, myRay.origin.y, myRay.origin.z);
            if (!GameManager_A.Instance.Hairs)
            {
                Myobj = (GameObject)Instantiate(Dresses[dress - 1], Position, Quaternion.identity);
                Myobj.transform.SetParent(GameObject.Find("Dres").transform);
                Myobj.transform.DOLocalJump(new Vector3(0, 0, 0), 2, 1, 0.7f).OnStepComplete(() => Do_False2());

                Myobj.transform.DORotate(new Vector3(0, 0, 360), 0.5f, RotateMode.WorldAxisAdd);
                GameManager_A.Instance.Hairs = true;
                Myobj.transform.DOScale(new Vector3(1, 1, 0), 0.5f).SetEase(Ease.Linear);


                GameObject.Find("Click_S2").GetComponent<AudioSource>().Play();

                Buttons[2].transform.DOPause();
                Buttons[2].transform.DOScale(new Vector3(1, 1, 1), 0.001f);
                Buttons[2].GetComponent<SpriteRenderer>().color = ColorW;
            }

        }

        /// <summary>
        /// Keeps only the newest dress. The dress gets sorting order 11 so it draws above the other
        /// doll layers.
        /// </summary>
        void Do_False2()
        {


            for (int a = 0; a < GameObject.Find("Dres").transform.childCount - 1; a++)
            {
                Destroy(GameObject.Find("Dres").transform.GetChild(a).gameObject);
            }
            Myobj.GetComponent<SpriteRenderer>().sortingOrder = 11;
            GameManager_A.Instance.Hairs = false;
            GameManager_A.Instance.Create_4 = false;
            Play_Part();
        }



        /// <summary>
        /// Flowers, fruits and toppings share the Create_Couple flag, so only one of them can be in
        /// flight at a time. Each item gets Drag_A and can be moved after it lands.
        /// </summary>
        public void Create_Flower(int F)
        {


            Ray myRay = Camera.main.ScreenPointToRay(Input.mousePosition);

            Position = new Vector3(myRay.origin.x, myRay.origin.y, myRay.origin.z);
            if (!GameManager_A.Instance.Create_Couple)
            {
                Myobj = (GameObject)Instantiate(Flowers[F - 1], Position, Quaternion.identity);
                // Flowers always land at the same world point, while fruits and toppings land at
                // random points within a fixed rectangle.
                Myobj.transform.DOJump(new Vector3(0, 1.53f, 0), 2, 1, 0.7f).OnStepComplete(() => Do_False3());


                Myobj.AddComponent<Drag_A>();
                Myobj.transform.DOScale(new Vector3(1, 1, 0), 0.5f).SetEase(Ease.Linear);
                Myobj.transform.SetParent(GameObject.Find("Fl_Parent").transform);
                Myobj.transform.DORotate(new Vector3(0, 0, 360), 0.5f, RotateMode.WorldAxisAdd);
                GameManager_A.Instance.Create_Couple = true;



                GameObject.Find("Click_S2").GetComponent<AudioSource>().Play();

                Buttons[7].transform.DOPause();
                Buttons[7].transform.DOScale(new Vector3(1, 1, 1), 0.001f);
                Buttons[7].GetComponent<SpriteRenderer>().color = ColorW;
            }
        }

        /// <summary>
        /// Clears the busy flag and Create_5, which is one of the three flags Update needs before
        /// it brings Next back in the topping stage.
        /// </summary>
        void Do_False3()
        {
            GameManager_A.Instance.Create_Couple = false;
            GameManager_A.Instance.Create_5 = false;
            Play_Part();
        }

        public void Create_fruit(int F1)
        {
            Ray myRay = Camera.main.ScreenPointToRay(Input.mousePosition);

            Position = new Vector3(myRay.origin.x, myRay.origin.y, myRay.origin.z);
            // Create_Couple is set while this fruit flies; Do_False4 clears it when the jump ends.
            if (!GameManager_A.Instance.Create_Couple)
            {
                Myobj = (GameObject)Instantiate(Fruits[F1 - 1], Position, Quaternion.identity);
                Myobj.transform.DOJump(new Vector3(Random.Range(-1.23f, 1.13f), Random.Range(-2f, 1.55f), 0), 2, 1, 0.7f).OnStepComplete(() => Do_False4());


                Myobj.AddComponent<Drag_A>();
                Myobj.transform.DOScale(new Vector3(1, 1, 0), 0.5f).SetEase(Ease.Linear);
                Myobj.transform.SetParent(GameObject.Find("Fruit_Parent").transform);
                Myobj.transform.DORotate(new Vector3(0, 0, 360), 0.5f, RotateMode.WorldAxisAdd);
                GameManager_A.Instance.Create_Couple = true;



                GameObject.Find("Click_S2").GetComponent<AudioSource>().Play();

                Buttons[5].transform.DOPause();
                Buttons[5].transform.DOScale(new Vector3(1, 1, 1), 0.001f);
                Buttons[5].GetComponent<SpriteRenderer>().color = ColorW;
            }
        }

        void Do_False4()
        {
            GameManager_A.Instance.Create_Couple = false;
            GameManager_A.Instance.Create_6 = false;
            Play_Part();
        }

        /// <summary>
        /// Works like Create_fruit but spawns from Toppings, pulses down Buttons[4] and finishes in
        /// Do_False5, which clears Create_7.
        /// </summary>
        public void Create_Cream(int Cr)
        {


            Ray myRay = Camera.main.ScreenPointToRay(Input.mousePosition);

            Position = new Vector3(myRay.origin.x, myRay.origin.y, myRay.origin.z);
            if (!GameManager_A.Instance.Create_Couple)
            {
                Myobj = (GameObject)Instantiate(Toppings[Cr - 1], Position, Quaternion.identity);
                Myobj.transform.DOJump(new Vector3(Random.Range(-1.23f, 1.13f), Random.Range(-2f, 1.55f), 0), 2, 1, 0.7f).OnStepComplete(() => Do_False5());


                Myobj.AddComponent<Drag_A>();
                Myobj.transform.DOScale(new Vector3(1, 1, 0), 0.5f).SetEase(Ease.Linear);
                Myobj.transform.SetParent(GameObject.Find("Fruit_Parent").transform);
                Myobj.transform.DORotate(new Vector3(0, 0, 360), 0.5f, RotateMode.WorldAxisAdd);
                GameManager_A.Instance.Create_Couple = true;



                GameObject.Find("Click_S2").GetComponent<AudioSource>().Play();

                Buttons[4].transform.DOPause();
                Buttons[4].transform.DOScale(new Vector3(1, 1, 1), 0.001f);
                Buttons[4].GetComponent<SpriteRenderer>().color = ColorW;
            }

        }


        void Do_False5()
        {
            GameManager_A.Instance.Create_Couple = false;
            GameManager_A.Instance.Create_7 = false;
            Play_Part();
        }




        /// <summary>
        /// The half-second wait lets the click sound play before the scene at build index 1 is
        /// loaded.
        /// </summary>
        IEnumerator Replay1()
        {
            GameObject.Find("Click_S").GetComponent<AudioSource>().Play();
            yield return new WaitForSeconds(0.5f);
            SceneManager.LoadScene(1);
        }

        /// <summary>
        /// Loads build index 0 after the same half-second wait.
        /// </summary>
        IEnumerator Home1()
        {
            GameObject.Find("Click_S").GetComponent<AudioSource>().Play();
            yield return new WaitForSeconds(0.5f);
            SceneManager.LoadScene(0);
        }

        /// <summary>
        /// Waits for the click sound to play, then opens a store page through Application.OpenURL.
        /// </summary>
        IEnumerator Rate1()
        {
            GameObject.Find("Click_S").GetComponent<AudioSource>().Play();
            yield return new WaitForSeconds(0.5f);
            Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.weddingcake");
        }

        /// <summary>
        /// Gives each finished step a confetti burst with a sound. Random.Range with integer
        /// arguments excludes the upper bound, so the material index is 0 to 5.
        /// </summary>
        void Play_Part()
        {
            GameObject.Find("Particle_1").GetComponent<Renderer>().material = Mymaterial[Random.Range(0, 6)];
            GameObject.Find("Particle_1").GetComponent<ParticleSystem>().Play();
            GameObject.Find("Particle_S").GetComponent<AudioSource>().Play();
        }

        // Update is called once per frame
        void Update()
        {

            // Count_Eat is set back to 19 so that this block runs once now, and again only after
            // the next bite brings the count back to 20.
            if (Count_Eat == 20)
            {
                Replay.transform.DOMove(new Vector3(-1.52f, 3.87f, -1), 0.2f).SetEase(Ease.Linear);
                Home.transform.DOMove(new Vector3(0, 3.87f, -1), 0.2f).SetEase(Ease.OutBack);
                Rate.transform.DOMove(new Vector3(1.53f, 3.87f, -1), 0.2f).SetEase(Ease.InBounce);
                Count_Eat = 19;
            }



        // Create_1 and Create_2 form the first stage's group. Setting Create_1 back to true stops
        // the Next move from repeating on every frame.
        if (!GameManager_A.Instance.Create_1 && !GameManager_A.Instance.Create_2)
            {
                Next.transform.DOMove(new Vector3(2.52f, 2.72f, 0), 0.3f).SetEase(Ease.InOutBounce).SetDelay(0.4f);
                GameManager_A.Instance.Create_1 = true;
            }

            if (!GameManager_A.Instance.Create_3 && !GameManager_A.Instance.Create_4)
            {

                Next.transform.DOMove(new Vector3(2.52f, 2.72f, 0), 0.3f).SetEase(Ease.InOutBounce).SetDelay(0.4f);
                GameManager_A.Instance.Create_3 = true;
            }

            if (!GameManager_A.Instance.Create_5 && !GameManager_A.Instance.Create_6 && !GameManager_A.Instance.Create_7)
            {
                Next.transform.DOMove(new Vector3(2.52f, 2.72f, 0), 0.3f).SetEase(Ease.InOutBounce).SetDelay(0.4f);
                GameManager_A.Instance.Create_5 = true;
            }

            // Bite marks are made only inside x from -2.87 to 3.16 and y from -3.07 to 2.96, and
            // only after Next1 has cleared Eat_It.
            if (Input.GetMouseButtonDown(0))
            {
                Ray myRay = Camera.main.ScreenPointToRay(Input.mousePosition);

                Position = new Vector3(myRay.origin.x, myRay.origin.y, 0);

                if (myRay.origin.x > -2.87f)
                {

                    if (myRay.origin.x < 3.16f)
                    {
                        if (myRay.origin.y > -3.07f)
                        {

                            if (myRay.origin.y < 2.96f)
                            {

                                if (!GameManager_A.Instance.Eat_It)
                                {
                                    Myobj = (GameObject)Instantiate(Eat_Mask, new Vector3(Position.x, Position.y, -1), Quaternion.identity);
                                    Count_Eat++;
                                    // The first bite moves the finale text to y 6.86, away from
                                    // the spot at y 3.86 where Next1 shows it. The eating sound is
                                    // not restarted while it is still playing.
                                    Text1.transform.DOMove(new Vector3(0, 6.86f, 0), 0.2f).SetEase(Ease.Linear);

                                    if (!GameObject.Find("Eat_S").GetComponent<AudioSource>().isPlaying)
                                        GameObject.Find("Eat_S").GetComponent<AudioSource>().Play();
                                }
                            }
                        }
                    }

                }
            }

            // Piping is treated as complete when the shared mask counter reaches one of these
            // values. Setting it to 104, which is none of them, stops this block from running
            // again until Click_Cream resets the counter to 0.
            if (GameManager_A.Instance.Count_Mask == 85 || GameManager_A.Instance.Count_Mask == 90 || GameManager_A.Instance.Count_Mask == 92 || GameManager_A.Instance.Count_Mask == 95 || GameManager_A.Instance.Count_Mask == 97)
            {

                if (!GameManager_A.Instance.Cakeone)
                {
                    // Copies the chosen cream sprite from the working layer to the finished cake
                    // layer. CreamVal must still hold the 1-based number set by Click_Cream.
                    Cake1.GetComponent<SpriteRenderer>().sprite = CakeColr[GameManager_A.Instance.CreamVal - 1];

                    Buttons[1].GetComponent<SpriteRenderer>().color = Newclr;
                    Buttons[1].GetComponent<tk2dButton>().enabled = true;
                    Buttons[1].GetComponent<SpriteRenderer>().color = ColorY;
                    Buttons[1].transform.DOScale(new Vector3(1.07f, 1.07f, 0), 0.5f).SetEase(Ease.Linear).SetLoops(-1, LoopType.Yoyo);
                }
                else
                {
                    Cake3.GetComponent<SpriteRenderer>().sprite = Doll_Clrs[GameManager_A.Instance.CreamVal - 1];

                    Buttons[1].GetComponent<SpriteRenderer>().color = Newclr;
                    Buttons[1].GetComponent<tk2dButton>().enabled = true;
                    Buttons[1].GetComponent<SpriteRenderer>().color = ColorY;
                    Buttons[1].transform.DOScale(new Vector3(1.1f, 1.1f, 0), 0.5f).SetEase(Ease.Linear).SetLoops(-1, LoopType.Yoyo);
                }
                // Removing Drag_A and moving the bag to x 7 ends piping. Click_Cream adds the
                // component again for the next cake.
                Destroy(Piping.GetComponent<Drag_A>());
                Piping.transform.DOMove(new Vector3(7, 1.79f, -0.32f), 0.5f).SetEase(Ease.Linear);

                GameObject.Find("Particle_C").GetComponent<ParticleSystem>().Stop();

                for (int a = 0; a < GameObject.Find("Masks").transform.childCount; a++)
                {
                    // Raising the masks to sorting order 10 draws the finished cream above the
                    // cake layers.
                    GameObject.Find("Masks").transform.GetChild(a).GetComponent<Renderer>().sortingOrder = 10;
                    GameObject.Find("Masks").transform.GetChild(a).GetComponent<BoxCollider>().enabled = true;
                }
                Play_Part();
                GameManager_A.Instance.Count_Mask = 104;



                GameObject.Find("Powder_S").GetComponent<AudioSource>().Stop();
            }
        }
    }

/*
 * Holds game-wide state in a lazily created singleton shared by the drag, particle and scene
 * scripts; as a plain class it belongs to no scene object.
 */
using UnityEngine;

public class GameManager_A
{
	private static GameManager_A instance;
	 // Old Position
	public Vector3 Old_Pos;
	
	public int Flavour = 4;
	public int IndPosition = 0;
	public int Select_One = 1;
	public int Count_Mask = 0;
	
	public int CreamVal=0;
	public bool Rebin = false;

	public int Count_Click = 0;

	public bool Cakeone;
	public bool Create_Top;
	public int Top;
	public bool Create_Couple;
	public bool Create_1 = false;
	public bool Create_2 = false;
	public bool Create_3 = false;
	public bool Create_4 = false;
	public bool Create_5 = false;
	public bool Create_6 = false;
	public bool Create_7 = false;
	public bool Eat_It = false;
   public bool Hairs = false;
    public bool Check_Complete = false;
	
	/// <summary>
	/// Private, so Instance is the only way to obtain the object.
	/// </summary>
	private GameManager_A(){
    }
	
	public static GameManager_A Instance{
        get{
            if(instance == null){
                instance = new GameManager_A();
            }

            return instance;
        }
    }
}

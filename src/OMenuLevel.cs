/*
 * Each property simply reads or writes its private field, with no checks or side effects.
 * MenuLevelsLevel compares Icon with its own GameObject to find its index in
 * MenuLevelsInit.Levels.
 */
using UnityEngine;

/** \brief  Class that stores data with values to control visual items of Menu Levels.
 *  @see MenuLevelsInit
 */
public class OMenuLevel
{
    private GameObject icon;
    private GameObject text;
	private GameObject resultText;
    private int order;
    private int state;
	
	/// <summary>
	/// Icon must hold the same object the icon script is attached to, or that script keeps index 0.
	/// </summary>
	public GameObject Icon
    {
        get
        {
            return icon;
        }
        set
        {
            icon = value;
        }
    }
    public GameObject Text
    {
        get
        {
            return text;
        }
        set
        {
            text = value;
        }
    }
	public GameObject ResultText
    {
        get
        {
            return resultText;
        }
        set
        {
            resultText = value;
        }
    }
    public int Order
    {
        get
        {
            return order;
        }
        set
        {
            order = value;
        }
    }
    public int State
    {
        get
        {
            return state;
        }
        set
        {
            state = value;
        }
    }
}

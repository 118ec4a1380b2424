using UnityEngine;
 
/// <summary>
/// Nastavenie a vlastnosti kamery
/// </summary>
public class DoorCamera : MonoBehaviour {       

    /// <summary>
    /// Kamera pouzita pre animaciu otvarania dveri pri start hry
    /// </summary>  
    void Start () {        
        camera.enabled = false;
    }
    
	/// <summary>
	/// Update time
	/// </summary>  
    void Update () {
        if (LevelInit.status != Status.GAME){
			camera.enabled = true;			
        }
    }	
}

/*
 * Reads keys each frame to dismiss the welcome screen with E or Escape and to send one ship
 * direction to ShipManager for W, S, A or D. The public Up, Down, Left and Right methods do the
 * forwarding.
 */
using AssemblyCSharp;
using UnityEngine;

public class AlienInputManager : MonoBehaviour
{
    public GameObject welcomeScreen;
    public ShipManager Ship;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if (welcomeScreen.activeSelf)
        {
            if (Input.GetKeyDown(KeyCode.E) || Input.GetKeyDown(KeyCode.Escape))
            {
                welcomeScreen.SetActive(false);
            }
        }
        
        // The else-if chain allows one move per frame; with W and S pressed together only W
        // counts.
        if (Input.GetKeyDown(KeyCode.W))
        {
            Up();
        }
        else if (Input.GetKeyDown(KeyCode.S))
        {
            Down();
        }
        else if (Input.GetKeyDown(KeyCode.A))
        {
            Left();
        }
        else if (Input.GetKeyDown(KeyCode.D))
        {
            Right();
        }
    }


    public void Up()
    {
        Ship.PerformAction(ShipActions.Up);
    }

    public void Down()
    {
        Ship.PerformAction(ShipActions.Down);
    }

    public void Left()
    {
        Ship.PerformAction(ShipActions.Left);
    }

    public void Right()
    {
        Ship.PerformAction(ShipActions.Right);
    }
}

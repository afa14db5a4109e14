using UnityEngine;

public class DisplayScript : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        // Only the second display is activated; any further displays stay off.
        Debug.Log("displays connected: " + Display.displays.Length);
// Display.displays[0] is the primary, default display and is always ON.
// Activate the second display if one is available.
        if (Display.displays.Length > 1)
            Display.displays[1].Activate();
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}

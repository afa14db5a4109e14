/*
 * Relays symbol choices, send and clear requests to the InstructionPanelManager on the object
 * named Instructions Panel, looked up once in Start.
 */
using UnityEngine;
using UnityEngine.UI;

public class SymbolSelect : MonoBehaviour
{
    private InstructionPanelManager instructionsPanelManager;
    private GameObject GameManager;

    // Start is called before the first frame update
    void Start()
    {
        instructionsPanelManager = GameObject.Find("Instructions Panel").GetComponent<InstructionPanelManager>();

        GameManager = GameObject.Find("Game Manager");
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void ChooseImage(GameObject gameObj)
    {
        // Uses the sprite on the chosen object's Image, so the object passed in must carry an
        // Image component.
        instructionsPanelManager.NextInstruction(gameObj.GetComponent<Image>().sprite);
    }

    public void SendTransmission()
    {
        instructionsPanelManager.SendTransmission();
    }
    public void Clear()
    {
        instructionsPanelManager.Clear();
    }
}
